// The game's three scenes, built in code for the engine stand-in: just the objects that the scripts
// find by name or read through their public fields, with blank placeholders for art.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Clears first, so a second call does not double the list; the order fixes the indexes that
    /// Engine.Frame uses to pick a builder: 0 main menu, 1 selection, 2 level.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes.Clear();
        Engine.Scenes.Add(MainMenu);
        Engine.Scenes.Add(Selection);
        Engine.Scenes.Add(Level);
    }

    /// <summary>
    /// Setting a parent keeps the new object's world position at the origin, so a child made under
    /// a parent that has been moved gets the opposite local offset.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Makes the object and adds one component of type T; despite the name, it also serves sprites
    /// and clipped sprites.
    /// </summary>
    static T Text<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Deactivates after the fact: components added earlier have already run Awake, since
    /// GameObject.Add runs it on an active object, but they get no Start or Update while hidden.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static void MainMenu()
    {
        GameObject posss = Make("POSSS");
        for (int i = 1; i <= 3; i++) Make("camera position " + i, posss).SetActive(i == 1);
        Make("play").transform.position = new Vector3(0, -6, 0);
        Make("rateUs").transform.position = new Vector3(2, -6, 0);
        Make("Dialog").transform.position = new Vector3(0, -6, 0);
        GameObject menu = Make("MainMenu");
        // A component's Awake, if it has one, runs inside AddComponent on an active object, before
        // the fields set on the next lines; Start runs on a later frame, once the whole scene has
        // them.
        MainMenuEfftecs effects = menu.AddComponent<MainMenuEfftecs>();
        effects.BGS = menu.AddComponent<AudioSource>();
        effects.bot = Text<tk2dSprite>("bot");
        effects.top = Text<tk2dSprite>("top");
        GameObject music = Make("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<BgSoundController>();
        TsAdsManager ads = Make("AdsManager").AddComponent<TsAdsManager>();
        ads.PSBannerID = "sample-banner-id";
        ads.PSInterstitialID = "sample-interstitial-id";
        ads.PSUnityID = "sample-unity-id";
        ads.GooglePackage = "com.example.parking";
        ads.BannerPosition = AMPosition.Bottom;
        ads.GameAccount = AccountName.JalvaNex;
        ads.GameGenre = GameType.Game3D;
        Make("arrow").AddComponent<ArrowEffect>();
        Make("button").AddComponent<ButtonEffect>();
        Text<tk2dSprite>("blink").gameObject.AddComponent<BlinkEffect>();
    }

    /// <summary>
    /// Called for both Menu3 and Menu4, so the selection scene holds two objects named LOCK and two
    /// LevelsScripts; Any finds the LOCK under Menu3.
    /// </summary>
    static LevelsScript LevelList(GameObject page)
    {
        Hidden(Make("LOCK", page));
        LevelsScript levels = page.AddComponent<LevelsScript>();
        levels.story = Text<tk2dTextMesh>("story " + page.name, page);
        return levels;
    }

    static void Selection()
    {
        GameObject uni = Make("UNI");
        Make("adButton", uni);
        GameObject menu1 = Make("Menu1", uni), menu2 = Make("Menu2", uni), menu3 = Make("Menu3", uni), menu4 = Make("Menu4", uni);
        GameObject next = Make("next"), back = Make("back");
        menu1.AddComponent<control_selection>();
        control_bt garage = menu2.AddComponent<control_bt>();
        // Two faces, red and blue; control_bt.Awake1 shows faces[CAR_no - 1] and hides the other,
        // so CAR_no 2 shows the blue one.
        garage.faces = new[] { Text<tk2dSprite>("face1", menu2), Text<tk2dSprite>("face2", menu2) };
        garage.faces[0].color = new Color(1, 0, 0, 1);
        garage.faces[1].color = new Color(0, 0, 1, 1);
        control_jet_shop shop = menu2.AddComponent<control_jet_shop>();
        shop.locker = Make("jet lock", menu2);
        shop.purchaser = Make("jet purchase", menu2);
        LevelList(menu3);
        control_worlds worlds = menu3.AddComponent<control_worlds>();
        worlds.locker = Make("world lock", menu3);
        worlds.purchaser = Make("world purchase", menu3);
        worlds.nexter = next;
        worlds.backer = back;
        worlds.world1_button = Make("world1", menu3);
        worlds.world1_button.AddComponent<tk2dButton>();
        worlds.world2_button = Make("world2", menu3);
        worlds.world2_button.AddComponent<tk2dButton>();
        LevelList(menu4);

        Make("CAR1");
        Make("CAR2").transform.position = new Vector3(5, 0, 0);
        Make("CAR_UNI");
        Text<tk2dTextMesh>("lvlx");
        tk2dSprite scenes = Text<tk2dSprite>("scn");
        scenes.Collection.spriteNames = new[] { "Scene 1", "Scene 2", "Scene 3", "Scene 4", "Scene 5", "Scene 6", "Scene 7", "Scene 8" };
        Make("Loading").transform.eulerAngles = new Vector3(0, 90, 0);
        Make("Levels");
        // A clip width of 0 starts the bar empty; show fillIt prints clip width 0.
        Text<tk2dClippedSprite>("fillIt").ClipRect = new Rect(0, 0, 0, 1);
        Make("panel_bound");
        GameObject panel = Make("panel_purchase");
        // Moved before its children exist, so purchase text and no funds stay at the world origin,
        // with local position (0, -15, 0).
        panel.transform.localPosition = new Vector3(0, 15, 0);
        panel_purchase purchase = panel.AddComponent<panel_purchase>();
        purchase.text = Text<tk2dTextMesh>("purchase text", panel).gameObject;
        purchase.funds = Hidden(Make("no funds", panel));
        Text<tk2dTextMesh>("coins").text = PlayerPrefs.GetInt("cns").ToString();
        GameObject camera = Make("tk2dCamera");
        Hidden(Make("connected", camera));
        Make("Main", camera);
        Make("contrr1", camera);

        // Added after the pages' scripts, so that their Start runs first.
        MENU_UNI pages = uni.AddComponent<MENU_UNI>();
        // MENU_UNI shares the next and back objects with control_worlds; its Awake has already
        // run, before these fields are filled.
        pages.nexter = next;
        pages.backer = back;
        pages.BGS = uni.AddComponent<AudioSource>();
        pages.showCam = Make("showCam");
    }

    /// <summary>
    /// Every point is a trigger target, a box collider plus rings_collect, told apart only by name,
    /// parent and tag.
    /// </summary>
    static GameObject Point(string name, GameObject parent, string tag)
    {
        GameObject point = Make(name, parent, tag);
        point.AddComponent<BoxCollider>();
        point.AddComponent<rings_collect>();
        return point;
    }

    static void Level()
    {
        GameObject controller = Make("0_GAME_CONTROLLER");
        timeManager timer = controller.AddComponent<timeManager>();
        // Level time 120, paused: GamePlayScript.Start unpauses it on the first frame, and
        // LEVEL_PASSED or endFunc pause it again.
        timer.LevelTime = 120;
        timer.pause = true;
        timer.timer = Text<tk2dTextMesh>("timer");
        GamePlayScript play = controller.AddComponent<GamePlayScript>();
        play.passedPanel = Hidden(Make("passed"));
        play.failedPanel = Hidden(Make("failed"));
        play.levelCam = Make("LevelCamera").transform;
        // GamePlayScript.Start stores this (0, 2, -4); CAM_height changes only y, so CAM_height(5)
        // gives (0, 5, -4), and All_level_cam restores it.
        play.levelCam.localPosition = new Vector3(0, 2, -4);
        Make("DEC _dont del").AddComponent<dec>();
        Make("sound1").AddComponent<AudioSource>();
        Make("sound2").AddComponent<AudioSource>();
        Text<tk2dTextMesh>("coins").text = PlayerPrefs.GetInt("cns").ToString();
        Text<tk2dSprite>("BgBar").color = new Color(1, 1, 1, 0);
        Text<tk2dClippedSprite>("bar").ClipRect = new Rect(0, 0, 0, 1);
        Text<tk2dSprite>("Text_pat");
        Text<tk2dSprite>("Textdr").spriteId = 1;

        GameObject car = Make("PlayerCar");
        car.AddComponent<Rigidbody>();
        car.AddComponent<CollisionScript>();
        // The car's collider sits two levels down, PlayerCar/body/carCollider, tagged myCar.
        Make("carCollider", Make("body", car), "myCar").AddComponent<BoxCollider>();
        RCC_CameraOrbit1 orbit = Make("OrbitCamera").AddComponent<RCC_CameraOrbit1>();
        orbit.target = car.transform;

        int level = PlayerPrefs.GetInt("levelConditions");
        // The zone name joins world and level: World_no 1 with levelConditions 3 gives ZLEVEL3,
        // and World_no 2 gives Z2LEVEL3. GameManager is no GameObject, so World_no is whatever the
        // selection scene left.
        GameObject zone = Make((GameManager.Instance.World_no == 1 ? "ZLEVEL" : "Z2LEVEL") + level);
        Point("point (1)", zone, "point");
        // The second point starts hidden, so GameObject.Find cannot see it until something
        // activates it.
        Hidden(Point("point (2)", zone, "point"));
        Point("pointEnd", zone, "pointEnd");
        Point("ringTrigger", Make("ring"), "Untagged");
        Point("coin", null, "sika2");
        Make("finish").AddComponent<finish_line>();
        GameObject spot = Make("parking", null, "park");
        // The parking spot, tagged park, sits at (10, 0, 10), away from the car at the origin.
        spot.transform.position = new Vector3(10, 0, 10);
        spot.AddComponent<parking_collect>();
        Make("package").AddComponent<package_pick>();

        GameObject jet = Make("JETSKI", null, "JET");
        jet.AddComponent<BoxCollider>();
        jet.AddComponent<BikeControl>();
        // Each camera starts hidden under its owner: Camera2 under the jet ski, Camera1 under the
        // rider.
        Hidden(Make("Camera2", jet));
        GameObject rider = Make("rider");
        rider.AddComponent<Rigidbody>().isKinematic = true;
        Hidden(Make("Camera1", rider));
        fall_off_ fall = Make("fall watcher").AddComponent<fall_off_>();
        fall.player = rider.transform;
        fall.JETS = jet;

        GameObject ship = Make("ship");
        Make("under_wa", ship).AddComponent<trigger_script>();
        Make("drown col", ship).AddComponent<trigger_script>();
        Make("water", null, "water").AddComponent<BoxCollider>();
        Make("obstacle").AddComponent<BoxCollider>();
        Make("tunnel", null, "tunnel").AddComponent<tunnel_script>();
        GameObject tags = Make("tags");
        tags.AddComponent<tagScript>();
        for (int i = 1; i <= 5; i++) Make("tag" + i, tags).transform.localScale = Vector3.zero;
    }
}
