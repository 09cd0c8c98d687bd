using UnityEngine;

public class control_selection : MonoBehaviour {

	/// <summary>
	/// Shows the chosen vehicle turning; LevelsScript.getCAR1 stops this tween before copying the car.
	/// </summary>
	public void Awake1()
	{
		iTween.RotateTo(GameObject.Find("CAR" + GameManager.Instance.CAR_no), iTween.Hash("y", 180f, "time", 4f, "loopType", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
}
