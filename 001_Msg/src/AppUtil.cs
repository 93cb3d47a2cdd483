using System.Collections.Generic;
using System.Text;
using Master;
using UnityEngine;

/// <summary>
/// App-wide helpers: content folder names, native (game logic, 1920x1080, origin top left, y down)
/// to UI (origin at the centre, y up) positions, sound and text from code points.
/// </summary>
public static class AppUtil
{
    public const string Title = "dra";
    public const float NativeWidth = 1920f;
    public const float NativeHeight = 1080f;
    public const float PixelsPerUnit = 100f;

    public static string TitleToDir()
    {
        return Title;
    }

    public static string GetTitleDir()
    {
        return TitleToDir();
    }

    public static string LangToDir(LangType lang)
    {
        return lang.ToString().ToLowerInvariant();
    }

    public static Vector2 NativeToUiPosition(this Vector2 pos)
    {
        return new Vector2(pos.x - NativeWidth / 2, NativeHeight / 2 - pos.y);
    }

    /// <summary>
    /// x and y as UI positions in world units; z and w are kept.
    /// </summary>
    public static Vector4 NativeToWorldPosition(Vector4 pos)
    {
        var ui = NativeToUiPosition(new Vector2(pos.x, pos.y));
        return new Vector4(ui.x / PixelsPerUnit, ui.y / PixelsPerUnit, pos.z, pos.w);
    }

    public static void PlaySe(string name)
    {
        AudioSystem.PlaySe(name);
    }

    public static string UnicodeToString(IEnumerable<int> codes)
    {
        var sb = new StringBuilder();
        foreach (var c in codes)
        {
            sb.Append(char.ConvertFromUtf32(c));
        }
        return sb.ToString();
    }
}
