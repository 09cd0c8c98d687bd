/*
 * Handles pickups touched by a collider tagged myCar, acting on this object's own tag. pointEnd
 * passes the level at once. point and pointx add to GameManager.Instance.rings_collected, switch
 * on the next checkpoint and destroy themselves. sika2 adds 5 to the cns coin preference and
 * refreshes the coins text. Any other tag counts a ring and destroys this object's parent.
 * Checkpoints form a chain of children named "point (n)" under a level container.
 */
using UnityEngine;

public class rings_collect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	bool once = false;
	void coins (){
		GameObject.Find ("coins").GetComponent<tk2dTextMesh> ().text = PlayerPrefs.GetInt ("cns").ToString ();	
	
	}
	GameObject nextPoint ; 
	void OnTriggerEnter(Collider other) {
		

		if (other.tag=="myCar" ) {

			if (gameObject.tag=="pointEnd"){
				GameObject.Find ("sound1").GetComponent<AudioSource>().Play();
				GameObject.Find ("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();

			}else if(gameObject.tag=="point"){
				GameManager.Instance.rings_collected ++;
	         	GameObject.Find ("sound1").GetComponent<AudioSource>().Play();

			if (GameManager.Instance.World_no==1){
				// The next checkpoint is the new count plus one. After the third ring,
				// rings_collected is 3, so "point (4)" is looked up under ZLEVEL plus
				// levelConditions, for example ZLEVEL2. If it is missing, nextPoint becomes null
				// and nothing is switched on.
				if (GameObject.Find ( "ZLEVEL" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected+1) +")")){
					nextPoint = GameObject.Find ( "ZLEVEL" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected+1) +")").gameObject;
				}else{
					nextPoint=null;
				}
				}else if(GameManager.Instance.World_no==2){
					// World 2 levels sit under Z2LEVEL containers. Any other World_no leaves
					// nextPoint as it was.
					if (GameObject.Find ( "Z2LEVEL" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected+1) +")")){
						nextPoint = GameObject.Find ( "Z2LEVEL" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected+1) +")").gameObject;
					}else{
						nextPoint=null;
					}
				}else{
					print("EXCEPTION : worlds not existed");
			}

				if (nextPoint) {
					nextPoint.SetActive(true)  ;
				}
				Destroy(gameObject)  ;
			}else if (gameObject.tag=="pointx"){
				GameManager.Instance.rings_collected ++;
						print(GameManager.Instance.rings_collected );
						print(PlayerPrefs.GetInt("levelConditions"));

				// pointx always looks under the ZLEVEL containers, whatever World_no is.
				if (GameObject.Find ( "ZLEVEL" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected+1) +")")){
					nextPoint = GameObject.Find ( "ZLEVEL" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected+1) +")").gameObject;
				}else{
					nextPoint=null;
				}
				print ("");
				if (nextPoint) {
					nextPoint.SetActive(true)  ;
				}

				Destroy(gameObject)  ;

			}else if(gameObject.tag=="sika2"){

				// The coin total is read, increased by 5 and written back, then coins() shows the
				// new value.
				PlayerPrefs.SetInt("cns",PlayerPrefs.GetInt("cns")+5);
				coins();
				
				GameObject.Find ("sound2").GetComponent<AudioSource>().Play();
				Destroy(gameObject)  ;



			}else{
				print("ring is = " + gameObject.transform.name);
				GameManager.Instance.rings_collected ++;
				
				GameObject.Find ("sound1").GetComponent<AudioSource>().Play();
				// Removes the parent, so the whole object holding this trigger disappears.
				Destroy(gameObject.transform.parent.gameObject);
			}
		}
	}

	void levelClear() {

	}
	
	void pass(){
		if (!once) {
			once=true;
			GameObject.Find ("sound1").GetComponent<AudioSource>().Play();
			GameObject.Find ("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();		
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
