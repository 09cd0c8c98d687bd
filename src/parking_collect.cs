/*
 * Checks whether a car is parked in a bay. When a collider tagged myCar enters, and this object is
 * tagged park, its grandparent is stored as car and Update measures it every frame. Update
 * compares the car's x/z offset and yaw with the bay and shows how well it lines up by clipping
 * the bar sprite, while BgBar is shown on entry and hidden on exit. Once the car is inside the box
 * and lined up, it is frozen and pass runs 1.2 seconds later.
 */
using UnityEngine;

public class parking_collect : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}

	bool once = false;

	private bool checkInUpdate=false ;
	GameObject parking ,car ; 

	Vector2 dist; 
	float y_dist;
	float xd , zd , yr ; 
	float angley = 75; 
	void OnTriggerEnter(Collider other) {


		GameObject.Find ("BgBar").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

		// Every entry clears tracking first, so when any collider not tagged myCar enters,
		// measuring stops.
		checkInUpdate = false;

		if (other.tag == "myCar" && gameObject.tag=="park"  && !once) {
			car = other.transform.parent.transform.parent.gameObject;
			checkInUpdate = true ;
			print(car.name);

		}
	}
	
	
	void levelClear() {
		if  (PlayerPrefs.GetInt("levelConditions")==1 && GameManager.Instance.rings_collected>=19){
			pass();
		}

	
	}
	
	void pass(){
		if (!once) {
			// Setting once also stops Update from freezing the car again.
			once=true;
			GameObject.Find ("sound1").GetComponent<AudioSource>().Play();
			GameObject.Find ("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();		
		}
	}
	

	/// <summary>
	/// Any collider that leaves stops tracking, hides BgBar and empties the bar.
	/// </summary>
	void OnTriggerExit (Collider other ){
		checkInUpdate = false;
		GameObject.Find ("BgBar").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect = new Rect (0,0,0,1);
	}


	// Update is called once per frame
	void Update () {


	if (checkInUpdate) {

			float maxclip = 0.25f;
				
			bool clip = false;
				xd = car.transform.position.x - gameObject.transform.position.x;
				zd = car.transform.position.z - gameObject.transform.position.z; 
				yr=  car.transform.eulerAngles.y - gameObject.transform.eulerAngles.y;

				print(xd + "    " + zd + " ----" + yr);


				// Brought into -10..350, so headings on either side of 0/360 still compare as near.
				angley = (yr + 370) % 360 - 10;
				// Example: for yr = -355, (15 % 360) - 10 gives 5. For yr = 185, 555 % 360 - 10
				// gives 185.
				print(angley);

				// The box allows 0.45 either way in x and 0.9 in z. Inside it maxclip drops to 0
				// so the bar can fill completely; outside, the bar stays 0.25 short.
				if(xd>-0.45f && xd<0.45f && zd>-0.9f  && zd< 0.9f){
					maxclip=0f;
		
					// Success needs a heading within 2 degrees of forward or reversed. The car is
					// frozen, tracking stops, and clip skips the bar update below.
					if(angley >-2 && angley <2 || angley>178 && angley<182 ){
						if (!once){
							clip =true;
							
							car.GetComponent<Rigidbody>().isKinematic = true ;
							GameObject.Find("bar").GetComponent<tk2dClippedSprite>().ClipRect = new Rect (0,0,1,1);
							
							
							Invoke("pass",1.2f);
							checkInUpdate = false ;

						}
					}
					
				}
			float fill=0;
				if (!clip) {
				if(angley>-10 && angley <10 )
				{
					if (angley <0){
						angley  = angley *-1;
					}
					// Each degree off-axis costs 10. At 3 degrees fill is 70, so the width is 0.7,
					// or 0.45 outside the box. At 10 degrees or more the bar is empty.
					fill = 100- angley*10 ;
					GameObject.Find ("bar"). GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,(fill/100) - maxclip,1);
					
				}else if(angley>170 && angley <190 )
				{
					// Moves a reversed heading near 0 so the same formula works. For example, 184
					// becomes 4, which gives a fill of 60.
					angley  = angley -180f ;
					if (angley <0){
						angley  = angley *-1;
					}
					
					fill = 100-angley*10 ;
					GameObject.Find ("bar"). GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,(fill/100) - maxclip,1);

				}else{
					GameObject.Find ("bar"). GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,0.00f , 1);
				}
		}
		}
	
	}
}
