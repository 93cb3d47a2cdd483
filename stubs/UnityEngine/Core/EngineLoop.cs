// Stand-in for Unity's player loop and UnityEngine.Time (plain): each Step is one frame of a fixed 1/60 s,
// in Unity's order (Start, FixedUpdate, Update, Invokes, coroutines, LateUpdate, end of frame, destroys).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static int FrameCount;
        public static string ViewsDir
        {
            get => viewsDir ??= FindViews();
            set => viewsDir = value;
        }
        public static readonly List<Exception> Errors = new List<Exception>();
        public static event Action BeforeFrame;

        static string viewsDir;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

        static string FindViews()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "views"))) return Path.Combine(d.FullName, "views");
            return Path.Combine(Directory.GetCurrentDirectory(), "views");
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> pick) =>
            GameObject.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.onEnabled && !b.destroyed && pick(b)).ToList();

        static void Each(string message, bool needStarted = true)
        {
            foreach (var b in Behaviours(b => !needStarted || b.started))
                if (!b.destroyed && b.onEnabled && Lifecycle.Has(b, message)) Lifecycle.Call(b, message);
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var pending = Behaviours(b => !b.started);
                if (pending.Count == 0) return;
                foreach (var b in pending)
                    if (!b.started && b.onEnabled && !b.destroyed) { b.started = true; Lifecycle.Call(b, "Start"); }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.endOfFrame != endOfFrame || co.ready == null) continue;
                bool ok;
                try { ok = co.ready(); } catch (Exception e) { Report(e); co.Stop(); continue; }
                if (ok) co.Advance();
            }
            coroutines.RemoveAll(c => c.done);
        }

        public static void Step()
        {
            FrameCount++;
            Time.Advance();
            BeforeFrame?.Invoke();
            Scenes.RunPending();
            RunStarts();
            // FixedUpdate runs exactly once per Step and fixedDeltaTime is never read, whereas
            // Unity runs it as many times as fixed steps fit the elapsed time, possibly zero or
            // several.
            Each("FixedUpdate");
            Each("Update");
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || Time.time < inv.due) continue;
                if (!Object.IsAlive(inv.owner)) { invokes.Remove(inv); continue; }
                if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                Lifecycle.Call(inv.owner, inv.method);
            }
            RunCoroutines(false);
            Each("LateUpdate");
            RunCoroutines(true);
            foreach (var d in destroys.ToList())
                if (Time.time >= d.due) { destroys.Remove(d); Object.DestroyNow(d.obj); }
        }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

        public static bool RunUntil(Func<bool> cond, int maxFrames = 6000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Step();
            }
            return cond();
        }

        internal static void QueueDestroy(Object obj, float due) => destroys.Add((obj, due));

        // Sends OnApplicationQuit to every live behaviour.
        public static void Quit() => Each("OnApplicationQuit", false);

        // Destroys everything and starts time and UnityEngine.Random afresh, so each test runs the same.
        public static void Reset()
        {
            foreach (var g in GameObject.All.Where(g => g.transform.parent == null).ToList()) Object.DestroyNow(g);
            GameObject.All.Clear();
            coroutines.Clear(); invokes.Clear(); destroys.Clear(); Errors.Clear();
            FrameCount = 0;
            Time.ResetClock();
            Scenes.Reset();
            Resources.ClearCache();
            Random.InitState(0);
        }
    }

    public static class Time
    {
        const float Frame = 1f / 60f;
        static double t, ut;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Frame * timeScale;
        public static float unscaledDeltaTime => Frame;
        /// <summary>
        /// No smoothing here: smoothDeltaTime is always deltaTime, and fixedTime always equals
        /// time.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = Frame;
        public static float fixedUnscaledDeltaTime => Frame;
        /// <summary>
        /// maximumDeltaTime and captureFramerate are only stored; this clock never reads them.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static int captureFramerate { get; set; }
        public static float time => (float)t;
        public static float fixedTime => (float)t;
        public static float unscaledTime => (float)ut;
        /// <summary>
        /// realtimeSinceStartup grows by one frame per Step, not with wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)ut;
        public static double timeAsDouble => t;
        public static float timeSinceLevelLoad => (float)(t - levelStart);
        public static int frameCount => EngineLoop.FrameCount;
        internal static double levelStart;

        internal static void Advance() { t += Frame * timeScale; ut += Frame; }
        internal static void ResetClock() { t = ut = levelStart = 0; timeScale = 1f; }
    }
}
