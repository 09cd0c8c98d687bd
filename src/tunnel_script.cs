/*
 * Calls CAM_height(0.6) on the GamePlayScript of 0_GAME_CONTROLLER when a non-tunnel collider
 * enters this trigger, and All_level_cam when it leaves.
 */
using UnityEngine;

public class tunnel_script : MonoBehaviour {

	bool once;
	// Use this for initialization
	void Start () 
	{
	}
	void OnTriggerEnter(Collider other) 
    {	
		if(other.transform.tag!="tunnel")
		{
			print(other.GetType());
			print("tim");
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().CAM_height(0.6f);
			
		}
    }

	void OnTriggerExit(Collider other) 
    {	
		if(other.transform.tag !="tunnel")
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();
		}
    }
}
