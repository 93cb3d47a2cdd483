// Stand-in for UnityEngine.GameObject, Component and Behaviour (plain): hierarchy, components, active state,
// tags and layers, Find; activation runs Awake/OnEnable/OnDisable as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal int ownScene;
        Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Scenes.ActiveHandle) { GameObject.Activate(this); }
        public GameObject(string name, params Type[] components) : this(name, Scenes.ActiveHandle)
        {
            foreach (var t in components) AddComponentNoActivate(t);
            GameObject.Activate(this);
        }
        internal GameObject(string name, int sceneHandle)
        {
            this.name = name;
            ownScene = sceneHandle;
            tr = new Transform();
            Attach(tr);
            All.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted, where Unity throws for a tag that is not defined; CompareTag
        /// likewise just compares strings.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted, where Unity allows only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public bool CompareTag(string t) => tag == t;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => !destroyed && activeSelfField && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);
        public Scene scene => new Scene(sceneHandle);
        internal int sceneHandle => tr.root.gameObject.ownScene;
        internal bool IsLive => sceneHandle != 0 && activeInHierarchy;
        internal static IEnumerable<GameObject> Live => All.Where(g => !g.destroyed && g.sceneHandle != 0);

        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            activeSelfField = value;
            Activate(this);
        }

        internal void SetScene(int handle)
        {
            ownScene = handle;
            Activate(this);
        }

        // Brings lifecycle state of the subtree in line with activity: Awake, OnEnable, OnDisable, stop coroutines.
        internal static void Activate(GameObject go)
        {
            if (go.destroyed) return;
            bool live = go.IsLive;
            foreach (var c in go.components.ToArray())
            {
                if (go.destroyed) return;
                if (c is Behaviour b && !c.destroyed) b.Sync(live);
            }
            var t = go.tr;
            for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i).gameObject);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal RectTransform UseRectTransform()
        {
            if (tr is RectTransform rt) return rt;
            rt = new RectTransform();
            rt.gameObject = this;
            tr.MoveTo(rt);
            components[components.IndexOf(tr)] = rt;
            tr.destroyed = true;
            tr = rt;
            return rt;
        }

        internal Component AddComponentNoActivate(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t))
                return t == typeof(RectTransform) ? UseRectTransform() : tr;
            var c = (Component)CreateInstance(t);
            Attach(c);
            return c;
        }

        public Component AddComponent(Type t)
        {
            var c = AddComponentNoActivate(t);
            if (c is Behaviour b) b.Sync(IsLive);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b) b.Sync(false, true);
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            for (int i = tr.childCount - 1; i >= 0; i--) tr.GetChild(i).gameObject.DestroyTree();
            foreach (var c in components.ToArray()) if (c is Behaviour b) b.Sync(false, true);
            foreach (var c in components) c.destroyed = true;
            tr.SetParentRaw(null);
            destroyed = true;
            All.Remove(this);
        }

        // ---- components ----
        static bool Match(Component c, Type t) => !c.destroyed && t.IsInstanceOfType(c);
        public Component GetComponent(Type type) => components.FirstOrDefault(c => Match(c, type));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type));
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public Component[] GetComponents(Type type) => components.Where(c => Match(c, type)).ToArray();
        public T[] GetComponents<T>() => components.Where(c => Match(c, typeof(T))).Cast<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        void Collect(Type type, bool includeInactive, List<Component> into, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components)
                if (Match(c, type)) { into.Add(c); if (firstOnly) return; }
            for (int i = 0; i < tr.childCount; i++)
            {
                tr.GetChild(i).gameObject.Collect(type, includeInactive, into, firstOnly);
                if (firstOnly && into.Count > 0) return;
            }
        }
        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>(); Collect(type, includeInactive, l, true); return l.FirstOrDefault();
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>(); Collect(type, includeInactive, l, false); return l.ToArray();
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            for (var t = tr; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    var c = t.gameObject.GetComponent(type);
                    if (c != null) return c;
                }
            return null;
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            for (var t = tr; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) l.AddRange(t.gameObject.GetComponents<T>());
            return l.ToArray();
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split('/', 2);
                foreach (var g in Live.Where(g => g.tr.parent == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    if (parts.Length == 1) return g;
                    var t = g.tr.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        // A primitive carries a MeshFilter, a MeshRenderer and a collider, as far as the stand-ins define them.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            var collider = type == PrimitiveType.Sphere ? "SphereCollider" : type == PrimitiveType.Cube ? "BoxCollider"
                : type == PrimitiveType.Capsule ? "CapsuleCollider" : "MeshCollider";
            foreach (var n in new[] { "MeshFilter", "MeshRenderer", collider })
            {
                var t = Views.FindType(n, typeof(Component));
                if (t != null) go.AddComponent(t);
            }
            return go;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb) Lifecycle.Call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(string type) => go.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);
        public Component[] GetComponents(Type type) => go.GetComponents(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => go.GetComponents(results);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => go.GetComponentInChildren(type, includeInactive);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => go.GetComponentsInChildren(includeInactive, results);
        public void GetComponentsInChildren<T>(List<T> results) => go.GetComponentsInChildren(results);
        public Component GetComponentInParent(Type type) => go.GetComponentInParent(type);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => go.GetComponentInParent<T>(includeInactive);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);
        // A primitive carries a MeshFilter, a MeshRenderer and a collider, as far as the stand-ins define them.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            var collider = type == PrimitiveType.Sphere ? "SphereCollider" : type == PrimitiveType.Cube ? "BoxCollider"
                : type == PrimitiveType.Capsule ? "CapsuleCollider" : "MeshCollider";
            foreach (var n in new[] { "MeshFilter", "MeshRenderer", collider })
            {
                var t = Views.FindType(n, typeof(Component));
                if (t != null) go.AddComponent(t);
            }
            return go;
        }

        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        internal bool awoken, started, onEnabled;

        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; if (go != null && !destroyed) Sync(go.IsLive); }
        }
        public bool isActiveAndEnabled => enabledField && go != null && go.activeInHierarchy;

        // Runs the lifecycle callbacks that the object's liveness and enabled flag call for.
        internal void Sync(bool live, bool destroying = false)
        {
            var mb = this as MonoBehaviour;
            if (live && !awoken && !destroying)
            {
                awoken = true;
                if (mb != null) Lifecycle.Call(mb, "Awake");
                if (destroyed || go == null || go.destroyed) return;
                live = go.IsLive;
            }
            bool want = live && enabledField && !destroying;
            if (want && !onEnabled)
            {
                onEnabled = true;
                if (mb != null) Lifecycle.Call(mb, "OnEnable");
            }
            else if (!want && onEnabled)
            {
                onEnabled = false;
                if (mb != null) Lifecycle.Call(mb, "OnDisable");
            }
            if (mb != null && (!live || destroying)) mb.StopAllCoroutines();
            if (destroying && mb != null)
            {
                mb.CancelInvoke();
                if (awoken) Lifecycle.Call(mb, "OnDestroy");
            }
        }
    }
}
