// Stand-in for the iTween tweening library, written from its calls in the game's scripts: each
// tween is a component on its object that runs in Update (linear easing), keeps the axes it is
// not given, replaces an earlier tween of the same kind, loops with pingPong until replaced, and
// at its end sends "oncomplete" to "oncompletetarget" (default: its own object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { pingPong }

    string kind, method;
    Hashtable args;
    Vector3 from, to;
    float time, elapsed;
    bool loop, paused, ready;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "Move", "To", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, "Move", "To", Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "Move", "By", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "Scale", "To", args); }
    public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "Scale", "By", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "Rotate", "To", args); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, "Rotate", "To", Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time)); }

    public static void Pause(GameObject target, string type) { SetPaused(target, type, true); }
    public static void Resume(GameObject target, string type) { SetPaused(target, type, false); }

    static void SetPaused(GameObject target, string type, bool paused)
    {
        foreach (iTween t in target.GetComponents<iTween>())
            if ((t.kind + t.method).StartsWith(type, StringComparison.OrdinalIgnoreCase)) t.paused = paused;
    }

    static void Launch(GameObject target, string kind, string method, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind)
            {
                old.enabled = false;
                Destroy(old);
            }
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.method = method;
        t.args = args;
        // Only time, looptype, oncomplete, oncompletetarget and the x, y and z keys are read. Keys
        // such as delay or easetype are ignored here, while iTween honours them.
        t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        t.loop = args["looptype"] is LoopType;
    }

    Vector3 Value
    {
        get
        {
            if (kind == "Move") return transform.position;
            if (kind == "Scale") return transform.localScale;
            return transform.rotation.eulerAngles;
        }
        set
        {
            if (kind == "Move") transform.position = value;
            else if (kind == "Scale") transform.localScale = value;
            else transform.rotation = Quaternion.Euler(value);
        }
    }

    float Target(string axis, float current)
    {
        if (!args.ContainsKey(axis)) return current;
        float v = Convert.ToSingle(args[axis]);
        if (method == "By") return kind == "Scale" ? current * v : current + v;
        return kind == "Rotate" ? current + Mathf.DeltaAngle(current, v) : v;
    }

    void Update()
    {
        if (!ready)
        {
            ready = true;
            from = Value;
            to = new Vector3(Target("x", from.x), Target("y", from.y), Target("z", from.z));
        }
        if (paused) return;
        elapsed += Time.deltaTime;
        if (loop)
        {
            float phase = time <= 0f ? 1f : elapsed / time % 2f;
            Value = Vector3.Lerp(from, to, phase <= 1f ? phase : 2f - phase);
            return;
        }
        if (elapsed < time)
        {
            Value = Vector3.Lerp(from, to, elapsed / time);
            return;
        }
        Value = to;
        Destroy(this);
        enabled = false;
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage((string)args["oncomplete"]);
        }
    }
}
