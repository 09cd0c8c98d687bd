using UnityEngine;

/// <summary>
/// Hands crashes and drownings to the game controller; trigger_script also makes it with new.
/// </summary>
public class dec : MonoBehaviour {

	public void ship_crash(string name, string tag, GameObject obj)
	{
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().CRASH_OBJ(name, tag, obj);
	}

	public void DROWN_LAND_VEHICLE(string name, string tag, GameObject obj)
	{
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().endFunc();
	}
}
