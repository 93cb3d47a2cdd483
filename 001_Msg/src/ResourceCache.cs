using System;
using System.Collections.Generic;
using System.IO;
using RSG;
using UnityEngine;

/// <summary>
/// Creates objects from prefabs by name: templates registered in PreloadResource first (the view
/// scenes register theirs through WindowTemplate), then the engine's Resources.Load. The prefab is
/// at hand in both, so Create resolves at once.
/// </summary>
public class ResourceCache : MonoSingleton<ResourceCache>
{
    public class FileInfo
    {
        public string Path;
        public uint Hash;
        public bool UseWww;
        public int Position;
        public int Size;
    }

    /// <summary>
    /// Templates taken out of the view scenes, kept inactive under the ResourceCache.
    /// </summary>
    public static class PreloadResource
    {
        static Dictionary<string, GameObject> templates_ = new Dictionary<string, GameObject>();

        public static void Register(string name, GameObject obj)
        {
            obj.SetActive(false);
            obj.transform.SetParent(Instance.transform, false);
            templates_[name] = obj;
        }

        public static GameObject Find(string name)
        {
            GameObject obj;
            return templates_.TryGetValue(name, out obj) && obj != null ? obj : null;
        }
    }

    /// <summary>
    /// An asset bundle located through LocalPathFromFile. Its bytes are read from the pack file;
    /// Unity bundle contents cannot be decoded here, so LoadAsset finds nothing.
    /// </summary>
    public class AssetBundleResource
    {
        public static Func<string, FileInfo> LocalPathFromFile;
        public static Func<string, string[]> GetAdditionalDependencyFunc;

        public string Name { get; private set; }
        public byte[] Bytes { get; private set; }
        public bool IsLoaded { get { return Bytes != null; } }

        public AssetBundleResource(string name)
        {
            Name = name;
        }

        public void Load()
        {
            if (LocalPathFromFile == null)
            {
                return;
            }
            var info = LocalPathFromFile(Name);
            using (var fs = File.OpenRead(info.Path))
            {
                var buf = new byte[info.Size];
                fs.Position = info.Position;
                var read = 0;
                while (read < buf.Length)
                {
                    var n = fs.Read(buf, read, buf.Length - read);
                    if (n <= 0) throw new EndOfStreamException(info.Path);
                    read += n;
                }
                Bytes = buf;
            }
        }

        public T LoadAsset<T>(string name) where T : UnityEngine.Object
        {
            return null;
        }
    }

    public static bool EnableLoadDirect = true;

    static Dictionary<string, string[]> dependencies_ = new Dictionary<string, string[]>();
    static Dictionary<string, AssetBundleResource> bundles_ = new Dictionary<string, AssetBundleResource>();

    public static void Init()
    {
        bundles_.Clear();
    }

    public static string PlatformDir()
    {
        return "Windows";
    }

    /// <summary>
    /// Reads "bundle dep1 dep2 ..." lines.
    /// </summary>
    public static void SetDependencies(string text)
    {
        dependencies_.Clear();
        foreach (var line in text.Split('\n'))
        {
            var tokens = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0) continue;
            dependencies_[tokens[0]] = tokens.Length > 1 ? tokens[1..] : new string[0];
        }
    }

    /// <summary>
    /// Loads the bundle with its listed and additional dependencies once; later calls give the
    /// same object. A bundle that cannot be found stays unloaded.
    /// </summary>
    public static AssetBundleResource GetBundle(string name)
    {
        AssetBundleResource bundle;
        if (bundles_.TryGetValue(name, out bundle))
        {
            return bundle;
        }
        bundle = new AssetBundleResource(name);
        bundles_[name] = bundle;
        var deps = new List<string>();
        string[] listed;
        if (dependencies_.TryGetValue(name, out listed)) deps.AddRange(listed);
        var additional = AssetBundleResource.GetAdditionalDependencyFunc?.Invoke(name);
        if (additional != null) deps.AddRange(additional);
        try
        {
            foreach (var dep in deps)
            {
                GetBundle(dep);
            }
            bundle.Load();
        }
        catch (FileNotFoundException e)
        {
            Debug.LogWarning(e.Message);
        }
        return bundle;
    }

    public static IPromise<T> Create<T>(string name)
    {
        try
        {
            var obj = CreateUnder(name, null);
            if (typeof(T) == typeof(GameObject))
            {
                return Promise<T>.Resolved((T)(object)obj);
            }
            return Promise<T>.Resolved((T)(object)obj.GetComponent(typeof(T)));
        }
        catch (Exception e)
        {
            return Promise<T>.Rejected(e);
        }
    }

    public static IPromise<T> CreateAsComponent<T>(string name) where T : Component
    {
        return Create<T>(name);
    }

    /// <summary>
    /// An active copy of the prefab placed under parent (the scene root for null).
    /// </summary>
    internal static GameObject CreateUnder(string name, Transform parent)
    {
        var template = PreloadResource.Find(name);
        if (template == null)
        {
            template = Resources.Load<GameObject>(name);
        }
        if (template == null)
        {
            throw new Exception("resource not found: " + name);
        }
        var obj = parent == null ? Instantiate(template) : Instantiate(template, parent, false);
        obj.SetActive(true);
        return obj;
    }
}
