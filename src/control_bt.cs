using UnityEngine;

public class control_bt : MonoBehaviour {

	// One face a vehicle; CAR_no 1 is faces[0].
	public tk2dSprite[] faces;

	public void Awake1()
	{
		for (int i = 0; i < faces.Length; i++)
		{
			faces[i].gameObject.SetActive(i == GameManager.Instance.CAR_no - 1);
		}
	}
}
