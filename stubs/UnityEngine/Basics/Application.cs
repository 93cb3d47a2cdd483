// Stand-in for UnityEngine.Application (plain): real folders, settable paths, Quit() raises a flag and an event.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23, Chinese = 6, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string persistent, temporary;
        public static string productName = "Game";
        public static string companyName = "DefaultCompany";
        public static string version = "1.0";
        public static string identifier = "com.DefaultCompany.Game";
        public static string unityVersion = "2019.4.0f1";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying = true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isFocused = true;
        public static bool runInBackground = true;
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage = SystemLanguage.Japanese;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string LastOpenedURL;
        public static bool QuitRequested;
        public static event Action quitting;

        static string Made(string p) { Directory.CreateDirectory(p); return p; }

        public static string persistentDataPath
        {
            get => Made(persistent ??= Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                ?? Path.Combine(Path.GetTempPath(), "unity_persistent", companyName, productName));
            set => persistent = value;
        }

        public static string temporaryCachePath
        {
            get => Made(temporary ??= Path.Combine(Path.GetTempPath(), "unity_cache", companyName, productName));
            set => temporary = value;
        }
        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        /// <summary>
        /// Only records and logs the URL. Unity hands the URL to the operating system to open.
        /// </summary>
        public static void OpenURL(string url) { LastOpenedURL = url; Debug.Log("OpenURL " + url); }

        /// <summary>
        /// Only raises QuitRequested and the quitting event, and the process keeps running. Unity
        /// shuts the player down, and Quit(int) also drops its exit code here.
        /// </summary>
        public static void Quit()
        {
            QuitRequested = true;
            quitting?.Invoke();
        }
        public static void Quit(int exitCode) => Quit();
    }
}
