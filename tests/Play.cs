using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh, as a new run, where a player starts, and acts as the example host does.
static class Play
{
    public static void Start()
    {
        Engine.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TsAdsManager.FirstTimeFlag = false;
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame(0);
        Engine.Frame(1f / 60);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line);
    }

    public static GameObject Find(string name) { return Engine.Objects.First(o => o.name == name); }

    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<tk2dTextMesh>(name).text; }

    // From the main menu to the level list of world 1.
    public static void ToLevels()
    {
        Do("send MainMenu btnPlay", "wait 0.2", "send UNI move 1", "send UNI move 1");
    }
}

static class Level
{
    // A player's way into level 1 of world 1.
    public static void Play1()
    {
        Play.Start();
        Play.ToLevels();
        Play.Do("send Menu3 play", "wait 1.5");
    }

    // The level scene of a world's level, loaded as the level list loads it.
    public static void Load(int world, int level)
    {
        Play.Start();
        GameManager.Instance.World_no = world;
        PlayerPrefs.SetInt("levelConditions", level);
        Application.LoadLevel(2);
        Play.Do("wait 0.1");
    }

    public static bool Passed { get { return Play.Find("passed").activeSelf; } }
    public static bool Failed { get { return Play.Find("failed").activeSelf; } }
}
