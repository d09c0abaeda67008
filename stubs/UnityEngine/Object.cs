// Stand-in for the Unity engine, written for this project (it is not Unity's code): the object
// model that the game's scripts use - Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. It draws nothing; PlayerLoop.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        internal virtual bool Dead => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Dead;

        // A destroyed object compares equal to null and tests false, as in the engine.
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>A deep copy named "NAME(Clone)" at the original's world position, woken if active.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Copy();
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.Wake();
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => PlayerLoop.destroying.Add(obj);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            PlayerLoop.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.roots.Add(transform);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Activating wakes every behaviour of the subtree that became active (Awake once, then OnEnable).</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            // Going inactive sends nothing here, whereas Unity calls OnDisable on the behaviours
            // of the subtree that stops being active.
            if (!was && activeInHierarchy) Wake();
        }

        internal void Wake()
        {
            if (PlayerLoop.loading) return;
            foreach (Behaviour b in PlayerLoop.Active(transform).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
                if (b.gameObject.activeInHierarchy) b.Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is Behaviour b && !PlayerLoop.loading && activeInHierarchy) b.Wake();
            return c;
        }

        /// <summary>The first active object of that name, in hierarchy order.</summary>
        public static GameObject Find(string name) => PlayerLoop.Active().FirstOrDefault(g => g.name == name);

        internal GameObject Copy()
        {
            var copy = new GameObject(name) { active = active };
            Transform from = transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            foreach (Component c in components.Skip(1)) copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in from.children) child.gameObject.Copy().transform.SetParent(to);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Dead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field in this stub, so setting it sends neither OnEnable nor OnDisable,
        /// which Unity's enabled property does.
        /// </summary>
        public bool enabled = true;
        bool awoken;
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            var c = (Behaviour)base.CopyTo(owner);
            c.awoken = c.started = false;
            return c;
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled) Send("OnEnable");
        }

        internal virtual object Send(string message, params object[] args) => null;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls the script's own method of that name, public or not, if it has one.</summary>
        internal override object Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// This returns nothing here, while Unity returns a Coroutine handle; as in Unity, the
        /// routine runs its first step at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) PlayerLoop.coroutines.Add((this, routine));
        }

        public void Invoke(string methodName, float time) =>
            PlayerLoop.invokes.Add((this, methodName, PlayerLoop.time + time));

        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => i.owner == this);
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Only translation is inherited from the parents.</summary>
        public Vector3 position
        {
            // Unity also applies the parents' rotation and scale to a child's world position; this
            // stub only adds the offsets.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                SetParent(value);
                position = world;
            }
        }

        internal void SetParent(Transform value)
        {
            (parentTransform == null ? PlayerLoop.roots : parentTransform.children).Remove(this);
            parentTransform = value;
            (value == null ? PlayerLoop.roots : value.children).Add(this);
        }

        /// <summary>A direct child of that name, active or not.</summary>
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

        /// <summary>
        /// Unity's Transform.Find also takes a slash-separated path of names; here the name is
        /// matched against direct children only.
        /// </summary>
        public Transform Find(string name) => FindChild(name);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
