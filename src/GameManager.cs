using UnityEngine;

/// <summary>
/// State shared by every scene, made on first use and kept for the whole run.
/// </summary>
public class GameManager {

	static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}

	public int World_no = 1;
	public int CAR_no = 1;
	public int Character_no;
	public Color CAR_COLOR;
	public bool tag = true;
	public bool fromLevelToSelection;
	public float selectionMusicTime, mainMenuMusicTime;
	public bool b_ExitDialogEnable;
	public int rings_collected;
	public bool onetime;
}
