// Stand-in for Unity's built-in components: Animator (the host gives it the clips a controller
// asset would hold), AudioSource and AudioClip (no sound device), MeshRenderer, BoxCollider,
// BoxCollider2D and Collision2D.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        class Clip
        {
            public string name, next;
            public float length;
            public (float time, string method)[] events;
        }

        readonly List<Clip> clips = new List<Clip>();
        string state;
        float time;

        // Host side: one state of the controller, in order; the first is the entry state.
        internal Animator AddClip(string name, float length, string next, params (float, string)[] events)
        {
            clips.Add(new Clip { name = name, length = length, next = next, events = events });
            return this;
        }

        Clip Current { get { return clips.Find(c => c.name == state); } }

        internal void Restart()
        {
            state = clips.Count > 0 ? clips[0].name : state;
            time = 0f;
        }

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            Clip c = Current;
            time = c == null ? 0f : normalizedTime * c.length;
        }

        /// <summary>
        /// This stub ignores the layer argument, and the info it returns knows only the state name,
        /// whereas Unity reports the state on the layer asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }

        internal void Step(float dt)
        {
            Clip c = Current;
            if (c == null || time > c.length) return;
            float from = time;
            time += dt;
            bool ended = time >= c.length;
            foreach ((float at, string method) in c.events)
                if (at >= from && (at < time || ended)) gameObject.SendMessage(method);
            if (!ended || state != c.name) return;
            if (c.next != null) Play(c.next);
            else time = c.length + 1f;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        /// <summary>
        /// This stub plays nothing, whereas Unity's AudioSource.Play starts the assigned clip.
        /// </summary>
        public void Play() { }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Size takes scale here but not rotation, so a turned box gives smaller bounds than
        /// Unity's, which enclose the rotated collider.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, size);
                return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
            }
        }
    }

    public class BoxCollider2D : Component
    {
        public bool enabled = true;
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        // 2D boxes ignore depth.
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, size);
                return new Bounds(transform.TransformPoint(offset), new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), float.MaxValue));
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        internal Collision2D(GameObject other) { gameObject = other; }
    }
}
