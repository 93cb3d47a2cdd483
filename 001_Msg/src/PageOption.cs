using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Options of a page transition. The query of the url ("Name?k=v&amp;k2=v2") is read into Query by
/// Browser, and the Get*Param helpers read it with their defaults when a key is absent.
/// </summary>
public class PageOption
{
    public bool Fade = false;
    public bool ClearHistory = false;
    public object Param;

    public Dictionary<string, string> Query = new Dictionary<string, string>();

    /// <summary>
    /// Splits "Name?k=v&amp;k2=v2" into the name and the query pairs; a key without '=' gets "".
    /// </summary>
    public static string ParseUrl(string url, Dictionary<string, string> query)
    {
        var q = url.IndexOf('?');
        if (q < 0)
        {
            return url;
        }
        foreach (var pair in url.Substring(q + 1).Split('&'))
        {
            if (pair == "") continue;
            var eq = pair.IndexOf('=');
            if (eq < 0)
                query[pair] = "";
            else
                query[pair.Substring(0, eq)] = pair.Substring(eq + 1);
        }
        return url.Substring(0, q);
    }

    public string GetStringParam(string key, string def)
    {
        string v;
        return Query.TryGetValue(key, out v) ? v : def;
    }

    public int GetIntParam(string key, int default_value = 0)
    {
        string v;
        int n;
        return Query.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : default_value;
    }

    public float GetFloatParam(string key, float def = 0f)
    {
        string v;
        float f;
        return Query.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : def;
    }

    public bool GetBoolParam(string key, bool def = false)
    {
        string v;
        bool b;
        return Query.TryGetValue(key, out v) && bool.TryParse(v, out b) ? b : def;
    }
}
