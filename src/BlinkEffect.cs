/*
 * Makes a tk2d sprite blink by switching its alpha between 0 and 1, holding each state for a
 * random wait of 0 to 1 second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

	float time = 0;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator blinkEffect()
	{
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		time = Random.Range(0.0f,1.0f);
		yield return new WaitForSeconds(time);

		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		time = Random.Range(0.0f,1.0f);
		yield return new WaitForSeconds(time);
		// Each cycle starts a new coroutine rather than looping, so the blinking continues for as
		// long as the object stays active.
		StartCoroutine(blinkEffect());
	}
}
