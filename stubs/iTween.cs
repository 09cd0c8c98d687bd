// Stand-in for the iTween plug-in: a component that moves, turns or scales its object over time with
// the keys the game uses. Every ease type runs linearly, as nothing is drawn.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear, easeOutQuad, easeOutBounce, easeOutElastic }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float time, delay, elapsed;
    bool local, paused, begun, back;

    // Keys are kept in lower case, so "easeType" and "easetype" are one key.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) h[((string)args[i]).ToLower()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    // A new tween replaces the object's tween of the same kind.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.kind == kind) Destroy(old);
        }
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.delay = Number("delay", args, 0);
    }

    public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) Destroy(t); }
    public static void Pause(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.paused = true; }
    public static void Resume(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.paused = false; }

    static float Number(string key, Hashtable args, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    Vector3 Value
    {
        get
        {
            if (kind == "scale") return transform.localScale;
            if (kind == "move") return local ? transform.localPosition : transform.position;
            return local ? transform.localEulerAngles : transform.eulerAngles;
        }
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "move" && local) transform.localPosition = value;
            else if (kind == "move") transform.position = value;
            else if (local) transform.localEulerAngles = value;
            else transform.eulerAngles = value;
        }
    }

    void Begin()
    {
        begun = true;
        local = args.ContainsKey("islocal") && (bool)args["islocal"];
        from = Value;
        to = args.ContainsKey("position") ? (Vector3)args["position"] : from;
        to.x = Number("x", args, to.x);
        to.y = Number("y", args, to.y);
        to.z = Number("z", args, to.z);
        if (kind == "rotate")
        {
            // Turns the short way round, as iTween does.
            to = from + new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z));
        }
        time = args.ContainsKey("time") ? Number("time", args, 1) : args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number("speed", args, 1) : 1;
    }

    static float Turn(float a, float b)
    {
        return ((b - a) % 360 + 540) % 360 - 180;
    }

    void Update()
    {
        if (paused) return;
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!begun) Begin();
        elapsed += Time.deltaTime;
        float p = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
        Value = Vector3.Lerp(from, to, back ? 1 - p : p);
        if (p < 1) return;
        object loop = args["looptype"];
        if (loop != null && (LoopType)loop != LoopType.none)
        {
            elapsed = 0;
            back = (LoopType)loop == LoopType.pingPong && !back;
            return;
        }
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            // Sends only the method name, unlike iTween, which also passes the "oncompleteparams"
            // value to the method when that key is given; this stub ignores that key.
            target.SendMessage((string)args["oncomplete"]);
        }
    }
}
