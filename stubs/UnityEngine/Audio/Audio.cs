// Stand-in for Unity audio (plain): AudioSource keeps its clip and settings, plays for the clip's length in game time
// (or until stopped when looping); nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 1f;
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;
        public int samples => (int)(length * frequency);
        /// <summary>
        /// The clip always reports Loaded here. In Unity, loadState follows the clip's real loading
        /// progress, and LoadAudioData and UnloadAudioData actually load and free the sample data.
        /// </summary>
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool preloadAudioData => true;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, channels = channels, frequency = frequency, length = frequency > 0 ? lengthSamples / (float)frequency : 0 };
    }

    public sealed class AudioSource : Behaviour
    {
        float startTime, pausedAt = -1;
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool bypassEffects { get; set; }
        public AudioClip LastOneShot { get; private set; }

        float Elapsed => (pausedAt >= 0 ? pausedAt : Time.time) - startTime;
        public bool isPlaying => playing && pausedAt < 0 && clip != null && (loop || Elapsed * System.Math.Abs(pitch) < clip.length);
        public float time
        {
            get { if (!playing || clip == null) return 0; float e = Elapsed * System.Math.Abs(pitch); return loop && clip.length > 0 ? e % clip.length : System.Math.Min(e, clip.length); }
            set { startTime = (pausedAt >= 0 ? pausedAt : Time.time) - value / System.Math.Max(System.Math.Abs(pitch), 1e-6f); }
        }
        public void Play() { playing = true; pausedAt = -1; startTime = Time.time; }
        /// <summary>
        /// The delay argument is ignored, so playback starts at once. In Unity, this overload
        /// delays the start by that many samples.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { Play(); startTime += delay; }
        /// <summary>
        /// The scheduled time is ignored and playback starts immediately. In Unity, PlayScheduled
        /// waits until the given AudioSettings.dspTime.
        /// </summary>
        public void PlayScheduled(double time) => Play();
        public void Stop() { playing = false; pausedAt = -1; }
        public void Pause() { if (playing && pausedAt < 0) pausedAt = Time.time; }
        public void UnPause() { if (pausedAt >= 0) { startTime += Time.time - pausedAt; pausedAt = -1; } }
        /// <summary>
        /// Only the clip is recorded, in LastOneShot; nothing plays, and the volumeScale of the
        /// other overload is dropped. Unity plays the clip once, layered over the source.
        /// </summary>
        public void PlayOneShot(AudioClip c) { LastOneShot = c; }
        public void PlayOneShot(AudioClip c, float volumeScale) { LastOneShot = c; }
        /// <summary>
        /// Does nothing. In Unity, this creates a temporary object at the position that plays the
        /// clip and destroys itself afterwards.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1f) { }
    }
}

namespace UnityEngine.Audio
{
    // the code imports the namespace only
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// Accepts any name and always returns true. In Unity, SetFloat returns false unless the
        /// name is an exposed parameter of the mixer.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
        public bool ClearFloat(string name) => values.Remove(name);
    }
}
