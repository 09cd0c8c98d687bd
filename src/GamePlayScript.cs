using UnityEngine;

/// <summary>
/// Runs a level on "0_GAME_CONTROLLER" beside timeManager: the run ends once, passed or failed.
/// </summary>
public class GamePlayScript : MonoBehaviour {

	public GameObject passedPanel, failedPanel;
	public Transform levelCam;
	Vector3 camPosition;
	bool ended;

	void Start () 
	{
		GameManager.Instance.rings_collected = 0;
		GameManager.Instance.onetime = true;
		GetComponent<timeManager>().pause = false;
		camPosition = levelCam.localPosition;
	}

	/// <summary>
	/// Unlocks the next level of the current world ("Level" or "Level2"), never lowering it.
	/// </summary>
	public void LEVEL_PASSED()
	{
		if (ended) return;
		ended = true;
		GetComponent<timeManager>().pause = true;
		string key = GameManager.Instance.World_no == 1 ? "Level" : "Level2";
		if (PlayerPrefs.GetInt(key) <= PlayerPrefs.GetInt("levelConditions"))
		{
			PlayerPrefs.SetInt(key, PlayerPrefs.GetInt("levelConditions") + 1);
		}
		passedPanel.SetActive(true);
	}

	public void endFunc()
	{
		if (ended) return;
		ended = true;
		GetComponent<timeManager>().pause = true;
		failedPanel.SetActive(true);
	}

	public void CRASH_OBJ(string name, string tag, GameObject obj)
	{
		print(obj.name + " crashed into " + name + " tagged " + tag);
		endFunc();
	}

	public void CAM_height(float h)
	{
		levelCam.localPosition = new Vector3(camPosition.x, h, camPosition.z);
	}

	public void All_level_cam()
	{
		levelCam.localPosition = camPosition;
	}

	void Update () 
	{
		// Back to the level list, which opens at the level just played; a drowning may have frozen time.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameManager.Instance.fromLevelToSelection = true;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
}
