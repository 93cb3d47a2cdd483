// Stand-in for UnityEngine.JsonUtility (real, Unity's rules): public or [SerializeField] instance fields that are not
// [NonSerialized]; primitives, strings (null -> ""), enums as ints, [Serializable] classes/structs (null -> a new one,
// depth limit 10), arrays and List<> of those; Object references as {"instanceID":n}; other fields skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = New(type);
            Fill(obj, Parse(json));
            return obj;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            Fill(objectToOverwrite, Parse(json));
        }

        // ---- fields ----
        static object New(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            var chain = new List<Type>();
            for (var c = t; c != null && c != typeof(object) && c != typeof(ValueType); c = c.BaseType)
            {
                if (typeof(Object).IsAssignableFrom(c) && (c.Namespace ?? "").StartsWith("UnityEngine")) break;
                chain.Insert(0, c);
            }
            foreach (var c in chain)
                foreach (var f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Auto-property backing fields are skipped here even when marked with [field:
                    // SerializeField]. Unity serializes such fields under their backing-field
                    // names.
                    if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(CompilerGeneratedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (Kind(f.FieldType) == null) continue;
                    yield return f;
                }
        }

        static Type ElementType(Type t) =>
            t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        // "p" primitive/string/enum, "o" object reference, "c" composite, "l" list/array; null = not serialized
        static string Kind(Type t, bool allowList = true)
        {
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || t == typeof(decimal)) return t == typeof(IntPtr) || t == typeof(UIntPtr) ? null : "p";
            if (typeof(Object).IsAssignableFrom(t)) return "o";
            var e = ElementType(t);
            if (e != null) return allowList && Kind(e, false) != null ? "l" : null;
            if (t.IsAbstract || t.IsInterface || t.IsArray || typeof(Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return null;
            if ((t.Attributes & TypeAttributes.Serializable) != 0 || t.IsDefined(typeof(SerializableAttribute), false)) return "c";
            return null;
        }

        // ---- writing ----
        static void Indent(StringBuilder sb, bool pretty, int level) { if (pretty) sb.Append('\n').Append(' ', level * 4); }

        static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (var f in Fields(obj.GetType()))
            {
                if (Kind(f.FieldType) == "c" && depth >= MaxDepth) continue;
                if (!first) sb.Append(',');
                first = false;
                Indent(sb, pretty, depth + 1);
                WriteString(sb, f.Name);
                sb.Append(pretty ? ": " : ":");
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
            }
            if (!first) Indent(sb, pretty, depth);
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object v, Type t, bool pretty, int depth)
        {
            switch (Kind(t))
            {
                case "p": WritePrimitive(sb, v, t); break;
                case "o": sb.Append(pretty ? "{\n" : "{").Append(pretty ? new string(' ', (depth + 1) * 4) : "").Append(pretty ? "\"instanceID\": " : "\"instanceID\":")
                        .Append(v is Object o && o ? o.GetInstanceID() : 0); Indent(sb, pretty, depth); sb.Append('}'); break;
                case "c": WriteObject(sb, v ?? New(t), pretty, depth); break;
                case "l":
                    var et = ElementType(t);
                    sb.Append('[');
                    bool first = true;
                    if (v != null)
                        foreach (var item in (IEnumerable)v)
                        {
                            if (Kind(et) == "c" && depth >= MaxDepth) break;
                            if (!first) sb.Append(',');
                            first = false;
                            Indent(sb, pretty, depth + 1);
                            WriteValue(sb, item, et, pretty, depth + 1);
                        }
                    if (!first) Indent(sb, pretty, depth);
                    sb.Append(']');
                    break;
            }
        }

        static void WritePrimitive(StringBuilder sb, object v, Type t)
        {
            if (t == typeof(string)) { WriteString(sb, (string)v ?? ""); return; }
            if (t == typeof(char)) { sb.Append((int)(char)v); return; }
            if (t.IsEnum) { sb.Append(System.Convert.ToInt64(v, Inv).ToString(Inv)); return; }
            switch (v)
            {
                case bool b: sb.Append(b ? "true" : "false"); break;
                case float f: sb.Append(float.IsFinite(f) ? f.ToString("R", Inv) : "0"); break;
                case double d: sb.Append(double.IsFinite(d) ? d.ToString("R", Inv) : "0"); break;
                default: sb.Append(System.Convert.ToString(v, Inv)); break;
            }
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        // ---- reading ----
        sealed class Num { public string Text; }

        static void Fill(object obj, object node)
        {
            if (!(node is Dictionary<string, object> map)) throw new ArgumentException("JSON parse error: the object is not a JSON object.");
            foreach (var f in Fields(obj.GetType()))
            {
                if (!map.TryGetValue(f.Name, out var val))
                {
                    bool found = false;
                    foreach (var a in f.GetCustomAttributes<Serialization.FormerlySerializedAsAttribute>())
                        if (map.TryGetValue(a.oldName, out val)) { found = true; break; }
                    if (!found) continue;
                }
                if (Kind(f.FieldType) == "o") continue;
                f.SetValue(obj, ConvertValue(val, f.FieldType, f.GetValue(obj)));
            }
        }

        static object ConvertValue(object val, Type t, object current)
        {
            switch (Kind(t))
            {
                case "p":
                    if (t == typeof(string)) return val is string s ? s : val is Num n0 ? n0.Text : current ?? "";
                    if (t == typeof(bool)) return val is bool b ? b : val is Num nb ? double.Parse(nb.Text, Inv) != 0 : current;
                    if (!(val is Num n)) return val is bool bb ? System.Convert.ChangeType(bb ? 1 : 0, t.IsEnum ? Enum.GetUnderlyingType(t) : t, Inv) : current;
                    if (t.IsEnum) return Enum.ToObject(t, (long)double.Parse(n.Text, Inv));
                    if (t == typeof(float)) return float.Parse(n.Text, NumberStyles.Float, Inv);
                    if (t == typeof(double)) return double.Parse(n.Text, NumberStyles.Float, Inv);
                    if (t == typeof(decimal)) return decimal.Parse(n.Text, NumberStyles.Float, Inv);
                    if (t == typeof(char)) return (char)long.Parse(n.Text, Inv);
                    if (long.TryParse(n.Text, NumberStyles.Integer, Inv, out long l)) return t == typeof(ulong) ? (ulong)l : System.Convert.ChangeType(l, t, Inv);
                    if (ulong.TryParse(n.Text, NumberStyles.Integer, Inv, out ulong ul)) return System.Convert.ChangeType(ul, t, Inv);
                    return System.Convert.ChangeType((long)double.Parse(n.Text, Inv), t, Inv);
                case "c":
                    if (!(val is Dictionary<string, object>)) return current;
                    object o = t.IsValueType ? current : current ?? New(t);
                    Fill(o, val);
                    return o;
                case "l":
                    if (!(val is List<object> items)) return current;
                    var et = ElementType(t);
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                    foreach (var it in items)
                        list.Add(Kind(et) == "o" ? null : ConvertValue(it, et, Kind(et) == "c" ? New(et) : et.IsValueType ? Activator.CreateInstance(et) : null));
                    if (!t.IsArray) return list;
                    var arr = Array.CreateInstance(et, list.Count);
                    list.CopyTo(arr, 0);
                    return arr;
            }
            return current;
        }

        static object Parse(string json)
        {
            int i = 0;
            var v = ParseValue(json, ref i);
            return v;
        }

        static void Ws(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

        static object ParseValue(string s, ref int i)
        {
            Ws(s, ref i);
            if (i >= s.Length) throw new ArgumentException("JSON parse error: The document is empty.");
            char c = s[i];
            if (c == '{')
            {
                var map = new Dictionary<string, object>();
                i++; Ws(s, ref i);
                if (i < s.Length && s[i] == '}') { i++; return map; }
                while (true)
                {
                    Ws(s, ref i);
                    string key = ParseString(s, ref i);
                    Ws(s, ref i);
                    Expect(s, ref i, ':');
                    map[key] = ParseValue(s, ref i);
                    Ws(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    Expect(s, ref i, '}');
                    return map;
                }
            }
            if (c == '[')
            {
                var list = new List<object>();
                i++; Ws(s, ref i);
                if (i < s.Length && s[i] == ']') { i++; return list; }
                while (true)
                {
                    list.Add(ParseValue(s, ref i));
                    Ws(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    Expect(s, ref i, ']');
                    return list;
                }
            }
            if (c == '"') return ParseString(s, ref i);
            if (string.CompareOrdinal(s, i, "true", 0, 4) == 0) { i += 4; return true; }
            if (string.CompareOrdinal(s, i, "false", 0, 5) == 0) { i += 5; return false; }
            if (string.CompareOrdinal(s, i, "null", 0, 4) == 0) { i += 4; return null; }
            int start = i;
            while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
            if (i == start) throw new ArgumentException("JSON parse error: Invalid value.");
            return new Num { Text = s.Substring(start, i - start) };
        }

        static void Expect(string s, ref int i, char c)
        {
            if (i >= s.Length || s[i] != c) throw new ArgumentException("JSON parse error: Missing '" + c + "'.");
            i++;
        }

        static string ParseString(string s, ref int i)
        {
            Expect(s, ref i, '"');
            var sb = new StringBuilder();
            while (i < s.Length && s[i] != '"')
            {
                char c = s[i++];
                if (c != '\\') { sb.Append(c); continue; }
                char e = s[i++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber, Inv)); i += 4; break;
                    default: sb.Append(e); break;
                }
            }
            Expect(s, ref i, '"');
            return sb.ToString();
        }
    }
}
