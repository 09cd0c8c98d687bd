/*
 * Runs the title screen: it cycles three camera positions every 4 seconds, cross-fades background
 * sprites at random 6.9 to 10 second intervals, slides in the buttons, and handles play, rate,
 * more-games and an Escape quit dialog. The background uses two tk2d sprites: bot is set to the
 * next image while top fades out, then top takes the same image at full alpha. btnPress is raised
 * while the quit dialog is open and blocks the play, rate and more-games buttons.
 */
using UnityEngine;
using System.Collections;

public class MainMenuEfftecs : MonoBehaviour {

	int camIndex = 1;
    public GameObject vehh;
    Vector3 poss;
    public Material matt;
    bool btnPress;
    public GameObject CAMM;
    public AudioSource BGS;
    public tk2dSprite bot, top;
    private int random_Image;
    void camChange()
    {
        // camIndex cycles 1, 2, 3; all three children of POSSS are turned off, child camIndex-1 is
        // turned on, and the method then reschedules itself.
        camIndex++;
        if (camIndex == 4)
        {
            camIndex = 1;
        }
        GameObject.Find("POSSS").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("POSSS").transform.GetChild(1).gameObject.SetActive(false);
        GameObject.Find("POSSS").transform.GetChild(2).gameObject.SetActive(false);
        print(camIndex);
        GameObject.Find("POSSS").transform.GetChild(camIndex - 1).gameObject.SetActive(true);
        Invoke("camChange", 4f);
    }

    void playa___()
    {
        new prefs1().setFIRST();
    }
    
    void BG_CHANGER()
    {
        bot.spriteId = random_Image;
        // Stops a fade still in progress so that two fades do not change top's alpha at once.
        StopAllCoroutines();
        StartCoroutine("Changebg");
        Invoke("BG_CHANGER", Random.Range(6.9f, 10f));
    }
    IEnumerator Changebg()
        {
        // 200 steps of 0.004761905 lower top's alpha by about 0.95, e.g. from 1 to about 0.05,
        // revealing bot; each wait lasts at least one frame.
        float fadeStep = 0.004761905f, time = 0.001f;
        for (int i = 0; i < 200; i++)
        {
            yield return new WaitForSeconds(time);
            top.color = new Color(1f, 1f, 1f, top.color.a - fadeStep);  
        }
        yield return new WaitForSeconds(0.1f);
        top.spriteId = random_Image;
        top.color = new Color(1f, 1f, 1f, 1);
        // random_Image advances through 0..7 and wraps, so the images appear in order even though
        // they change at random intervals.
        random_Image += 1;
        if (random_Image == 8)
        {
            random_Image = 0;
        }
    }
    void Start()
    {
        
        // Resets timeScale to 1 so that tweens and timed waits run at normal speed on this screen.
        Time.timeScale = 1;
        BGS.time = GameManager.Instance.selectionMusicTime;
        GameManager.Instance.fromLevelToSelection = false;
        iTween.MoveTo(GameObject.Find("play"), iTween.Hash("y", -1.92f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("rateUs"), iTween.Hash("y", -1.92f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
        // Level and Level2 default to 1, so a first run starts with level 1 unlocked.
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level", 1);
        }
        if (PlayerPrefs.GetInt("Level2") == 0)
        {
            PlayerPrefs.SetInt("Level2", 1);
        }
        Invoke("camChange", 4f);
        Invoke("BG_CHANGER", Random.Range(6.9f, 10f));
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
			print("aya");
        	iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", 0f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
			// Raising btnPress while the dialog is up blocks btnPlay, btnFun and btnRate until
			// btnNo clears it.
			btnPress = true;
        }
        if (BGS)
        {
            // Saved each frame so MENU_UNI can resume the music.
            GameManager.Instance.mainMenuMusicTime = BGS.time;
        }
	}
	
	void btnPlay()
    {
        if (!btnPress)
        {

            Application.LoadLevel(1);
        }
		
    }

    void btnFun()
    {
        if (!btnPress)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Top%203D%20Gamers&hl=en");
        }
    }

    void btnRate()
    {
        if (!btnPress)
        {
            TsAdsManager.RateUs();
        }
    }
	
	void btnYes()
    {
		Application.Quit();
    }
	void btnNo()
	{
		btnPress = false;
		iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", -6f, "time", 1f, "delay", 0.3f, "easetype", iTween.EaseType.linear));
	}
}
