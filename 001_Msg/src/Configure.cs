using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads the user config file (UserConfigFilename, relative to the working directory): one
/// "key=value" a line, each setting the GameSetting static field of that name. Blank lines and
/// lines starting with '#' are skipped; a missing file changes nothing.
/// </summary>
public static class Configure
{
    public static string UserConfigFilename = "ConfigDrs.txt";

    public static void Init()
    {
        if (!File.Exists(UserConfigFilename))
        {
            return;
        }
        foreach (var raw in File.ReadAllLines(UserConfigFilename))
        {
            var line = raw.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            var eq = line.IndexOf('=');
            if (eq < 0) continue;
            Set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
        }
    }

    static void Set(string key, string value)
    {
        var field = typeof(GameSetting).GetField(key, BindingFlags.Public | BindingFlags.Static);
        if (field == null)
        {
            Debug.LogWarning("Configure: unknown setting " + key);
            return;
        }
        var type = field.FieldType;
        object v = type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        field.SetValue(null, v);
    }
}
