/*
 * Drives a world-select menu. check_locker asks prefs1.check_world2 whether world 2 is locked: if
 * so it shows the lock and purchase controls and disables and pauses the world 2 button, otherwise
 * it hides them and re-enables the button. Picking a world stores its number in
 * GameManager.Instance.World_no, then hides this menu and opens Menu4. B_purchase opens
 * panel_purchase, which reads the price and world flag that check_locker set.
 */
using UnityEngine;

public class control_worlds : MonoBehaviour {
	public GameObject locker;
	public GameObject purchaser;
	public GameObject nexter;
	public GameObject backer;
	public GameObject world1_button;
	public GameObject world2_button;
	
	
	prefs1 obj = new prefs1();
	
	/// <summary>
	/// World_no is reset to 1 here, so it stays 1 until a world is picked.
	/// </summary>
	void Start1() {
		
		nexter.SetActive (false);
		GameManager.Instance.World_no = 1;
		check_locker();
	}
	
	public void Awake1(){
		Start1();
	}


	private void wo1 (){
		GameManager.Instance.World_no = 1;
		next_sccc();
	}
	private void wo2 (){
		GameManager.Instance.World_no = 2;
		next_sccc();
	}
	
	void next_sccc(){
		gameObject.SetActive (false);		
		GameObject.Find ("UNI").transform.FindChild ("Menu4").gameObject.SetActive (true);
		// Menu4 is made active before Awake1 is called, so LevelsScript starts up with the
		// World_no that wo1 or wo2 has just set.
		GameObject.Find ("UNI").transform.FindChild ("Menu4").GetComponent<LevelsScript> ().Awake1 ();
		backer.SetActive (true);
		GameObject.Find ("UNI").GetComponent<MENU_UNI>().traverse4();
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void check_locker(){
		if (obj.check_world2()) {
			locker.SetActive (true);
			purchaser.SetActive (true);
			nexter.SetActive (false);
			world2_button.GetComponent<tk2dButton>().enabled=false;
			iTween.Pause(world2_button);							
			// panel_purchase reads these statics. init1 shows cash as the price, and world true
			// makes a successful purchase unlock world 2 instead of a jet ski.
			panel_purchase.cash = 2500;
			panel_purchase.world = true;
		} else {
			locker.SetActive (false);
			purchaser.SetActive (false);
			nexter.SetActive (false);
			world2_button.GetComponent<tk2dButton>().enabled=true;
			iTween.Resume(world2_button);
		}
	}


	void nextThing() {
		GameObject.Find ("tk2dCamera").transform.FindChild ("Main").gameObject.SetActive (true);
		GameObject.Find ("tk2dCamera").transform.FindChild ("contrr1").gameObject.SetActive (false);
	}

	private void B_purchase(){
		GameObject.Find ("panel_purchase").GetComponent<panel_purchase> ().init1 ();	
		GameObject.Find ("panel_purchase").GetComponent<panel_purchase> ().down ();

	}
}
