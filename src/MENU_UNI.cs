/*
 * Switches between the menu pages under this object (Menu1, Menu2, Menu3) using a step counter,
 * and handles a once-a-day reward that plays a rewarded video and adds 200 to the cns count. move
 * advances or retreats traverse, calls the matching page's Awake1 and toggles the next and back
 * buttons; bound and traverse4 set traverse directly. Start picks the first page and sends players
 * returning from a level straight to level select. The music position is carried between scenes
 * through GameManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Advertisements;

public class MENU_UNI : MonoBehaviour
{
    public GameObject nexter, backer;
    public AudioSource BGS;
    /// <summary>
    /// Captured in Start and reused by here, so the stored reward day is the day the scene opened.
    /// </summary>
    System.DateTime dt;
    public GameObject showCam;
    /// <summary>
    /// Page counter: 1 is Menu1, 2 is Menu2 and 3 is the Menu3 level list; 22 and 33 match branches
    /// that move's single steps cannot reach.
    /// </summary>
    int traverse = 0;
    public float offset;
    public GameObject slider;
    public GameObject tmp_player;
    public void bound(int i)
    {
        // Setting 1 and then moving forward opens page 2 through the normal path before
        // control_jet_shop.bound receives i.
        traverse = 1;
        move(1);
        GameObject.Find("Menu2").GetComponent<control_jet_shop>().bound(i);
    }
    private void adButton()
    {
        StartCoroutine(HasConnection());
    }
    public bool HasConnection2()
    {
        // Unlike HasConnection, it does not wait for the request; it reads isDone straight after
        // creating the request and returns true only if the request has already finished with
        // data.
        WWW www = new WWW("http://www.google.com");
        if (www.isDone && www.bytesDownloaded > 0)
        {
            GameObject.Find("tk2dCamera").transform.GetChild(0).gameObject.SetActive(true);
            print("done");
            return true;
        }
        if (www.isDone && www.bytesDownloaded == 0)
        {
            print("no connection");
            return false;
        }

        return false;
    }
    void here()
    {
        // Records today's day as the claimed reward day and hides child 0 until the day changes.
        PlayerPrefs.SetInt("Day", dt.Day);
        PlayerPrefs.SetInt("DayBool", 1);
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }


    void ResultCallback(ShowResult result)
    {
        // Depending on the result of the ad process, give an award or show a message
        if (result == ShowResult.Finished)
        {
            // Only a fully watched video adds 200 to cns; skipped or failed results leave it
            // unchanged.
            PlayerPrefs.SetInt("cns", PlayerPrefs.GetInt("cns") + 200);
            Debug.Log("award given. Result was :: " + result);
            here();
        }
        else
        {
            Debug.Log("No award given. Result was :: " + result);
        }
    }
    IEnumerator HasConnection()
    {
        WWW www = new WWW("http://www.google.com");
        // Waits for the request to finish; any downloaded bytes count as being online.
        yield return www;
        if (www.isDone && www.bytesDownloaded > 0)
        {
            print("done");
            // here runs before the ad, so the reward is marked as claimed for today even if the
            // video is skipped or unavailable.
            here();
            if (Advertisement.IsReady()) 
            {
                ShowOptions options = new ShowOptions();
                options.resultCallback += ResultCallback;
                TsAdsManager.ShowUnityAd(options);
                
            }
        }
        if (www.isDone && www.bytesDownloaded == 0)
        {
            print("no connection");
        }
    }
    void Start()
    {
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level", 1);
        }

        dt = System.DateTime.Now;
        print(dt.Day);
        // Only the day of the month is stored and compared, e.g. any 5th matches a stored 5.
        if (dt.Day != PlayerPrefs.GetInt("Day"))
        {
            PlayerPrefs.SetInt("DayBool", 0);
            this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        BGS.time = GameManager.Instance.mainMenuMusicTime;
        // Returning from a level starts at 2 so that move's increment opens page 3, the level
        // list; otherwise 0 becomes page 1.
        if (GameManager.Instance.fromLevelToSelection)
        {
            traverse = 2;
        }
        move(1);
    }
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel(Application.loadedLevel - 1);
        }
        // Saved every frame so the next scene can resume the music from here.
        GameManager.Instance.selectionMusicTime = BGS.time;
    }
    void all_false_except(int x)
    {
        // Covers Menu1..Menu3 only; an x outside 1..3 deactivates all three.
        for (int i = 1; i < 4; i++)
        {
            if (i != x)
            {
                this.gameObject.transform.FindChild("Menu" + i).gameObject.SetActive(false);
            }
            else
            {

                this.gameObject.transform.FindChild("Menu" + i).gameObject.SetActive(true);
            }
        }
    }
    void move(int id)
    {
        // showCam is hidden on every move and shown again only for page 3.
        showCam.SetActive(false);
        // Forward moves stop at 5 and backward moves stop at 1; values 4 and 5 match no branch, so
        // only showCam changes.
        if (id == 1 && traverse <= 4)
        {
            traverse+= 1;
        }
        else if (id == 2 && traverse > 1)
        {
            traverse -= 1;
        }
        print(1);
        if (traverse == 1)
        {
            all_false_except(1);
            this.gameObject.transform.FindChild("Menu1").GetComponent<control_selection>().Awake1();
            nexter.SetActive(true);
            backer.SetActive(false);
           

        }
        else if (traverse == 2)
        {
            all_false_except(2);
            this.gameObject.transform.FindChild("Menu2").GetComponent<control_bt>().Awake1();
            nexter.SetActive(true);
            backer.SetActive(true);
            // Reaching page 2 clears the return-from-level flag that Start and LevelsScript.Start1
            // read.
            GameManager.Instance.fromLevelToSelection = false;
        }
        else if (traverse == 22)
        {
            iTween.MoveTo(GameObject.Find("char" + GameManager.Instance.Character_no), iTween.Hash("y", 50, "time", 1f, "easetype", iTween.EaseType.linear));
            all_false_except(2);
            this.gameObject.transform.FindChild("Menu2").GetComponent<control_jet_shop>().Awake1();
            nexter.SetActive(true);
            backer.SetActive(true);
        }
        else if (traverse == 33)
        {
            all_false_except(3);
            this.gameObject.transform.FindChild("Menu3").GetComponent<control_worlds>().Awake1();
            nexter.SetActive(false);
            backer.SetActive(true);
        }
        else if (traverse == 3)
        {
            showCam.SetActive(true);
            all_false_except(3);
            this.gameObject.transform.FindChild("Menu3").GetComponent<LevelsScript>().Awake1();
            nexter.SetActive(false);
            backer.SetActive(true);
            nexter.SetActive(false);
        }
    }
    /// <summary>
    /// Deactivates all of Menu1..Menu3, because 4 is outside all_false_except's range, yet still
    /// runs the level page's Awake1 and leaves only the back button visible.
    /// </summary>
    public void traverse4()
    {
        nexter.SetActive(false);
        traverse = 4;
        all_false_except(4);
        this.gameObject.transform.FindChild("Menu3").GetComponent<LevelsScript>().Awake1();
        nexter.SetActive(false);
        backer.SetActive(true);
    }
}
