namespace Assets.UrlSchemeReceiver
{
    /// <summary>
    /// Set by the platform's url-scheme plugin when the app is opened from a url.
    /// </summary>
    public static class UrlSchemeReceiver
    {
        public static bool OpenFromUrlScheme = false;
        public static string OpenUrl = null;
    }
}
