// Stand-in for UnityEngine.Screen (plain): a settable size.
namespace UnityEngine
{
    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        /// <summary>
        /// Plain settable fields, unlike Unity's read-only width and height; safeArea covers the
        /// whole size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 96f;
        public static bool fullScreen;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int sleepTimeout;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
        public static void SetResolution(int w, int h, FullScreenMode mode) { width = w; height = h; fullScreen = mode != FullScreenMode.Windowed; }
    }
}
