// Stand-in for the Unity engine's player loop, coroutines, Time, Application and Debug. The start
// program and the tests step it frame by frame with Engine.Step(); one frame is 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(float at, bool realtime, Action act)> delays = new List<(float, bool, Action)>();
        static readonly HashSet<Object> destroyQueue = new HashSet<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        public const float FrameTime = 1f / 60f;
        static float fixedTime;

        /// <summary>Clears every object, routine and timer, and resets time: a fresh engine.</summary>
        public static void Reset()
        {
            foreach (var g in Objects.ToArray())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            Objects.Clear(); routines.Clear(); delays.Clear(); destroyQueue.Clear();
            Time.Reset();
            fixedTime = 0;
            SceneManager.Reset();
        }

        /// <summary>Runs n frames: Start, FixedUpdate, Update, coroutines, LateUpdate, then destruction.</summary>
        public static void Step(int n = 1)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        static void Frame()
        {
            Time.Advance();
            InputSystem.InputState.BeginFrame();
            foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
            // Fixed steps run on scaled time, as many as fit: none while timeScale is 0.
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
                foreach (var b in Live()) Call(b, "FixedUpdate");
            foreach (var b in Live()) Call(b, "Update");
            foreach (var d in delays.Where(d => (d.realtime ? Time.realtimeSinceStartup : Time.time) >= d.at).ToList())
            {
                delays.Remove(d);
                d.act();
            }
            // A routine that yielded during this frame waits for the next one, as in the engine.
            foreach (var r in routines.ToList()) if (!r.done && r.frame < Time.frameCount && r.Ready()) r.Advance();
            routines.RemoveAll(r => r.done);
            foreach (var b in Live()) Call(b, "LateUpdate");
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            SceneManager.Tick();
        }

        static List<Behaviour> Live() => Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray())
            .OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken && !b.destroyed).Cast<Behaviour>().ToList();

        internal static void Register(GameObject go)
        {
            Objects.Add(go);
            foreach (var c in go.transform.children) Register(c.gameObject);
        }

        internal static void Unregister(GameObject go)
        {
            Objects.Remove(go);
            foreach (var c in go.transform.children) Unregister(c.gameObject);
        }

        internal static void QueueDestroy(Object o) => destroyQueue.Add(o);
        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) go.Deactivate();
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) { Call(c, "OnDestroy"); c.destroyed = true; }
                go.transform.parent?.children.Remove(go.transform);
                Objects.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c)
            {
                // Destroying a Transform does nothing here; Unity refuses too, but logs an error.
                if (c is Transform) return;
                if (c.gameObject.activeInHierarchy) c.OnDeactivated();
                Call(c, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        /// <summary>Destroys every object not marked DontDestroyOnLoad (a scene change).</summary>
        internal static void UnloadScene()
        {
            foreach (var g in Objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
        }

        internal static void Delay(float seconds, Action act) => delays.Add((Time.time + seconds, false, act));

        internal static void Call(Component c, string method)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = c.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(c, null) is IEnumerator e && c is MonoBehaviour mb && method == "Start") StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static void Send(GameObject go, string method, object value)
        {
            foreach (var c in go.components.ToArray())
            {
                var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            var r = new Routine { owner = owner, handle = new Coroutine() };
            r.stack.Push(e);
            r.handle.routine = r;
            routines.Add(r);
            r.Advance();
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (var r in routines.Where(r => r.owner == (object)owner && (which == null || which == r.handle || r.stack.Contains(which))).ToList())
                r.done = true;
        }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public Coroutine handle;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waiting;
            public float until;
            public bool done;
            public int frame;

            public bool Ready()
            {
                if (owner is null || owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return false; }
                switch (waiting)
                {
                    case WaitForSeconds _: return Time.time >= until;
                    case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= until;
                    case CustomYieldInstruction c: return !c.keepWaiting;
                    case Coroutine c: return c.routine == null || c.routine.done;
                    case AsyncOperation a: return a.isDone;
                    // WaitForFixedUpdate and WaitForEndOfFrame land here and resume after Update
                    // like a null yield, unlike Unity, which resumes them after the fixed step or
                    // at the end of the frame.
                    default: return true;
                }
            }

            public void Advance()
            {
                waiting = null;
                frame = Time.frameCount;
                while (stack.Count > 0 && !done)
                {
                    var top = stack.Peek();
                    bool more;
                    try { more = top.MoveNext(); }
                    catch (Exception ex) { done = true; Debug.LogException(ex); return; }
                    if (done) return;
                    if (!more) { stack.Pop(); continue; }
                    var y = top.Current;
                    if (y is IEnumerator inner) { stack.Push(inner); continue; }
                    waiting = y;
                    if (y is WaitForSeconds w) until = Time.time + w.seconds;
                    else if (y is WaitForSecondsRealtime wr) until = Time.realtimeSinceStartup + wr.seconds;
                    else if (y is CustomYieldInstruction c && !c.keepWaiting) continue;
                    return;
                }
                done = true;
            }
        }
    }

    public partial class YieldInstruction { }
    public sealed partial class Coroutine : YieldInstruction { internal Engine.Routine routine; }
    public sealed partial class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed partial class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
        // Counted by the routine against unscaled time.
        public override bool keepWaiting => false;
    }
    public sealed partial class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed partial class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public static partial class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Counts 1/60 s per frame rather than the wall clock, unlike Unity.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        /// <summary>
        /// Inside FixedUpdate this still gives the frame step, and time gives the frame's time,
        /// unlike Unity, which gives fixedDeltaTime and fixedTime there.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static int frameCount { get; private set; }
        internal static void Advance() { frameCount++; time += deltaTime; unscaledTime += Engine.FrameTime; }
        internal static void Reset() { timeScale = 1f; fixedDeltaTime = 0.02f; time = unscaledTime = 0f; frameCount = 0; }
    }

    public static partial class Application
    {
        public static int targetFrameRate = -1;
        public static bool isQuitting { get; private set; }
        /// <summary>Folder for save files: UNITY_PERSISTENT_DATA_PATH if set, else a folder under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "game-save");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static event Action quitting;
        /// <summary>
        /// Only sets the flag and raises the event; the program keeps running, unlike a Unity
        /// player, which closes.
        /// </summary>
        public static void Quit() { isQuitting = true; quitting?.Invoke(); }
    }

    public static partial class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>Exceptions that the frame loop caught, as the engine logs them; the tests read it.</summary>
        public static readonly System.Collections.Generic.List<Exception> Exceptions = new System.Collections.Generic.List<Exception>();
        public static void LogException(Exception e) { Exceptions.Add(e); Console.WriteLine("Exception: " + e); }
    }
}
