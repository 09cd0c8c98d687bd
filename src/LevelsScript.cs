/*
 * Drives the level-select page: it shows one of eight levels with its story text, preview image
 * and lock, rebuilds the chosen car preview, and on play stores the level number and loads the
 * next scene asynchronously while a fill bar tracks progress. MENU_UNI calls Awake1 each time the
 * page opens, which resets the car preview and the displayed level. move keeps traverse within
 * 1..8 and drives every per-level visual. Once play or btnPlay sets btnPress, later presses are
 * ignored until Start1 runs again, while sim1 waits half a second and then starts the load that
 * bar_round polls.
 */
using UnityEngine;
using System.Collections;

public class LevelsScript : MonoBehaviour {

public GameObject loadingMenu;
    bool btnPress;
	/// <summary>
	/// Story lines are indexed by traverse-1, so level 1 shows str1; the array is filled in Start,
	/// which has to run before move reads it.
	/// </summary>
	string[] stories ;
	string str1 = "DRIVE TO FUEL STATION AND PARK CAR ON FUELING SPOT.";
    string str2 = "PARK THE CAR IN THE SERVICE STATION FOR WASHING.";
    string str3 = "DRIVE THE CAR AND PARK IT IN THE GARAGE FOR OIL CHANGE.";
    string str4 = "PARK THE CAR IN THE SHOW ROOM.";
	string str5 = "DRIVE AND PARK CAR IN THE SERVICE STATION WITH PRECISION.";
    string str6 = "PARK THE CAR IN THE FUEL STATION WITH PERFECTION.";
    string str7 = "PARK THE CAR IN THE IMPOSSIBLE PARKING LOT.";
    string str8 = "DRIVE AND PARK CAR IN THE SHOW ROOM.";
    /// <summary>
    /// traverse is the level shown; jetski is the value that b_garage passes to MENU_UNI.bound.
    /// </summary>
    int traverse = 1,jetski=2;
	
	public tk2dTextMesh story;
    /// <summary>
    /// time is the total seconds spread over bar_round1's 360 rotation steps; x_ accumulates the
    /// clip width in the BAR_ coroutines; counter is the falling z target of the pivot rotation.
    /// </summary>
    float time = 4f, x_, counter = 1f;
    public float offset;
    public GameObject slider;
    private bool moved;
    private float tempTime;
    private int percent;
    private float step;
    private AsyncOperation loading;
    private bool loadStarted;
    private float this_angle;
    private GameObject t;

