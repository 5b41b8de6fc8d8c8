// Stand-in for Unity's player loop: scene loading, lifecycle messages, the frame's order (loads,
// Starts, input, Updates, Invokes and coroutines, animators, 2D overlaps, OnGUI, destroys),
// SendMessage and the mouse messages. The play host drives it through the internal members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static List<Component> deferred;

        internal static string[] scenes;
        internal static Action<string> build;
        internal static int loadedLevel = -1;
        static int pendingLevel = -1;
        internal static double now;
        internal static bool quit;

        internal static Vector3 mouse;
        internal static bool held, escape;
        internal static GameObject pressed;
        static bool pressing, releasing;
        internal static TouchScreenKeyboard keyboard;

        internal static void Print(string line) { Console.WriteLine(line); }

        /// <summary>
        /// This overload does no range check: an index outside scenes throws from the next Frame's
        /// load, where Unity only logs an error.
        /// </summary>
        internal static void RequestLoad(int level) { pendingLevel = level; }

        internal static void RequestLoad(string scene)
        {
            int level = Array.IndexOf(scenes, scene);
            if (level < 0) Print("error Scene '" + scene + "' couldn't be loaded");
            else pendingLevel = level;
        }

        internal static void Press(GameObject go)
        {
            pressed = go;
            pressing = true;
        }

        internal static void Release() { releasing = true; }

        internal static void Frame()
        {
            if (pendingLevel >= 0) Load();
            foreach (Behaviour b in behaviours.ToArray())
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            MouseInput();
            foreach (Behaviour b in behaviours.ToArray())
                if (Live(b) && b.started) Call(b, "Update", null);
            now += Time.deltaTime;
            Invocation next;
            while ((next = invokes.Find(i => i.due <= now)) != null)
            {
                foreach (Invocation i in invokes)
                    if (i.due < next.due) next = i;
                invokes.Remove(next);
                Call(next.owner, next.method, null);
            }
            foreach (Coroutine c in routines.ToArray())
                if (c.wake <= now && routines.Contains(c)) Step(c);
            foreach (Behaviour b in behaviours.ToArray())
                if (b is Animator a && Live(a)) a.Step(Time.deltaTime);
            Overlaps();
            // This stub runs OnGUI once a frame, whereas Unity calls it at least twice a frame,
            // for layout and for repaint, and again for each input event.
            foreach (Behaviour b in behaviours.ToArray())
                if (Live(b) && b.started) Call(b, "OnGUI", null);
            foreach (Object o in doomed.ToArray()) DestroyNow(o);
            doomed.Clear();
            escape = false;
        }

        static void Load()
        {
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            loadedLevel = level;
            Print("scene " + scenes[level]);
            deferred = new List<Component>();
            try
            {
                build(scenes[level]);
            }
            catch (Exception e)
            {
                Error(e);
            }
            List<Component> built = deferred;
            deferred = null;
            foreach (Component c in built)
                if (c is Behaviour b && !b.destroyed) Wake(b);
        }

        static bool Live(Behaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Added(Component c)
        {
            if (!(c is Behaviour b)) return;
            behaviours.Add(b);
            if (deferred != null) deferred.Add(b);
            else Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (b.awoken || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake", null);
            if (b.enabled && !b.destroyed) Enable(b);
        }

        static void Enable(Behaviour b)
        {
            if (b is Animator a) a.Restart();
            else Call(b, "OnEnable", null);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (deferred != null || !b.awoken || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Enable(b);
            else Call(b, "OnDisable", null);
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (deferred != null || go.activeInHierarchy == was) return;
            Activate(go, !was);
        }

        static void Activate(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (on)
                {
                    if (!b.awoken) Wake(b);
                    else if (b.enabled) Enable(b);
                }
                else
                {
                    if (b.awoken && b.enabled) Call(b, "OnDisable", null);
                    routines.RemoveAll(r => r.owner == b);
                }
            }
            foreach (Transform child in go.transform.Children())
                if (child.gameObject.activeSelf && !child.gameObject.destroyed) Activate(child.gameObject, on);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = now + time });
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    routines.Remove(c);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(c);
                Error(e);
                return;
            }
            // Only WaitForSeconds delays a routine here: any other yielded value, a nested
            // coroutine or IEnumerator included, resumes it on the next frame, whereas Unity waits
            // for a nested routine to finish.
            c.wake = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
            methods[(type, name)] = found;
            return found;
        }

        // Calls a message by name on one behaviour; false when it has no such method.
        internal static bool Call(Behaviour b, string name, object value)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException);
            }
            catch (Exception e)
            {
                Error(e);
            }
            return true;
        }

        internal static void Error(Exception e) { Print("error " + e.GetType().Name + ": " + e.Message); }

        internal static void Send(GameObject go, string name, object value, bool hasValue)
        {
            bool received = false;
            if (go.activeInHierarchy)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) received |= Call(mb, name, value);
            if (!received) Print("error SendMessage " + name + " has no receiver on " + go.name);
        }

        static void MouseInput()
        {
            GameObject target = pressed;
            if (pressing)
            {
                pressing = false;
                held = true;
                Mouse(target, "OnMouseDown");
            }
            else if (releasing)
            {
                releasing = false;
                held = false;
                pressed = null;
                if (target == null || !target.activeInHierarchy) return;
                Mouse(target, "OnMouseUp");
                if (!Over(target)) return;
                Mouse(target, "OnMouseUpAsButton");
                UI.Button button = target.GetComponent<UI.Button>();
                if (button != null && button.enabled && target.activeInHierarchy)
                {
                    try
                    {
                        button.onClick.Invoke();
                    }
                    catch (Exception e)
                    {
                        Error(e is TargetInvocationException t ? t.InnerException : e);
                    }
                }
            }
            else if (held) Mouse(target, "OnMouseDrag");
        }

        /// <summary>
        /// Mouse messages go to the pressed object with no collider needed and no hit test on press
        /// or drag, whereas Unity sends them only to an object whose collider is under the pointer.
        /// </summary>
        static void Mouse(GameObject go, string message)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) Call(mb, message, null);
        }

        /// <summary>
        /// Unlike in Unity, an object without an enabled box counts as under the pointer, so it
        /// still gets OnMouseUpAsButton and its button click.
        /// </summary>
        static bool Over(GameObject go)
        {
            Vector3 w = Camera.main.ScreenToWorldPoint(mouse);
            BoxCollider box = go.GetComponent<BoxCollider>();
            BoxCollider2D box2D = go.GetComponent<BoxCollider2D>();
            Bounds b;
            if (box != null && box.enabled) b = box.bounds;
            else if (box2D != null && box2D.enabled) b = box2D.bounds;
            else return true;
            return w.x >= b.min.x && w.x <= b.max.x && w.y >= b.min.y && w.y <= b.max.y;
        }

        /// <summary>
        /// Collision is box overlap alone in this stub, with no Rigidbody2D needed as Unity
        /// requires, and only OnCollisionEnter2D is sent, with no Stay, Exit or trigger messages;
        /// these messages also come after Update and the animators, not in a physics step before
        /// Update.
        /// </summary>
        static void Overlaps()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is BoxCollider2D b && b.enabled && !b.destroyed) boxes.Add(b);
            HashSet<(BoxCollider2D, BoxCollider2D)> current = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            List<(BoxCollider2D, BoxCollider2D)> entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].bounds.Intersects(boxes[j].bounds))
                    {
                        current.Add((boxes[i], boxes[j]));
                        if (!touching.Contains((boxes[i], boxes[j]))) entered.Add((boxes[i], boxes[j]));
                    }
            touching = current;
            foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
            {
                Collide(a.gameObject, b);
                Collide(b.gameObject, a);
            }
        }

        static void Collide(GameObject go, BoxCollider2D other)
        {
            Collision2D collision = new Collision2D(other.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, "OnCollisionEnter2D", collision);
        }

        internal static void QueueDestroy(Object o)
        {
            if (!(o is null)) doomed.Add(o);
        }

        /// <summary>
        /// Destroyed objects and components get no OnDisable or OnDestroy here, whereas Unity calls
        /// both.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.Children()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) Forget(c);
                go.destroyed = true;
                objects.Remove(go);
                if (go.transform.parent != null) go.transform.parent = null;
            }
            else if (o is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                Forget(c);
            }
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (!(c is Behaviour b)) return;
            behaviours.Remove(b);
            routines.RemoveAll(r => r.owner == b);
            invokes.RemoveAll(i => i.owner == b);
        }
    }
}
