using System;

/// <summary>
/// The url the app was launched with through its url scheme ("scheme://Page?k=v" among the
/// command-line arguments); GetUrlScheme gives the part after "://".
/// </summary>
public static class UrlSchemeReceiver
{
    public static bool HasUrlScheme()
    {
        return GetUrlScheme() != null;
    }

    public static string GetUrlScheme()
    {
        var args = Environment.GetCommandLineArgs();
        for (int i = 1; i < args.Length; ++i)
        {
            var p = args[i].IndexOf("://", StringComparison.Ordinal);
            if (p > 0)
            {
                return args[i].Substring(p + 3);
            }
        }
        return null;
    }
}