    /// <summary>
    /// Entry point used each time the menu shows this page; in World 1 it also raises the stored
    /// unlocked level to 1 when none is stored.
    /// </summary>
    public void Awake1()
    {
        Start1();
        if (GameObject.Find("goRight"))
        {
            GameObject.Find("goRight").SetActive(false);
        }
        if (GameManager.Instance.World_no == 1)
        {
            if (PlayerPrefs.GetInt("Level") == 0)
            {
                PlayerPrefs.SetInt("Level", 1);
            }
        }
    }
    void Start()
    {
        stories = new string[8]{str1,str2,str3,str4,str5,str6,str7,str8};
        Debug.Log(PlayerPrefs.GetInt("Level"));
    }
    /// <summary>
    /// Clears the current preview under CAR_UNI and strips any tween from the source car
    /// CAR&lt;n&gt;, then waits 0.05 s before cloning: Destroy only takes effect at the end of the
    /// frame, so cloning at once would leave the old children beside the new one and the clone
    /// would still carry the iTween component.
    /// </summary>
    void getCAR1()
    {
        for (int i = 0; i < GameObject.Find("CAR_UNI").transform.childCount; i++)
        {
            Destroy(GameObject.Find("CAR_UNI").transform.GetChild(i).gameObject);
        }
        print("+++c   " + GameManager.Instance.CAR_no);
        iTween.Stop(GameObject.Find("CAR" + GameManager.Instance.CAR_no));
        if (GameObject.Find("CAR" + GameManager.Instance.CAR_no).GetComponent<iTween>())
        {
            Destroy(GameObject.Find("CAR" + GameManager.Instance.CAR_no).GetComponent<iTween>());
        }
        Invoke("getcar2", 0.05f);
    }
    void getcar2()
    {
        // CAR_no is 1-based, so car 3 takes its colour from faces[2] of control_bt.
        GameManager.Instance.CAR_COLOR = GameObject.Find("UNI").transform.FindChild("Menu2").GetComponent<control_bt>().faces[GameManager.Instance.CAR_no - 1].color;
        // The clone is reset to the parent's origin with no rotation so it sits exactly in the
        // preview slot.
        GameObject go = Instantiate(GameObject.Find("CAR" + GameManager.Instance.CAR_no), GameObject.Find("CAR_UNI").transform) as GameObject;
        go.transform.parent = GameObject.Find("CAR_UNI").transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }
    void Start1()
    {
        getCAR1();
        GameObject.Find("UNI").GetComponent<MENU_UNI>().nexter.SetActive(false);
        // Setting 0 and then moving forward yields level 1; when coming back from a level,
        // traverse is set to levelConditions-1 so the second move lands on that level, e.g.
        // levelConditions 5 gives 4, then 5.
        traverse = 0;
        move(1);
        if (GameManager.Instance.fromLevelToSelection)
        {
            traverse = PlayerPrefs.GetInt("levelConditions")-1;
            move(1);
        }
        // Re-enables the play presses that an earlier play or btnPlay blocked.
        btnPress = false;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape returns to the previous scene in build order.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    private void btnPlay(int num)
    {
        // num must not exceed the highest unlocked level stored under Level; e.g. with Level 3,
        // num 4 does nothing.
        if (!btnPress && num<=PlayerPrefs.GetInt("Level"))
        {
            btnPress = true;
            // levelConditions stores the chosen level; Start1 reads it back when
            // fromLevelToSelection is set.
            PlayerPrefs.SetInt("levelConditions", num);
            iTween.MoveTo(GameObject.Find("Levels"), iTween.Hash("y", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 0.9f, "delay", 0.4f, "easetype", iTween.EaseType.linear));
            StartCoroutine(sim1());
        }

    }

    private IEnumerator BAR_1()
    {
        // Widens loadingBar1's clip by 0.002 every 0.01 s for 500 steps, adding 1.0 to x_ in
        // total, so starting from 0 the bar ends fully shown after at least five seconds.
        float time = 0.01f, val = 0.002f;
        for (int i = 0; i < 500; i++)
        {
            x_ = x_ + val;
            yield return new WaitForSeconds(time);
            GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, x_, 1);
        }
    }

    void START_UP()
    {
        float delay = 0f;
        GameObject go;
        Vector3 next;
        for (int i = 1; i < 5; i++)
        {
            // Slides lve1..lve4 onto the positions of markers l1..l4, each starting 0.1 s after
            // the one before.
            go = GameObject.Find("lve" + i);
            next = GameObject.Find("l" + i).transform.position;
            iTween.MoveTo(go, iTween.Hash("position", next, "time", 0.1f, "delay", delay, "easetype", iTween.EaseType.easeOutElastic));
            delay += 0.1f;
        }
    }

