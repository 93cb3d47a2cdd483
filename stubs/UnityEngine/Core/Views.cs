// Stand-in loader for prefab content (plain): builds placeholder prefabs and applies views/<Name>.json.
// A view file is one node; a node has any of these keys:
//   "active": false                       the object's own active flag (default true)
//   "tag": "Road", "layer": 5
//   "components": { "TypeName": { "field": value, ... }, ... }
//        project or engine type (short or full name); an existing component of that type is reused,
//        else it is added. Keys are fields (any visibility) or settable properties.
//   "children": { "ChildName": node, ... }   in order; an existing child of that name is reused
// Values: numbers, strings, bools; enums by name ("A, B" for flags) or number; JSON arrays for arrays and
// List<>; JSON objects (or arrays in field order, e.g. [1,2,3] for a Vector3) for structs and [Serializable]
// classes. Fields of GameObject/Component types take a path from the prefab root: "" is the root,
// "Slots/Slot0" a child (its GameObject, or its component of the field's type), "Slots/Slot0:BattleCharacterSlot"
// names the component. A pool template is such a reference to a child (make the child "active": false).
// Other asset types (Sprite, Material, ...) take a name and get a blank asset of that name.
// Example views/BattleModal.json:
//   { "components": { "BattleModal": { "MaxCount": 3, "Mode": "Hard", "Template": "Pool/Item",
//                                      "Slots": ["Slots/Slot0:BattleCharacterSlot", "Slots/Slot1"] } },
//     "children": { "Slots": { "children": { "Slot0": { "components": { "BattleCharacterSlot": {} } },
//                                             "Slot1": { "components": { "BattleCharacterSlot": {} } } } },
//                   "Pool": { "children": { "Item": { "active": false, "components": { "PoolItem": {} } } } } } }
// After a view is applied, serialized GameObject/Component fields of project components still null get blank
// children named after the field (arrays/lists: elements "Field0", "Field1", ... for null slots; null -> empty).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Views
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>();
        static int made;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static string LastName(string path) => path.Substring(path.LastIndexOf('/') + 1);

        // A placeholder prefab (an asset: not in any scene, no lifecycle until instantiated).
        public static GameObject Prefab(string path)
        {
            var name = LastName(path);
            var go = NewChild(name, null);
            var t = FindType(name, typeof(MonoBehaviour));
            if (t != null && !t.IsAbstract) go.AddComponentNoActivate(t);
            Apply(go, name);
            FillPlaceholders(go);
            return go;
        }

        // A blank asset of an art or data type (Sprite, Material, ScriptableObject, ...) named as looked up.
        public static Object Blank(string path, Type type)
        {
            var t = Concrete(type);
            if (t == null) return null;
            var name = LastName(path);
            var o = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : (Object)Object.CreateInstance(t);
            o.name = name;
            var file = Path.Combine(EngineLoop.ViewsDir, name + ".json");
            if (File.Exists(file) && JsonDocument.Parse(File.ReadAllText(file)).RootElement.TryGetProperty("fields", out var f))
                foreach (var p in f.EnumerateObject()) SetMember(o, p.Name, p.Value, null);
            return o;
        }

        public static bool Apply(GameObject root, string viewName)
        {
            var file = Path.Combine(EngineLoop.ViewsDir, viewName + ".json");
            if (!File.Exists(file)) return false;
            ApplyJson(root, File.ReadAllText(file));
            return true;
        }

        public static void ApplyJson(GameObject root, string json)
        {
            using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            var sets = new List<(Component, JsonElement)>();
            Build(root, doc.RootElement, sets);
            foreach (var (c, values) in sets)
                foreach (var p in values.EnumerateObject()) SetMember(c, p.Name, p.Value, root);
            GameObject.Activate(root);
        }

        static GameObject NewChild(string name, GameObject parent)
        {
            var go = new GameObject(name, 0);
            go.UseRectTransform();
            if (parent != null) go.transform.SetParentRaw(parent.transform);
            return go;
        }

        static void Build(GameObject go, JsonElement node, List<(Component, JsonElement)> sets)
        {
            foreach (var p in node.EnumerateObject())
                switch (p.Name)
                {
                    case "active": go.activeSelfField = p.Value.GetBoolean(); break;
                    case "tag": go.tag = p.Value.GetString(); break;
                    case "layer": go.layer = p.Value.GetInt32(); break;
                    case "children":
                        foreach (var c in p.Value.EnumerateObject())
                            Build(go.transform.Find(c.Name)?.gameObject ?? NewChild(c.Name, go), c.Value, sets);
                        break;
                    case "components":
                        foreach (var c in p.Value.EnumerateObject())
                        {
                            var t = FindType(c.Name, typeof(Component)) ?? throw new ArgumentException("views: no component type " + c.Name);
                            sets.Add((go.GetComponent(t) ?? go.AddComponentNoActivate(t), c.Value));
                        }
                        break;
                    default: throw new ArgumentException("views: unknown key " + p.Name);
                }
        }

        static void SetMember(object target, string member, JsonElement v, GameObject root)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, All | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, Convert(v, f.FieldType, root)); return; }
                var pr = t.GetProperty(member, All | BindingFlags.DeclaredOnly);
                if (pr != null && pr.CanWrite) { pr.SetValue(target, Convert(v, pr.PropertyType, root)); return; }
            }
            throw new ArgumentException("views: " + target.GetType().Name + " has no member " + member);
        }

        static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (typeof(Object).IsAssignableFrom(t))
            {
                var s = v.GetString();
                if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t == typeof(Object)) return Resolve(root, s, t);
                return Resources.Load(s, t);
            }
            if (t.IsInterface && root != null && v.ValueKind == JsonValueKind.String) return Resolve(root, v.GetString(), t);
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.GetBoolean();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(v.GetRawText(), t, CultureInfo.InvariantCulture);
            if (t.IsArray)
            {
                var items = v.EnumerateArray().ToList();
                var a = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(Convert(items[i], t.GetElementType(), root), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var e in v.EnumerateArray()) l.Add(Convert(e, t.GetGenericArguments()[0], root));
                return l;
            }
            var o = t.IsValueType ? Activator.CreateInstance(t) : Object.CreateInstance(t);
            if (v.ValueKind == JsonValueKind.Array)
            {
                var fs = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
                int i = 0;
                foreach (var e in v.EnumerateArray()) { fs[i].SetValue(o, Convert(e, fs[i].FieldType, root)); i++; }
            }
            else foreach (var p in v.EnumerateObject()) SetMember(o, p.Name, p.Value, root);
            return o;
        }

        static object Resolve(GameObject root, string path, Type t)
        {
            string comp = null;
            int colon = path.LastIndexOf(':');
            if (colon >= 0) { comp = path.Substring(colon + 1); path = path.Substring(0, colon); }
            var go = path == "" || path == "." ? root : root.transform.Find(path)?.gameObject;
            if (go == null) throw new ArgumentException("views: no object at " + path + " in " + root.name);
            if (comp != null) return go.GetComponent(FindType(comp, typeof(Component)) ?? throw new ArgumentException("views: no type " + comp));
            if (t == typeof(GameObject) || t == typeof(Object)) return go;
            return go.GetComponent(t);
        }

        // ---- placeholders for serialized reference fields ----
        public static void FillPlaceholders(GameObject root)
        {
            var all = new List<GameObject>();
            void Walk(Transform tr) { all.Add(tr.gameObject); foreach (Transform c in tr) Walk(c); }
            Walk(root.transform);
            made = 0;
            foreach (var go in all) FillComponents(go, 0, new HashSet<Type>());
            GameObject.Activate(root);
        }

        static bool IsRef(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

        static void FillComponents(GameObject go, int depth, HashSet<Type> chain)
        {
            foreach (var c in go.components.ToList())
            {
                if (Object.IsEngineType(c.GetType())) continue;
                foreach (var f in Object.SerializedFields(c.GetType()))
                {
                    if (Object.IsEngineType(f.DeclaringType)) continue;
                    var ft = f.FieldType;
                    var val = f.GetValue(c);
                    if (IsRef(ft)) { if (val == null) f.SetValue(c, MakePlaceholder(go, f.Name, ft, depth, chain)); }
                    else if (ft.IsArray && IsRef(ft.GetElementType()))
                    {
                        if (val == null) { f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                        var a = (Array)val;
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) == null) a.SetValue(MakePlaceholder(go, f.Name + i, ft.GetElementType(), depth, chain), i);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsRef(ft.GetGenericArguments()[0]))
                    {
                        if (val == null) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                        var l = (IList)val;
                        for (int i = 0; i < l.Count; i++)
                            if (l[i] == null) l[i] = MakePlaceholder(go, f.Name + i, ft.GetGenericArguments()[0], depth, chain);
                    }
                    // Unity never leaves a serialized string, array, list or [Serializable] class (UnityEvent, ...) null.
                    else if (val == null && ft == typeof(string)) f.SetValue(c, "");
                    else if (val == null && ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (val == null && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract
                        && (ft.IsSerializable || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))))
                    {
                        // The project's own [Serializable] classes are made even without a parameterless constructor.
                        if (ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
                        else if (ft.Assembly == c.GetType().Assembly) f.SetValue(c, Uninitialized(ft, 0));
                    }
                }
            }
        }

        // As Unity deserializes a class with no parameterless constructor: its serialized class, list
        // and array fields are made too, the rest stays at its default.
        static object Uninitialized(Type t, int depth)
        {
            var o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            if (depth > 6) return o;
            foreach (var f in Object.SerializedFields(t))
            {
                var ft = f.FieldType;
                if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                else if (ft.IsClass && ft.IsSerializable && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && ft.Assembly == t.Assembly)
                    f.SetValue(o, ft.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(ft) : Uninitialized(ft, depth + 1));
            }
            return o;
        }

        static object MakePlaceholder(GameObject parent, string name, Type t, int depth, HashSet<Type> chain)
        {
            if (depth > 2 || ++made > 1000) return null;
            Type ct = null;
            if (t != typeof(GameObject))
            {
                ct = Concrete(t);
                if (ct == null || chain.Contains(ct)) return null;
            }
            var go = NewChild(name, parent);
            if (ct == null) return go;
            var comp = go.AddComponentNoActivate(ct);
            FillComponents(go, depth + 1, new HashSet<Type>(chain) { ct });
            return comp;
        }

        static Type Concrete(Type t)
        {
            if (!t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters) return t;
            lock (concrete)
            {
                if (concrete.TryGetValue(t, out var c)) return c;
                int Depth(Type x) { int d = 0; for (; x != null && x != t; x = x.BaseType) d++; return d; }
                c = SafeTypes(t.Assembly).Where(x => !x.IsAbstract && !x.ContainsGenericParameters && t.IsAssignableFrom(x))
                    .OrderBy(Depth).ThenBy(x => x.Name, StringComparer.Ordinal).FirstOrDefault();
                return concrete[t] = c;
            }
        }

        internal static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); }
        }

        // Finds a type by short or full name, the project's before the engine stand-ins'.
        public static Type FindType(string name, Type baseType)
        {
            lock (types)
            {
                if (types.TryGetValue(name + "|" + baseType.Name, out var t)) return t;
                t = AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a == typeof(Object).Assembly ? 1 : 0)
                    .SelectMany(SafeTypes)
                    .FirstOrDefault(x => (x.FullName == name || x.Name == name) && !x.ContainsGenericParameters && baseType.IsAssignableFrom(x));
                if (t != null) types[name + "|" + baseType.Name] = t;
                return t;
            }
        }

        internal static void CallMessage(object o, string method)
        {
            for (var t = o.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                var m = t.GetMethod(method, All | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { m.Invoke(o, null); return; }
            }
        }
    }
}
