// Stand-in for the Unity engine's services (UnityEngine): saved preferences in memory, input set by
// the host, time, logging to standard output, scene loading, web requests and the small components
// whose state the scripts set. Sound is not played and physics is not simulated.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> All = new SortedDictionary<string, int>();
        public static int GetInt(string key) { int v; return All.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { All[key] = value; }
        public static void DeleteAll() { All.Clear(); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> lastFrameKeys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return HeldKeys.Contains(key) && !lastFrameKeys.Contains(key); }
        public static float GetAxis(string axisName) { float v; return Axes.TryGetValue(axisName, out v) ? v : 0; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class AsyncOperation
    {
        internal readonly int level;
        public float progress;
        internal AsyncOperation(int level) { this.level = level; }
    }

    public static class Application
    {
        internal static int pending = -1;
        internal static AsyncOperation loading;
        public static int loadedLevel { get; internal set; }
        public static string OpenedURL;
        public static bool QuitCalled;

        // The switch happens at the end of the frame, with the builder the host registered.
        public static void LoadLevel(int index) { pending = index; }

        public static AsyncOperation LoadLevelAsync(int index) { return loading = new AsyncOperation(index); }

        /// <summary>
        /// Only records the URL and prints it, unlike Unity, whose OpenURL opens the URL in the
        /// device's browser or matching app.
        /// </summary>
        public static void OpenURL(string url) { OpenedURL = url; Console.WriteLine("OpenURL " + url); }

        /// <summary>
        /// Only sets QuitCalled and prints, unlike Unity, whose Quit closes the running player.
        /// </summary>
        public static void Quit() { QuitCalled = true; Console.WriteLine("Quit"); }
    }

    // A real HTTP GET; HTTP_PROXY, read at each request, can point it at this machine.
    public class WWW
    {
        readonly Task<byte[]> request;

        public WWW(string url)
        {
            HttpClientHandler handler = new HttpClientHandler();
            string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
            if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
            request = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) }.GetByteArrayAsync(url);
        }

        public bool isDone { get { return request.IsCompleted; } }
        public int bytesDownloaded { get { return request.Status == TaskStatus.RanToCompletion ? request.Result.Length : 0; } }

        internal bool Wait()
        {
            try { request.Wait(); } catch (AggregateException) { }
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public float time;
        public void Play() { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Material : Object { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