    void move(int id)
    {
        moved = false;
		// Forward moves happen only below 8 and backward moves only above 1, so after the first
		// forward move traverse stays within 1..8, matching the eight stories and scene sprites.
		if (id == 1 && traverse  <= 7)
        {
            moved = true;
			traverse ++;
        }
        else if (id == 2 && traverse  > 1)
        {
            moved = true;
			traverse --;
        }
        if (moved)
        {
			// The label, story and preview sprite change only on an actual move; the sprite is
			// looked up by the name "Scene N".
			GameObject.Find("lvlx").GetComponent<tk2dTextMesh>().text = "Level "+traverse;
			story.text = stories[traverse-1];
			GameObject.Find("scn").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("scn").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Scene "+traverse));
		}
        // The lock is refreshed on every call, even at a boundary, and it shows whenever the level
        // is above the unlocked Level value.
        if (traverse <= PlayerPrefs.GetInt("Level"))
		{
			transform.FindChild("LOCK").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("LOCK").gameObject.SetActive(true);
		}
    }
    void b_notNow()
    {

        // Scaling panel_bound to zero hides it.
        iTween.ScaleTo(GameObject.Find("panel_bound"), iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
    }
    void b_garage()
    {
        iTween.ScaleTo(GameObject.Find("panel_bound"), iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
        // b_garage also sends the menu to its shop through MENU_UNI.bound, which opens Menu2.
        GameObject.Find("UNI").GetComponent<MENU_UNI>().bound(jetski);
    }

    public void play()
    {
		// Only World 1 levels start from here, and only when the shown level is unlocked and no
		// press is already pending.
		if (GameManager.Instance.World_no == 1 && !btnPress && traverse <= PlayerPrefs.GetInt("Level"))
		{
            btnPress = true;
            transform.parent.GetComponent<MENU_UNI>().showCam.SetActive(false);
 			PlayerPrefs.SetInt("levelConditions", traverse);
			iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
			StartCoroutine(sim1());
            // A Google Mobile Ads interstitial is shown as the load begins.
            TsAdsManager.ShowAdmobInterstitial();
		}

    }
    private void bar_round1()
    {
        // Runs one step of a 360-step circular bar: each step lowers the pivot's z target by 1 and
        // tweens it there over time/360 s (4/360 ≈ 0.011 s), and the label shows step/360 as a
        // percentage, e.g. step 90 gives 25%. When the tween completes it calls ins.
        if (step < 361)
        {
            step += 1;
            tempTime = time / 360;
            counter -= 1;
            percent = (int)(step / 360.0f * 100f);
            print(percent);
            GameObject.Find("perc").GetComponent<tk2dTextMesh>().text = percent + "%";
            iTween.RotateTo(GameObject.Find("pivotcir"), iTween.Hash("z", counter, "time", tempTime, "isLocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ins", "oncompletetarget", gameObject));

        }
    }
    IEnumerator sim1()
    {
        yield return new WaitForSeconds(0.5f);
        // Progress comes from the asynchronous load; bar_round polls it until it reaches 1.
        loading = Application.LoadLevelAsync(Application.loadedLevel + 1);
        bar_round();
        loadStarted = true;
    }
    private void bar_round()
    {
        // Polls until progress reaches 1 and then draws the fill in full; ins1 redraws the fill at
        // the current fraction and calls back here after 0.05 s, which forms the loop.
        if (loading.progress < 1)
        {
            ins1();
        }
        else
        {
            GameObject.Find("fillIt").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 1f, 1f);
        }
    }

    void ins()
    {
        // Leaves a copy of circle one sorting order higher, then returns to the polling loop after
        // 0.005 s.
        t = Instantiate(GameObject.Find("circle"), GameObject.Find("circle").transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
        t.GetComponent<tk2dSprite>().SortingOrder += 1;
        Invoke("bar_round", 0.005f);
    }
    void ins1()
    {
        GameObject.Find("fillIt").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, loading.progress, 1f);
        Invoke("bar_round", 0.05f);
    }
    void ins2(float angle)
    {
        // Steps rnd (1) down by 4 degrees, cloning it before each step, until its z is no more
        // than angle; e.g. from 20 with angle 10 it clones at 20, 16 and 12 and stops at 8.
        float temp = GameObject.Find("rnd (1)").transform.localEulerAngles.z;
        while (temp > angle)
        {
            t = Instantiate(GameObject.Find("rnd (1)"), GameObject.Find("rnd (1)").transform.position, GameObject.Find("rnd (1)").transform.rotation) as GameObject;
            temp -= 4;
            GameObject.Find("rnd (1)").transform.localRotation = Quaternion.Euler(Vector3.forward * temp);
        }
        Invoke("bar_round", 0.005f);
    }

    private IEnumerator BAR_()
    {
        // Uses the same 500-step, 0.002 fill as BAR_1, growing loadingBar1's clip by 1.0 in total.
        float time = 0.01f, val = 0.002f;
        for (int i = 0; i < 500; i++)
        {
            x_ = x_ + val;
            yield return new WaitForSeconds(time);
            GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, x_, 1);
        }
    }
}
