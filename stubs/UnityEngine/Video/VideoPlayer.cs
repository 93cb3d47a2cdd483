// Stand-in for UnityEngine.Video (plain): VideoPlayer plays from Play() (or from setting a source while playOnAwake)
// until Stop(), or for `length` seconds of game time when a length is known; nothing is shown.
namespace UnityEngine.Video
{
    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }
    public enum VideoSource { VideoClip, Url }
    public enum VideoAudioOutputMode { None, AudioSource, Direct, APIOnly }
    public enum VideoAspectRatio { NoScaling, FitVertically, FitHorizontally, FitInside, FitOutside, Stretch }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public event EventHandler prepareCompleted, started, loopPointReached;
        public event ErrorEventHandler errorReceived;

        string m_Url;
        bool playing, paused;
        float startTime;
        public string url { get => m_Url; set { m_Url = value; source = VideoSource.Url; if (playOnAwake && !string.IsNullOrEmpty(value)) Play(); } }
        public VideoSource source { get; set; }
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.MaterialOverride;
        public RenderTexture targetTexture { get; set; }
        public Camera targetCamera { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public VideoAspectRatio aspectRatio { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool waitForFirstFrame { get; set; } = true;
        public bool skipOnDrop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public double length { get; set; }
        /// <summary>
        /// isPrepared is fixed at true and Prepare raises prepareCompleted at once, while Unity
        /// prepares in the background.
        /// </summary>
        public bool isPrepared => true;
        public bool isPaused => paused;
        public double time => playing ? (Time.time - startTime) * playbackSpeed : 0;
        public bool isPlaying
        {
            get
            {
                double len = length;
                // Playback ends only when isPlaying is read after length seconds of game time.
                // Looping players never raise loopPointReached here, unlike in Unity.
                if (playing && !paused && !isLooping && len > 0 && time >= len) { playing = false; loopPointReached?.Invoke(this); }
                return playing && !paused;
            }
        }
        public void Prepare() { prepareCompleted?.Invoke(this); }
        public void Play()
        {
            if (!playing) startTime = Time.time;
            playing = true; paused = false;
            started?.Invoke(this);
        }
        public void Pause() { paused = true; }
        public void Stop() { playing = false; paused = false; }
        public void SetDirectAudioVolume(ushort track, float volume) { }
        public void SetTargetAudioSource(ushort track, AudioSource source) { }
    }
}
