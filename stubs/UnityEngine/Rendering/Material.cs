// Stand-in for UnityEngine.Shader and Material (plain): properties stored per id and read back, keywords tracked.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<int, object> globals = new Dictionary<int, object>();
        static readonly HashSet<string> globalKeywords = new HashSet<string>();
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public int renderQueue = 2000;
        /// <summary>
        /// Always true here, whatever the shader; Unity reports whether the shader can run on the
        /// current hardware.
        /// </summary>
        public bool isSupported => true;
        public int maximumLOD { get; set; }

        public static Shader Find(string name)
        {
            if (name == null) return null;
            // Makes a shader for any name, so this never gives null for a name that is not null,
            // unlike Unity, which returns null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out var s) || !s) shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static int PropertyToID(string name)
        {
            lock (ids) { if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1; return id; }
        }
        static T Get<T>(int id, T def) => globals.TryGetValue(id, out var v) && v is T t ? t : def;
        public static void SetGlobalFloat(string name, float v) => globals[PropertyToID(name)] = v;
        public static void SetGlobalFloat(int id, float v) => globals[id] = v;
        public static void SetGlobalInt(string name, int v) => globals[PropertyToID(name)] = (float)v;
        public static void SetGlobalInt(int id, int v) => globals[id] = (float)v;
        public static void SetGlobalColor(string name, Color v) => globals[PropertyToID(name)] = v;
        public static void SetGlobalColor(int id, Color v) => globals[id] = v;
        public static void SetGlobalVector(string name, Vector4 v) => globals[PropertyToID(name)] = v;
        public static void SetGlobalVector(int id, Vector4 v) => globals[id] = v;
        public static void SetGlobalMatrix(string name, Matrix4x4 v) => globals[PropertyToID(name)] = v;
        public static void SetGlobalMatrix(int id, Matrix4x4 v) => globals[id] = v;
        public static void SetGlobalTexture(string name, Texture v) => globals[PropertyToID(name)] = v;
        public static void SetGlobalTexture(int id, Texture v) => globals[id] = v;
        public static float GetGlobalFloat(string name) => Get(PropertyToID(name), 0f);
        public static float GetGlobalFloat(int id) => Get(id, 0f);
        public static Color GetGlobalColor(int id) => Get(id, default(Color));
        public static Vector4 GetGlobalVector(int id) => Get(id, default(Vector4));
        public static Texture GetGlobalTexture(int id) => Get<Texture>(id, null);
        public static void EnableKeyword(string k) => globalKeywords.Add(k);
        public static void DisableKeyword(string k) => globalKeywords.Remove(k);
        public static bool IsKeywordEnabled(string k) => globalKeywords.Contains(k);
    }

    public class Material : Object
    {
        Dictionary<int, object> m_Props;
        HashSet<string> m_Keywords;
        Dictionary<string, string> m_Tags;
        Material self;
        Shader m_Shader;
        int? queue;

        // A copy made by Instantiate (MemberwiseClone) or a blank made without a constructor gets its own tables here.
        void Own()
        {
            if (ReferenceEquals(self, this)) return;
            m_Props = m_Props == null ? new Dictionary<int, object>() : new Dictionary<int, object>(m_Props);
            m_Keywords = m_Keywords == null ? new HashSet<string>() : new HashSet<string>(m_Keywords);
            m_Tags = m_Tags == null ? new Dictionary<string, string>() : new Dictionary<string, string>(m_Tags);
            self = this;
        }
        Dictionary<int, object> props { get { Own(); return m_Props; } }
        HashSet<string> keywords { get { Own(); return m_Keywords; } }
        Dictionary<string, string> tags { get { Own(); return m_Tags; } }

        Material() { }
        public Material(Shader shader) { m_Shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); m_Shader = source.m_Shader; name = source.name; }
        public Material(string contents) { m_Shader = Shader.Find(contents); }

        public Shader shader { get => m_Shader; set => m_Shader = value; }
        public int renderQueue { get => queue ?? (m_Shader != null ? m_Shader.renderQueue : 2000); set => queue = value < 0 ? (int?)null : value; }
        public string[] shaderKeywords { get => keywords.ToArray(); set { keywords.Clear(); if (value != null) keywords.UnionWith(value); } }
        /// <summary>
        /// Fixed at 1 here, while Unity counts the passes of the shader.
        /// </summary>
        public int passCount => 1;
        public bool enableInstancing { get; set; }

        T Get<T>(int id, T def) => props.TryGetValue(id, out var v) && v is T t ? t : def;
        static int Id(string n) => Shader.PropertyToID(n);
        static readonly int MainTex = Id("_MainTex"), ColorId = Id("_Color");

        public Color color { get => GetColor(ColorId); set => SetColor(ColorId, value); }
        public Texture mainTexture { get => GetTexture(MainTex); set => SetTexture(MainTex, value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        /// <summary>
        /// True only after a value was set on this material, while Unity asks whether the shader
        /// declares the property.
        /// </summary>
        public bool HasProperty(string n) => props.ContainsKey(Id(n));
        public bool HasProperty(int id) => props.ContainsKey(id);
        public void SetFloat(string n, float v) => props[Id(n)] = v;
        public void SetFloat(int id, float v) => props[id] = v;
        public float GetFloat(string n) => GetFloat(Id(n));
        public float GetFloat(int id) => Get(id, 0f);
        public void SetInt(string n, int v) => props[Id(n)] = (float)v;
        public void SetInt(int id, int v) => props[id] = (float)v;
        public int GetInt(string n) => (int)GetFloat(n);
        public int GetInt(int id) => (int)GetFloat(id);
        public void SetColor(string n, Color v) => props[Id(n)] = v;
        public void SetColor(int id, Color v) => props[id] = v;
        public Color GetColor(string n) => GetColor(Id(n));
        public Color GetColor(int id) => props.TryGetValue(id, out var v) ? v is Color c ? c : v is Vector4 w ? (Color)w : default : (id == ColorId ? Color.white : default);
        public void SetVector(string n, Vector4 v) => props[Id(n)] = v;
        public void SetVector(int id, Vector4 v) => props[id] = v;
        public Vector4 GetVector(string n) => GetVector(Id(n));
        public Vector4 GetVector(int id) => props.TryGetValue(id, out var v) ? v is Vector4 w ? w : v is Color c ? (Vector4)c : default : default;
        public void SetMatrix(string n, Matrix4x4 v) => props[Id(n)] = v;
        public void SetMatrix(int id, Matrix4x4 v) => props[id] = v;
        public Matrix4x4 GetMatrix(string n) => Get(Id(n), Matrix4x4.identity);
        public void SetFloatArray(string n, float[] v) => props[Id(n)] = v;
        public void SetFloatArray(int id, float[] v) => props[id] = v;
        public void SetVectorArray(string n, Vector4[] v) => props[Id(n)] = v;
        public void SetVectorArray(int id, Vector4[] v) => props[id] = v;
        public void SetTexture(string n, Texture v) => props[Id(n)] = v;
        public void SetTexture(int id, Texture v) => props[id] = v;
        public Texture GetTexture(string n) => GetTexture(Id(n));
        public Texture GetTexture(int id) => Get<Texture>(id, null);
        public void SetTextureOffset(string n, Vector2 v) => props[Id(n + "_ST_Offset")] = v;
        public void SetTextureOffset(int id, Vector2 v) => props[-id * 2] = v;
        public Vector2 GetTextureOffset(string n) => Get(Id(n + "_ST_Offset"), Vector2.zero);
        public void SetTextureScale(string n, Vector2 v) => props[Id(n + "_ST_Scale")] = v;
        public void SetTextureScale(int id, Vector2 v) => props[-id * 2 - 1] = v;
        public Vector2 GetTextureScale(string n) => Get(Id(n + "_ST_Scale"), Vector2.one);

        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);
        public void SetOverrideTag(string tag, string val) => tags[tag] = val;
        /// <summary>
        /// Only reads tags set with SetOverrideTag and ignores searchFallbacks; Unity also reads
        /// the shader's own tags.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks, string defaultValue = "") => tags.TryGetValue(tag, out var v) ? v : defaultValue;
        /// <summary>
        /// Does nothing and returns nothing here; Unity activates the pass for rendering and
        /// returns whether it can be used.
        /// </summary>
        public void SetPass(int pass) { }
        public void CopyPropertiesFromMaterial(Material m)
        {
            props.Clear(); keywords.Clear();
            foreach (var kv in m.props) props[kv.Key] = kv.Value;
            keywords.UnionWith(m.keywords);
            queue = m.queue;
        }
    }
}
