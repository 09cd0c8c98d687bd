/*
 * Counts LevelTime down while unpaused, shows it as mm:ss on the timer text and ends the level
 * through GamePlayScript once under one second remains.
 */
using UnityEngine;

public class timeManager : MonoBehaviour {

   	public tk2dTextMesh timer;
	public float LevelTime = 100f;
	public bool pause = true;
	
	public timeManager(float levelT)
	{
		LevelTime = levelT;
	}
	
	void init(float levelT)
	{
		LevelTime = levelT;
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!pause)
		{
			if(LevelTime < 1)	{	pause = true; gameObject.GetComponent<GamePlayScript>().endFunc();}
			LevelTime -= Time.deltaTime;
			
			float minutes = Mathf.FloorToInt(LevelTime / 60);  
			// For example, 125.7 seconds displays as 02:05.
			float seconds = Mathf.FloorToInt(LevelTime % 60);
			
			timer.text = string.Format("{0:00}:{1:00}", minutes, seconds); 
		}
	}
}
