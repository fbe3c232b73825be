// Stand-in for the game engine: objects, components, the hierarchy and script messages.
// Only what the game's scripts call, plus what the host (the example) needs to build scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public virtual string name { get => ownName; set => ownName = value; }
        public override string ToString() => name + " (" + GetType().Name + ")";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (parent != null) transform.SetParent(parent);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            if (was) Engine.Deactivated(Subtree().Where(g => g.activeInHierarchy).ToList());
            active = value;
            if (!was && activeInHierarchy) Engine.Activated(Subtree().Where(g => g.activeInHierarchy).ToList());
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var child in transform.children)
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        public void SendMessage(string methodName) => Send(methodName, false, null);
        public void SendMessage(string methodName, object value) => Send(methodName, true, value);

        void Send(string methodName, bool hasValue, object value)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(b, methodName, hasValue, value);
            if (!received) Engine.Print("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        /// <summary>The first active object with that name; "A/B" names a child B of A.</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var g in Engine.objects)
            {
                if (!g.activeInHierarchy || g.name != parts[^1]) continue;
                var t = g.transform;
                int i = parts.Length - 2;
                for (; i >= 0 && t.parent != null && t.parent.name == parts[i]; i--) t = t.parent;
                if (i < 0 && (!path.StartsWith("/") || t.parent == null)) return g;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// World position is only the sum of the parents' local positions; unlike Unity, parent
        /// scale and rotation are ignored, so localScale never changes where a child ends up.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Unlike Unity's SetParent, which by default keeps the world position and adjusts
        /// localPosition, this stub keeps localPosition, so a reparented object shifts by its new
        /// parent's position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour b && gameObject.activeInHierarchy && b.awoken)
                    Engine.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Engine.timers.Add(new Engine.Timer(Engine.time + time, this, methodName));
        public void CancelInvoke() => Engine.timers.RemoveAll(t => t.target == this);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal object waitFor;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready(bool endOfFrame) => waitFor switch
        {
            WaitForEndOfFrame => endOfFrame,
            WaitForSecondsRealtime => !endOfFrame && Engine.time >= resumeAt - 1e-6,
            WaitUntil w => !endOfFrame && w.predicate(),
            _ => !endOfFrame,
        };

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; return; }
            waitFor = routine.Current;
            if (waitFor is WaitForSecondsRealtime w) resumeAt = Engine.time + w.seconds;
        }
    }

    public class WaitForEndOfFrame { }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
