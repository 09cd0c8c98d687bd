/*
 * Ends a run once the JETS object's BikeControl reports a speed above 70. It switches to the
 * player's Camera1, slows time to 0.3 and makes the rigidbodies under player non-kinematic. It
 * then schedules GAMEOVER, which restores normal time and calls GamePlayScript.endFunc. The once
 * flag keeps this to a single time.
 */
using UnityEngine;

public class fall_off_ : MonoBehaviour {

	public Transform player;
	private bool once ;

	
	
	public GameObject JETS;
	int count_objects ;

	void GAMEOVER(){
		JETS.transform.FindChild ("Camera2").gameObject.SetActive (false);
		player.transform.FindChild ("Camera1").gameObject.SetActive (false);		
		// Restores the 0.3 time scale that Update set.
		Time.timeScale = 1;
		GameObject.Find ("Text_pat").GetComponent<tk2dSprite>().spriteId=28;
		GameObject.Find ("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().endFunc();		
	}



	// Update is called once per frame
	void Update () {
		if (JETS.GetComponent<BikeControl>() && JETS.GetComponent<BikeControl> ().speed > 70f && !once) {
			player.transform.FindChild ("Camera1").gameObject.SetActive (true);
			Time.timeScale = 0.3f;
			once = true;			

			FALSE_BODIES ();
			// Invoke counts scaled time, so at a scale of 0.3 this 0.85 s delay lasts about 2.8
			// real seconds.
			Invoke ("GAMEOVER", 0.85f);
					}
				
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	

	void checker(Transform t){
		if (t.GetComponent<Rigidbody>()) {
			t.GetComponent<Rigidbody>().isKinematic=false;
		}
	}

	public void FALSE_BODIES (){
		
		// The search is depth-first and calls checker on each node before it looks at the
		// children. Every transform it visits before a match therefore loses its kinematic flag,
		// and count_objects adds up those visits.
		FindTransform(player.transform, "ARasdasdasdROW__");
		print (count_objects);

	}
	
	
	public Transform FindTransform(Transform parent, string name){
		if(parent.name.Equals(name)){
			return parent ;
		}
		checker (parent);
		count_objects++;
		foreach(Transform child in parent){
			Transform result = FindTransform(child, name);
			if(result != null){
				return result;
			}			
		}
		return null ;
	}
}
