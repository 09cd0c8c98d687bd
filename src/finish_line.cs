/*
 * Passes the level when an object tagged JET enters this trigger with enough rings collected. The
 * minimum comes from a table picked by World_no (1 or any other value) and keyed by the
 * levelConditions preference. pass plays sound1 and calls GamePlayScript.LEVEL_PASSED, and the
 * once flag lets that happen only once. Start looks up gamePlay, so pass depends on Start having
 * run.
 */
using UnityEngine;

public class finish_line : MonoBehaviour {


	GamePlayScript gamePlay ;
	bool once; 

	// Use this for initialization
	void Start () {
		gamePlay=GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
	}
	
	void OnTriggerEnter(Collider other) {

		// Example: in world 1, level 2 needs 3 rings. With rings_collected at 2 nothing happens,
		// and the check runs again on the next entry. World 1 level 8 needs 0 rings, so it passes
		// on any entry.
		if (other.tag == "JET") {
			print ("rings   " + GameManager.Instance.rings_collected);
			if(GameManager.Instance.World_no==1){
				if  (PlayerPrefs.GetInt("levelConditions")==1 && GameManager.Instance.rings_collected>=6){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==2 && GameManager.Instance.rings_collected>=3){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==3 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==4 && GameManager.Instance.rings_collected>=2){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==5 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==6 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==7 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==8 && GameManager.Instance.rings_collected>=0){
					pass();
				}

			}else{
				// This table serves any World_no other than 1. Level 8 here needs 36 rings.
				if  (PlayerPrefs.GetInt("levelConditions")==1 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==2 && GameManager.Instance.rings_collected>=3){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==3 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==4 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==5 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==6 && GameManager.Instance.rings_collected>=4){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==7 && GameManager.Instance.rings_collected>=1){
					pass();
				}
				if  (PlayerPrefs.GetInt("levelConditions")==8 && GameManager.Instance.rings_collected>=36){
					pass();
				}
			}

		}
	}

	void pass(){
		// Without once, a later trigger entry that meets the goal would play the sound and call
		// LEVEL_PASSED again.
		if (!once) {
			once=true;
			GameObject.Find ("sound1").GetComponent<AudioSource>().Play();
			gamePlay.LEVEL_PASSED();		
		}

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
