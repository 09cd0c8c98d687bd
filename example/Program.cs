// The host's part: registers the scenes, loads scene 0, runs frames and turns typed lines into what
// Unity would deliver: taps on buttons, the back key, and what physics reports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Invariant culture, so the decimal point is '.' on any locale; text that is not a number
    /// throws, and Main prints the message.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Searches inactive objects too and takes the first of several equal names; Active below,
    /// through GameObject.Find, sees only objects active in the hierarchy.
    /// </summary>
    static GameObject Any(string name)
    {
        GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (go == null) throw new ArgumentException("no object: " + name);
        return go;
    }

    static GameObject Active(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) throw new ArgumentException("no active object: " + name);
        return go;
    }

    static string Show(GameObject go)
    {
        Transform t = go.transform;
        string line = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", angles " + t.eulerAngles + ", scale " + t.localScale;
        tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        tk2dClippedSprite clip = go.GetComponent<tk2dClippedSprite>();
        if (text != null) line += ", text \"" + text.text + "\"";
        if (sprite != null) line += ", sprite " + sprite.spriteId + ", alpha " + sprite.color.a;
        if (clip != null) line += ", clip width " + clip.ClipRect.width.ToString("0.##", CultureInfo.InvariantCulture);
        return line;
    }

    public static void Command(string line)
    {
        // Cuts at the first '#', even inside quotes, then splits on spaces, with a quoted run
        // counting as one word: send "camera position 1" Awake1 gives send, camera position 1,
        // Awake1.
        List<string> w = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)")
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        if (w.Count == 0) return;
        switch (w[0])
        {
            // Engine.Run counts whole 1/60 s frames, so wait 0.5 runs 30.
            case "wait": Engine.Run(Number(w[1])); break;
            case "send":
                if (w.Count > 3) Active(w[1]).SendMessage(w[2], int.Parse(w[3]));
                else Active(w[1]).SendMessage(w[2]);
                break;
            case "key":
                // The name must match a KeyCode member exactly, as in Escape; the key stays held
                // for the seconds given, or one frame, so that Update sees it down, and is then
                // released.
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
                Input.HeldKeys.Add(key);
                Engine.Run(w.Count > 2 ? Number(w[2]) : 1f / 60);
                Input.HeldKeys.Remove(key);
                break;
            // Delivers what physics would report: the first object gets the message carrying the
            // second object's collider, and it gets nothing while inactive, since SendMessage
            // returns early.
            case "enter": Any(w[1]).SendMessage("OnTriggerEnter", Any(w[2]).GetComponent<Collider>()); break;
            case "leave": Any(w[1]).SendMessage("OnTriggerExit", Any(w[2]).GetComponent<Collider>()); break;
            case "hit": Any(w[1]).SendMessage("OnCollisionEnter", new Collision(Any(w[2]))); break;
            case "place":
                Any(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                if (w.Count > 5) Any(w[1]).transform.eulerAngles = new Vector3(0, Number(w[5]), 0);
                break;
            case "speed": Any(w[1]).GetComponent<BikeControl>().speed = Number(w[2]); break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                // The deltas need both numbers, so mouse 10 20 5 leaves both at 0.
                Input.Axes["Mouse X"] = w.Count > 4 ? Number(w[3]) : 0;
                Input.Axes["Mouse Y"] = w.Count > 4 ? Number(w[4]) : 0;
                break;
            case "show": Console.WriteLine(Show(Any(w[1]))); break;
            case "prefs":
                foreach (KeyValuePair<string, int> p in PlayerPrefs.All) Console.WriteLine(p.Key + " = " + p.Value);
                break;
            default: throw new ArgumentException("unknown command: " + w[0]);
        }
    }

    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        // Runs one frame with no time passing; Engine.Frame builds a requested level only at the
        // end of a frame.
        Engine.Frame(0);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // Any failure is printed and reading goes on, including a missing word that
                // indexes past the list.
                Console.WriteLine(e.Message);
            }
        }
    }
}
