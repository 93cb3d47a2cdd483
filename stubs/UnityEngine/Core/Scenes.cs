// Stand-in for UnityEngine.SceneManagement (plain): scenes are named sets of root objects; no scene files
// exist, so a loaded scene holds only what code (e.g. a sceneLoaded handler) puts into it.
// Loads and unloads take effect at the start of the next frame, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Scenes
    {
        internal class Rec { public string name; public int buildIndex; public bool loaded; }
        internal static readonly Dictionary<int, Rec> recs = new Dictionary<int, Rec>();
        static readonly Dictionary<string, int> buildIndices = new Dictionary<string, int>();
        static readonly List<Func<bool>> pending = new List<Func<bool>>();
        static int next, ddol;
        internal static int ActiveHandle;
        public const string BootSceneName = "Boot";

        static Scenes() => Reset();

        internal static int DontDestroyHandle
        {
            get
            {
                if (ddol == 0) { ddol = ++next; recs[ddol] = new Rec { name = "DontDestroyOnLoad", buildIndex = -1, loaded = true }; }
                return ddol;
            }
        }
        internal static IEnumerable<int> Loaded => recs.Where(r => r.Value.loaded && r.Key != ddol).Select(r => r.Key);

        internal static void Reset()
        {
            recs.Clear(); buildIndices.Clear(); pending.Clear();
            next = 0; ddol = 0;
            ActiveHandle = Create(BootSceneName);
        }

        static int Create(string name)
        {
            // Build indices are handed out in the order names are first loaded, starting at 0 for
            // Boot, not taken from a build list as in Unity.
            if (!buildIndices.TryGetValue(name, out int bi)) buildIndices[name] = bi = buildIndices.Count;
            recs[++next] = new Rec { name = name, buildIndex = bi, loaded = true };
            return next;
        }

        internal static IEnumerable<GameObject> Roots(int handle) =>
            GameObject.Live.Where(g => g.transform.parent == null && g.ownScene == handle).ToList();

        internal static void RunPending()
        {
            foreach (var p in pending.ToList())
                if (p()) pending.Remove(p);
        }

        internal static AsyncOperation Queue(Func<bool> work)
        {
            var op = new AsyncOperation();
            pending.Add(() =>
            {
                if (!op.allowSceneActivation) { op.progressValue = 0.9f; return false; }
                work();
                op.Finish();
                return true;
            });
            return op;
        }

        internal static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var h in Loaded.ToList()) Unload(h);
            int handle = Create(name);
            // A Single load switches the active scene without raising activeSceneChanged, which
            // Unity raises in this case.
            if (mode == LoadSceneMode.Single) { ActiveHandle = handle; Time.levelStart = Time.timeAsDouble; }
            SceneManager.OnLoaded(new Scene(handle), mode);
        }

        internal static void Unload(int handle)
        {
            if (!recs.TryGetValue(handle, out var r) || !r.loaded) return;
            foreach (var g in Roots(handle)) Object.DestroyNow(g);
            r.loaded = false;
            if (ActiveHandle == handle) ActiveHandle = Loaded.FirstOrDefault();
            SceneManager.OnUnloaded(new Scene(handle));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public enum LocalPhysicsMode { None = 0, Physics2D = 1, Physics3D = 2 }

    public struct LoadSceneParameters
    {
        public LoadSceneMode loadSceneMode;
        public LocalPhysicsMode localPhysicsMode;
        public LoadSceneParameters(LoadSceneMode mode) { loadSceneMode = mode; localPhysicsMode = LocalPhysicsMode.None; }
    }

    public struct Scene
    {
        readonly int handle;
        internal Scene(int handle) { this.handle = handle; }
        Scenes.Rec Rec => Scenes.recs.TryGetValue(handle, out var r) ? r : null;
        public string name => Rec?.name;
        /// <summary>
        /// The path is built from the name under a fixed folder; no scene file stands behind it.
        /// </summary>
        public string path => Rec == null ? "" : "Assets/Scenes/" + Rec.name + ".unity";
        public int buildIndex => Rec?.buildIndex ?? -1;
        public bool isLoaded => Rec?.loaded ?? false;
        public bool IsValid() => isLoaded;
        public int rootCount => Scenes.Roots(handle).Count();
        public GameObject[] GetRootGameObjects() => Scenes.Roots(handle).ToArray();
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(Scenes.Roots(handle)); }
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static void OnLoaded(Scene s, LoadSceneMode m) => sceneLoaded?.Invoke(s, m);
        internal static void OnUnloaded(Scene s) => sceneUnloaded?.Invoke(s);

        public static int sceneCount => Scenes.Loaded.Count();
        public static Scene GetActiveScene() => new Scene(Scenes.ActiveHandle);
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var old = GetActiveScene();
            Scenes.ActiveHandle = scene.GetHashCode();
            if (old != scene) activeSceneChanged?.Invoke(old, scene);
            return true;
        }
        public static Scene GetSceneAt(int index) => new Scene(Scenes.Loaded.ElementAt(index));
        public static Scene GetSceneByName(string name) => new Scene(Scenes.Loaded.LastOrDefault(h => Scenes.recs[h].name == name));

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneParameters parameters) => LoadSceneAsync(sceneName, parameters.loadSceneMode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) =>
            Scenes.Queue(() => { Scenes.Load(sceneName, mode); return true; });

        public static void MoveGameObjectToScene(GameObject go, Scene scene) { if (go.transform.parent == null) go.SetScene(scene.GetHashCode()); }
        /// <summary>
        /// Unloading the last loaded scene is not refused here; the active handle then becomes 0
        /// and GetActiveScene gives an invalid scene, while Unity refuses to unload the last scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene) => Scenes.Queue(() => { Scenes.Unload(scene.GetHashCode()); return true; });
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
    }
}
