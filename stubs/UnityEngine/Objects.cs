// Stand-in for the Unity engine (UnityEngine): the objects, components and frame loop that the game's
// scripts call, and the host's calls in Engine. Nothing is drawn and physics is not simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object counts as null.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        // Takes effect at the end of the frame.
        public static void Destroy(Object o) { Engine.doomed.Add(o); }

        /// <summary>
        /// Marks any object, root or child, without the warning Unity gives for a child; as in
        /// Unity, only a root survives a load, because Engine.Frame kills kept children along with
        /// their unkept root.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component)o).gameObject).keep = true; }

        /// <summary>
        /// Casts to GameObject, so instantiating a component throws, while Unity accepts any
        /// Object.
        /// </summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject src = (GameObject)original;
            return Copy(src, parent, src.name + "(Clone)");
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = (GameObject)original;
            GameObject go = Copy(src, null, src.name + "(Clone)");
            go.transform.position = position;
            go.transform.rotation = rotation;
            return go;
        }

        static GameObject Copy(GameObject src, Transform parent, string name)
        {
            GameObject go = new GameObject(name) { tag = src.tag };
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            go.active = src.active;
            // Components are shallow member copies: fields that refer to objects inside the copied
            // hierarchy still point at the originals, whereas Unity points them at the copies.
            foreach (Component c in src.components.Skip(1).ToList())
            {
                Component copy = c.Copy();
                copy.gameObject = go;
                go.Add(copy);
            }
            foreach (Transform child in src.transform)
            {
                Copy(child.gameObject, go.transform, child.name);
            }
            return go;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only stops coroutines or runs a pending Awake; Unity would also call OnEnable and
        /// OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            foreach (MonoBehaviour b in Tree().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (!value) b.StopAllCoroutines();
                else if (!b.awoken && b.gameObject.activeInHierarchy) b.RunAwake();
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));
        }

        // Unity builds a component without running a constructor that takes arguments.
        public T AddComponent<T>() where T : Component
        {
            Type t = typeof(T);
            T c = (T)(t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t));
            c.gameObject = this;
            Add(c);
            return c;
        }

        internal void Add(Component c)
        {
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            b.InitState();
            Engine.behaviours.Add(b);
            if (activeInHierarchy) b.RunAwake();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        // Calls the named method, of any visibility, on each MonoBehaviour of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool found = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                found |= b.Call(methodName, value);
            }
            if (!found) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool disabled;
        /// <summary>
        /// Only flips a flag: OnEnable and OnDisable are never called here, unlike Unity.
        /// </summary>
        public bool enabled { get { return !disabled; } set { disabled = !value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine { public IEnumerator it; public int frame; }

        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal bool awoken, started;
        List<KeyValuePair<string, float>> invokes;
        List<Routine> routines;

        internal void InitState()
        {
            awoken = started = false;
            invokes = new List<KeyValuePair<string, float>>();
            routines = new List<Routine>();
        }

        internal void RunAwake() { awoken = true; Call("Awake"); }

        MethodInfo Method(string name)
        {
            Tuple<Type, string> key = Tuple.Create(GetType(), name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = m = m != null && m.DeclaringType.Namespace == "UnityEngine" ? null : m;
            }
            return m;
        }

        // Calls a message method by name; an exception is printed, as Unity logs it, and the frame goes on.
        internal bool Call(string name, object arg = null)
        {
            MethodInfo m = Method(name);
            if (m == null) return false;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null)); }

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine; WaitForSeconds and WWW are the only
        /// yields that hold a routine back, and any other value resumes it on the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { it = routine, frame = Engine.frame };
            routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines() { routines.Clear(); }

        void Step(Routine r)
        {
            bool more = false;
            try { more = r.it.MoveNext(); }
            catch (Exception e) { Debug.Log(e); }
            if (!more) routines.Remove(r);
        }

        internal void Tick()
        {
            foreach (KeyValuePair<string, float> i in invokes.Where(i => i.Value <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!destroyed) Call(i.Key);
            }
            foreach (Routine r in routines.ToList())
            {
                if (destroyed || !routines.Contains(r) || r.frame == Engine.frame) continue;
                object y = r.it.Current;
                WaitForSeconds w = y as WaitForSeconds;
                WWW www = y as WWW;
                if ((w == null || w.until <= Time.time) && (www == null || www.Wait())) Step(r);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parent == null ? v : parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // Direct children only, active or not.
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    /// <summary>What the host calls: scene builders, frames, and a reset between runs.</summary>
    public static class Engine
    {
        public static readonly List<Action> Scenes = new List<Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int frame;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        static List<MonoBehaviour> Live()
        {
            return behaviours.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy).ToList();
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started)) b.Call("Update");
            foreach (MonoBehaviour b in behaviours.ToList()) b.Tick();
            foreach (MonoBehaviour b in Live().Where(b => b.started)) b.Call("LateUpdate");
            Input.lastFrameKeys = new HashSet<KeyCode>(Input.HeldKeys);
            foreach (Object o in doomed.ToList()) Kill(o);
            doomed.Clear();
            AsyncOperation load = Application.loading;
            // Load progress climbs a fixed 0.25 per frame, and the level loads once it reaches 1,
            // whereas Unity's progress follows the real loading.
            if (load != null && (load.progress = Math.Min(1f, load.progress + 0.25f)) >= 1f) Application.LoadLevel(load.level);
            if (Application.pending >= 0)
            {
                int level = Application.pending;
                Application.pending = -1;
                Application.loading = null;
                foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Kill(o);
                Application.loadedLevel = level;
                Scenes[level]();
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame(1f / 60);
        }

        static void Kill(Object o)
        {
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in go.Tree().ToList())
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (Component k in g.components)
                    {
                        k.destroyed = true;
                        behaviours.Remove(k as MonoBehaviour);
                    }
                }
            }
            else if (c != null)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
            }
        }

        public static void Reset()
        {
            objects.ToList().ForEach(Kill);
            doomed.Clear();
            PlayerPrefs.DeleteAll();
            Input.HeldKeys.Clear();
            Input.lastFrameKeys.Clear();
            Input.Axes.Clear();
            Input.mousePosition = Vector3.zero;
            Time.timeScale = 1;
            Time.time = 0;
            AudioListener.pause = false;
            Application.loadedLevel = 0;
            Application.pending = -1;
            Application.loading = null;
            Application.OpenedURL = null;
            Application.QuitCalled = false;
        }
    }
}
