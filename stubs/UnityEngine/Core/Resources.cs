// Stand-in for UnityEngine.Resources, AsyncOperation, ScriptableObject and TextAsset (plain): nothing is on
// disk, so Resources.Load gives placeholders (prefabs built by Views, blank art named as looked up).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal float progressValue;
        bool done;
        Action<AsyncOperation> onDone;
        public bool isDone => done;
        public float progress => done ? 1f : progressValue;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed
        {
            add { if (done) value(this); else onDone += value; }
            remove { onDone -= value; }
        }
        internal void Finish()
        {
            done = true;
            var d = onDone; onDone = null;
            d?.Invoke(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object assetValue;
        public Object asset => assetValue;
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly Dictionary<string, Object> added = new Dictionary<string, Object>();

        // Lets the start or tests put a real asset under a path; Load returns it instead of a placeholder.
        public static void Add(string path, Object asset) => added[path] = asset;
        internal static void ClearCache() { cache.Clear(); added.Clear(); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (added.TryGetValue(path, out var a))
                return type.IsInstanceOfType(a) ? a : a is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            var key = (path, prefab ? typeof(GameObject) : type);
            if (!cache.TryGetValue(key, out var asset) || !Object.IsAlive(asset))
                cache[key] = asset = prefab ? Views.Prefab(path) : Views.Blank(path, type);
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
            {
                var c = go.GetComponent(type);
                // A missing component is added to the placeholder prefab, so a non-abstract
                // component type always comes back non-null; Unity returns null when the asset
                // lacks that component.
                if (c == null && !type.IsAbstract) c = go.AddComponent(type);
                return c;
            }
            return asset;
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static Object[] LoadAll(string path, Type type) =>
            added.Where(p => p.Key.StartsWith(path, StringComparison.Ordinal) && type.IsInstanceOfType(p.Value)).Select(p => p.Value).ToArray();
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { assetValue = Load(path, type) };
            // The request is already finished when returned, so a coroutine yielding it does not
            // wait a frame; in Unity it completes later.
            r.Finish();
            return r;
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
        public static void UnloadAsset(Object assetToUnload) { }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var gos = GameObject.All.Where(g => !g.destroyed).ToList();
            return gos.Cast<Object>().Concat(gos.SelectMany(g => g.components)).Concat(cache.Values)
                .Where(o => Object.IsAlive(o) && type.IsInstanceOfType(o)).Distinct().ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(string className) =>
            CreateInstance(AppDomain.CurrentDomain.GetAssemblies().SelectMany(Views.SafeTypes).First(t => t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t)));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Object.CreateInstance(type);
            so.name = "";
            foreach (var m in new[] { "Awake", "OnEnable" }) Views.CallMessage(so, m);
            return so;
        }
    }

    public class TextAsset : Object
    {
        byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
        public long dataSize => data.Length;
        public override string ToString() => text;
    }
}
