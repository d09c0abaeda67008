// Stand-in for the Unity engine, written for this project (it is not Unity's code): the player
// loop that loads a scene and runs its frames, and the input that a frame reads.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    /// <summary>Holds the mouse and key events of the current frame only.</summary>
    public static class Input
    {
        internal static bool down, up, escape;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    /// <summary>
    /// One frame is one fixed step of 0.02 game seconds: Start where due, FixedUpdate, trigger
    /// checks, mouse events, Update, coroutines and due Invokes, then the pending Destroys.
    /// </summary>
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Object> destroying = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static bool loading;
        internal static double time;
        static GameObject pressed;

        /// <summary>Drops the scene that was loaded and starts building a new one, waking nothing until Load.</summary>
        public static void Reset()
        {
            foreach (Transform root in roots.ToList()) Remove(root.gameObject);
            coroutines.Clear();
            invokes.Clear();
            destroying.Clear();
            touching.Clear();
            time = 0;
            pressed = null;
            Input.down = Input.up = Input.escape = false;
            PlayerPrefs.Reload();
            Application.isQuitting = false;
            loading = true;
        }

        /// <summary>Wakes the built scene: Awake and OnEnable of every active behaviour, in hierarchy order.</summary>
        public static void Load()
        {
            loading = false;
            foreach (Transform root in roots.ToList()) root.gameObject.Wake();
        }

        /// <summary>The active objects below root (all roots when null), depth first.</summary>
        internal static IEnumerable<GameObject> Active(Transform root = null)
        {
            var stack = new Stack<Transform>(((IEnumerable<Transform>)(root == null ? roots : new List<Transform> { root })).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.Dead || !t.gameObject.activeInHierarchy) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.gameObject.activeInHierarchy && !b.Dead) b.Send(message);
        }

        static void SendToObject(GameObject target, string message, object arg = null)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled) b.Send(message, arg);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                if (b.Send("Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            time += FrameTime;
            RunStarts();
            Send("FixedUpdate");
            Triggers();
            if (Input.down && pressed != null) SendToObject(pressed, "OnMouseDown");
            if (Input.up && pressed != null) SendToObject(pressed, "OnMouseUp");
            RunStarts();
            Send("Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else
                {
                    (c.routine.Current as WWW)?.Wait();
                    if (!c.routine.MoveNext()) coroutines.Remove(c);
                }
            }
            foreach (var i in invokes.Where(i => i.due <= time + 1e-6).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.Dead) i.owner.Send(i.method);
            }
            foreach (Object o in destroying.ToList()) Remove(o as GameObject ?? ((Component)o).gameObject);
            destroying.Clear();
            if (Input.up) pressed = null;
            Input.down = Input.up = Input.escape = false;
        }

        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            g.transform.SetParent(null);
            roots.Remove(g.transform);
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.destroyed = true;
        }

        /// <summary>OnTriggerEnter2D to both sides when two enabled colliders on active objects start to overlap.</summary>
        static void Triggers()
        {
            List<Collider2D> colliders = Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (pair.Item1.gameObject == pair.Item2.gameObject || !pair.Item1.Overlaps(pair.Item2)) continue;
                    now.Add(pair);
                    if (!touching.Contains(pair)) entered.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                SendToObject(b.gameObject, "OnTriggerEnter2D", a);
            }
        }

        /// <summary>A mouse press at a screen point on target (or on no object), released a frame later.</summary>
        public static void Click(Vector3 screenPoint, GameObject target)
        {
            pressed = target;
            Input.mousePosition = screenPoint;
            Input.down = true;
            Frame();
            Input.up = true;
            Frame();
        }

        /// <summary>The back key, held for one frame.</summary>
        public static void Escape()
        {
            Input.escape = true;
            Frame();
        }
    }
}
