// The play host: does Unity's part for the game's scripts. It holds the build's scene list, builds
// each scene's objects in code (Scenes), runs frames, and turns typed commands into taps, drags and
// key presses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main()
    {
        // The invariant culture makes float.Parse read "0.5" and makes N print with a point,
        // whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.scenes = Scenes.Order;
        Engine.build = Scenes.Build;
        // Scene 0 of Scenes.Order is loaded, and two frames are run before any commands are read.
        Engine.RequestLoad(0);
        Frames(2);
        string line;
        // Commands are read one per line until end of input or Engine.quit. Blank lines and lines
        // starting with "#" are skipped, and every other line is echoed with "> " in front.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // rest is everything after the first word with its inner spaces kept, so click, type,
            // open and show work with names that contain spaces.
            string rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "click":
                    // The release happens only if the press succeeded.
                    if (Press(rest)) Release();
                    break;
                case "drag":
                    // Drag splits on spaces, so its two names cannot contain spaces. The hold time
                    // is in seconds and defaults to 0.2, which is 12 frames.
                    Drag(words[1], words[2], words.Length > 3 ? float.Parse(words[3]) : 0.2f);
                    break;
                case "escape":
                    Engine.escape = true;
                    Frames(2);
                    break;
                case "type":
                    if (Engine.keyboard == null) Console.WriteLine("no keyboard");
                    else Engine.keyboard.text = rest;
                    Frames(1);
                    break;
                case "wait":
                    // Seconds become frames at 60 per second. For example, "wait 1.5" runs 90
                    // frames.
                    Frames((int)Math.Round(float.Parse(rest) * 60));
                    break;
                case "open":
                    Application.LoadLevel(rest);
                    Frames(2);
                    break;
                case "show":
                    // With nothing after "show", every root object is printed. Otherwise only
                    // objects equal to GameObject.Find(rest) are printed. ToArray takes a copy
                    // before printing begins.
                    foreach (GameObject go in Engine.objects.Where(o => rest.Length == 0 ? o.transform.parent == null : o == GameObject.Find(rest)).ToArray())
                        Show(go, 0);
                    break;
                case "prefs":
                    foreach (var p in PlayerPrefs.Values.OrderBy(p => p.Key, StringComparer.Ordinal))
                        Console.WriteLine(p.Key + "=" + p.Value);
                    break;
                default:
                    Console.WriteLine("error unknown command " + words[0]);
                    break;
            }
        }
    }

    /// <summary>
    /// Stops early once Engine.quit is set.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    // Presses the active object NAME where it is on screen and runs the frame of the press.
    static bool Press(string name)
    {
        GameObject go = GameObject.Find(name);
        // A press fails if the object is not found, is outside the main camera's view, or has no
        // enabled collider or Button.
        if (go == null || !Camera.main.Sees(go.transform.position) || !Pressable(go))
        {
            Console.WriteLine("not clickable: " + name);
            return false;
        }
        // The mouse is moved onto the object before Engine.Press, so the press frame sees it at
        // that spot.
        Engine.mouse = Screen(go);
        Engine.Press(go);
        Frames(1);
        return true;
    }

    static bool Pressable(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        BoxCollider2D box2D = go.GetComponent<BoxCollider2D>();
        UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
        // Any one of an enabled BoxCollider, BoxCollider2D or UI Button is enough.
        return (box != null && box.enabled) || (box2D != null && box2D.enabled) || (button != null && button.enabled);
    }

    static void Release()
    {
        Engine.Release();
        Frames(2);
    }

    static void Drag(string name, string targetName, float hold)
    {
        // If the press fails, the method returns before the final Release.
        if (!Press(name)) return;
        // If GameObject.Find finds nothing, the first object in Engine.objects with that name is
        // used.
        GameObject target = GameObject.Find(targetName) ?? Engine.objects.FirstOrDefault(o => o.name == targetName);
        if (target != null)
        {
            Vector3 from = Engine.mouse, to = Screen(target);
            // The mouse moves in 30 equal steps, one frame each. Because i / 30 reaches 1 on the
            // last step, the mouse ends exactly on the target.
            for (int i = 1; i <= 30; i++)
            {
                Engine.mouse = Vector3.Lerp(from, to, i / 30f);
                Frames(1);
            }
            Frames((int)Math.Round(hold * 60));
        }
        else Console.WriteLine("error no object " + targetName);
        Release();
    }

    /// <summary>
    /// Drops the depth from the screen point so the mouse stays on the z = 0 plane.
    /// </summary>
    static Vector3 Screen(GameObject go)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(go.transform.position);
        return new Vector3(s.x, s.y, 0f);
    }

    static void Show(GameObject go, int depth)
    {
        // Skips objects that are inactive in the hierarchy, together with everything below them.
        if (!go.activeInHierarchy) return;
        Vector3 p = go.transform.position;
        // Each level is indented by two spaces, and the world position is printed through N.
        string line = new string(' ', depth * 2) + go.name + " (" + N(p.x) + ", " + N(p.y) + ")";
        tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        BoxCollider box = go.GetComponent<BoxCollider>();
        BoxCollider2D box2D = go.GetComponent<BoxCollider2D>();
        if (text != null) line += " text \"" + text.text + "\"";
        if (sprite != null && sprite.spriteName != "") line += " sprite " + sprite.spriteName;
        if (sprite != null && !sprite.color.Equals(Color.white))
            line += " color (" + N(sprite.color.r) + ", " + N(sprite.color.g) + ", " + N(sprite.color.b) + ", " + N(sprite.color.a) + ")";
        // Notes an object whose BoxCollider or BoxCollider2D is turned off.
        if ((box != null && !box.enabled) || (box2D != null && !box2D.enabled)) line += " collider off";
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }

    /// <summary>
    /// Rounds to 2 decimals. Adding 0.0 turns a negative zero into 0, so -0.004 prints "0" instead
    /// of "-0". 2.5 prints "2.5" and 3.0 prints "3".
    /// </summary>
    static string N(float f) { return (Math.Round(f, 2) + 0.0).ToString("0.##"); }
}
