// Stand-in for the game engine: the player loop that the host (the example) drives frame by frame.
// Not part of the engine's script surface: the host builds scenes, runs frames and hands in touches and the back key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30;

        /// <summary>The builder of scene n by its build index; null when no such scene is built.</summary>
        public static Func<int, Action> Scenes = n => null;
        public static TextWriter Out = Console.Out;
        public static readonly List<string> Lines = new List<string>();
        public static event Action OnReset;

        public static int scene { get; private set; } = -1;
        public static bool quit { get; internal set; }
        public static double time => frame * (double)FrameTime;
        static long frame;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool mouseDown, mouseUp, escapeUp;
        internal static Vector3 mousePosition;
        internal static int? pendingLevel;
        static bool loading;
        static List<string> labels = new List<string>(), lastLabels = new List<string>();
        static string lastLog;
        static long lastLogFrame;

        internal record Timer(double due, MonoBehaviour target, string method);

        public static IReadOnlyList<GameObject> Objects => objects;
        public static IReadOnlyList<string> Labels => lastLabels;

        /// <summary>Clears the run: objects, timers, output and the stand-ins' own state.</summary>
        public static void Reset()
        {
            objects.Clear(); timers.Clear(); coroutines.Clear(); Lines.Clear();
            labels.Clear(); lastLabels.Clear();
            frame = 0; scene = -1; quit = false; pendingLevel = null; lastLog = null;
            mouseDown = mouseUp = escapeUp = false;
            OnReset?.Invoke();
        }

        public static void Print(string line)
        {
            Lines.Add(line);
            Out.WriteLine(line);
        }

        internal static void Log(string message)
        {
            bool repeat = message == lastLog && frame == lastLogFrame + 1;
            (lastLog, lastLogFrame) = (message, frame);
            if (repeat) return;
            Print("log: " + message);
        }

        public static void LoadScene(int n)
        {
            var build = Scenes(n);
            if (build == null) { Print("scene " + n + " is not built"); return; }
            foreach (var g in objects.Where(o => o.activeInHierarchy).ToList()) Disable(g);
            objects.Clear(); timers.Clear(); coroutines.Clear(); lastLabels.Clear();
            loading = true;
            try { build(); } finally { loading = false; }
            scene = n;
            Print("scene " + n + " loaded");
            Activated(objects.Where(o => o.activeInHierarchy).ToList());
            foreach (var b in Behaviours().Where(Live).ToList()) Call(b, "OnApplicationFocus", true, true);
        }

        /// <summary>Runs one frame: Start, Update, Invoke timers, coroutines, animators, OnGUI, end of frame.</summary>
        public static void Step()
        {
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
                if (Live(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (Live(b)) Call(b, "Update");
            Timer next;
            while ((next = timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                timers.Remove(next);
                Call(next.target, next.method);
            }
            RunCoroutines(false);
            foreach (var a in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animator>()).ToList())
                if (a.enabled) a.Advance(FrameTime);
            labels = new List<string>();
            foreach (var b in Behaviours().ToList())
                if (Live(b)) Call(b, "OnGUI");
            foreach (var l in labels.Except(lastLabels)) Print("label: " + l.Replace("\n", "\\n"));
            lastLabels = labels;
            RunCoroutines(true);
            mouseDown = mouseUp = escapeUp = false;
            frame++;
            if (pendingLevel is int level) { pendingLevel = null; LoadScene(level); }
        }

        /// <summary>Runs frames until the given time has passed, the frame at its end included.</summary>
        public static void Wait(float seconds)
        {
            for (double end = time + seconds + 1e-6; time <= end && !quit;) Step();
        }

        /// <summary>A tap: a frame with the touch going down over the object, then a frame with it going up.</summary>
        public static void Click(GameObject target)
        {
            Touch(target, true);
            if (!quit) Touch(target, false);
        }

        /// <summary>One frame with a touch going down (or up) over the object. A UI button takes the touch
        /// itself and calls its onClick on release.</summary>
        public static void Touch(GameObject target, bool down)
        {
            var button = target.GetComponent<UI.Button>();
            mousePosition = button != null ? new Vector3(-1, -1, 0) : Camera.main.WorldToScreenPoint(target.transform.position);
            (mouseDown, mouseUp) = (down, !down);
            if (!down && button != null && button.enabled && target.activeInHierarchy) button.onClick.Invoke();
            Step();
        }

        /// <summary>The back key: one frame in which it is released.</summary>
        public static void Back()
        {
            escapeUp = true;
            Step();
        }

        internal static void Label(string text) => labels.Add(text);

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
                if (!c.done && c.Ready(endOfFrame)) Guard(c.Step);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Activated(List<GameObject> list)
        {
            if (loading) return;
            foreach (var g in list)
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                    if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
                }
        }

        internal static void Deactivated(List<GameObject> list)
        {
            if (loading) return;
            foreach (var g in list) Disable(g);
        }

        static void Disable(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                coroutines.RemoveAll(c => c.owner == b);
                if (b.enabled && b.awoken) Call(b, "OnDisable");
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a script's method by name; one with no parameter is called even when a value is passed.</summary>
        internal static bool Call(MonoBehaviour target, string name, bool hasValue = false, object value = null)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            var args = m.GetParameters().Length == 0 ? null : new[] { hasValue ? value : null };
            Guard(() => m.Invoke(target, args));
            return true;
        }

        /// <summary>As in the engine, an exception in a script is printed and the frame goes on.</summary>
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Print("exception: " + inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n')[0].Trim());
            }
        }
    }
}
