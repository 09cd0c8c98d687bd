/*
 * Handles trigger hits for two named objects. under_wa reports a crash with anything but tunnel,
 * road, water or the open bridge. drown col reports a vehicle entering water and freezes the game
 * a second later. The once flag allows one report per component.
 */
using UnityEngine;
using System.Xml.Serialization;


public class trigger_script : MonoBehaviour {

	bool once;
	// Use this for initialization
	void Start () 
	{
	}
	void OnTriggerExit(Collider other) 
    {
    }

	void OnTriggerEnter(Collider other) 
    {	
		if( other.transform.tag!="tunnel" && other.transform.tag!="roads" && other.transform.tag!="water" && other.transform.name!="bridge_open" && gameObject.transform.name=="under_wa")
		{
			if(!once)
			{
				print("by TRI ship : "+other.transform.name);
				once=true;
				new dec().ship_crash(other.gameObject.name,other.gameObject.tag,gameObject);
			}
		}
		else if(other.transform.tag=="water" && gameObject.transform.name=="drown col")
		{
			print("OT GM   "+gameObject.name);
			other.transform.gameObject.GetComponent<BoxCollider>().isTrigger = true;
			
			if(!once){print(other.transform.name);once=true;
			new dec().DROWN_LAND_VEHICLE(other.gameObject.name,other.gameObject.tag,gameObject);
			GameObject.Find("Textdr").GetComponent<tk2dSprite>().spriteId = 0;
			this.Invoke("AZ", 1);
			}
			
			
		}		
    }
	
	void AZ()
	{
		// Zero time scale and paused audio halt the game after the one-second Invoke delay.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
