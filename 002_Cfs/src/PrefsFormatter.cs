using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared preference values kept as text, one "key=value" line each; in values, backslash, CR and
/// LF are written as \\, \r and \n. The subclass loads and saves the text.
/// </summary>
public class PrefsFormatter : MonoBehaviour
{
    private static Dictionary<string, string> values_ = new Dictionary<string, string>();
    private static bool initialized_ = false;
    private static bool changed_ = false;

    public static bool Initialized { get { return initialized_; } }

    /// <summary>
    /// True when a value changed since the last Deserialize or Serialize.
    /// </summary>
    public static bool IsChanged { get { return changed_; } }

    protected void InitializedOk()
    {
        initialized_ = true;
    }

    public static string GetString(string key, string defaultValue)
    {
        string v;
        return values_.TryGetValue(key, out v) ? v : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        string v;
        if (values_.TryGetValue(key, out v) && v == value)
            return;
        values_[key] = value;
        changed_ = true;
    }

    public static int GetInt(string key, int defaultValue)
    {
        int v;
        return int.TryParse(GetString(key, null), out v) ? v : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        string v = GetString(key, null);
        return v == null ? defaultValue : v == "1";
    }

    public static void SetBool(string key, bool value)
    {
        SetString(key, value ? "1" : "0");
    }

    public static string Serialize()
    {
        var sb = new StringBuilder();
        foreach (var kv in values_)
        {
            sb.Append(kv.Key).Append('=');
            foreach (char c in kv.Value)
            {
                if (c == '\\') sb.Append("\\\\");
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else sb.Append(c);
            }
            sb.Append('\n');
        }
        changed_ = false;
        return sb.ToString();
    }

    /// <summary>
    /// Replaces all values with those in text; lines without '=' are skipped.
    /// </summary>
    public static void Deserialize(string text)
    {
        values_.Clear();
        foreach (var line in text.Split('\n'))
        {
            int eq = line.IndexOf('=');
            if (eq < 0)
                continue;
            var sb = new StringBuilder();
            for (int i = eq + 1; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\\' && i + 1 < line.Length)
                {
                    c = line[++i];
                    if (c == 'n') c = '\n';
                    else if (c == 'r') c = '\r';
                }
                sb.Append(c);
            }
            values_[line.Substring(0, eq)] = sb.ToString();
        }
        changed_ = false;
    }
}
