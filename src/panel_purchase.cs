using UnityEngine;

public class panel_purchase : MonoBehaviour {

	public GameObject text ;
	public GameObject funds; 
	/// <summary>
	/// Callers set these statics before opening the panel. cash is the price and world picks a
	/// world 2 unlock over a jet-ski unlock. A jetski of 0 or less unlocks nothing.
	/// </summary>
	public static int cash= 0; 
	public static int jetski ; 
	public static bool world = false; 
	prefs1 obj = new prefs1();

	// Use this for initialization
	void Start () {
			
	}
	
	public void init1(){
		text.GetComponent<tk2dTextMesh> ().text = "Do you want to purchase this item for " + cash.ToString () + " coins ? ";
	}
	
	public void down(){
		// Local y 0 brings the panel into view, and y 15 in yes and no moves it back out.
		iTween.MoveTo (gameObject, iTween.Hash (
			"y", 0f, 
			"time", 0.5f,
			"isLocal", true , 
			"easetype", iTween.EaseType.easeOutQuad));
	}

	// Update is called once per frame
	void Update () {
	
	}

	void coins (){
		GameObject.Find ("coins").GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("cns").ToString ();	
	
	}
	
	void yes (){
		// Coins are stored under "cns". For example, 3000 coins buying a 2500 item leaves 500, and
		// 2400 coins buys nothing.
		if (PlayerPrefs.GetInt("cns") >= cash) {
			PlayerPrefs.SetInt("cns",PlayerPrefs.GetInt("cns") - cash);
			coins();
			
			iTween.MoveTo (gameObject, iTween.Hash (
				"y", 15f, 
				"time", 0.5f,
				"isLocal", true , 
				"easetype", iTween.EaseType.easeOutQuad));
			
			if (world){
				// WORLD


				obj.unlock_WORLD2();
			}	
			else{
				// JETS
				if (jetski > 0) {
					// unlock jetski
					obj.unlock_jetski (jetski);
				}
			}
			
			// Each menu that exists refreshes its lock state, so the unlock shows at once.
			if (GameObject.Find ("Menu2")) {
				GameObject.Find ("Menu2").GetComponent<control_jet_shop> ().check_locker ();
				
			}
			if (GameObject.Find ("Menu3")) {
				GameObject.Find ("Menu3").GetComponent<control_worlds> ().check_locker ();
				
			}
			
		}else{
			// NO FUNDS
			funds.SetActive(true);
			// The no-funds notice hides itself after 1.5 s.
			Invoke("off_funds",1.5f );
		}
	}
	
	void off_funds(){
		funds.SetActive(false);

	}
	
	void no (){
		iTween.MoveTo (gameObject, iTween.Hash (
			"y", 15f, 
			"time", 0.5f,
			"isLocal", true , 
			"easetype", iTween.EaseType.easeOutQuad));
	}
}
