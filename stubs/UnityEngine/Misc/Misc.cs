// Stand-in for small Unity areas (plain): GUI/GUIStyle, Gizmos, Graphics, ScreenCapture, ParticleSystem,
// U2D SpriteAtlas, Playables, AI, Store AppInfo. Values stored, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        /// <summary>
        /// Only fontSize, fontStyle, alignment and wordWrap are copied, so font, richText, the
        /// stretch flags and the state objects stay at their defaults, whereas Unity's copy
        /// constructor copies the whole style.
        /// </summary>
        public GUIStyle(GUIStyle other) { if (other != null) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; } }
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
        public TextAnchor alignment;
        public bool wordWrap, richText = true, stretchWidth, stretchHeight;
        public static GUIStyle none => new GUIStyle();
    }

    public static class GUI
    {
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static bool enabled = true;
        public static int depth;
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
        public static void Blit(Texture source, Material mat, int pass = -1) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
    }

    public static class ScreenCapture
    {
        public static string LastScreenshot;
        /// <summary>
        /// Only the file name is recorded and no image file is written, unlike Unity, which saves a
        /// PNG; superSize is ignored.
        /// </summary>
        public static void CaptureScreenshot(string filename) { LastScreenshot = filename; }
        public static void CaptureScreenshot(string filename, int superSize) { LastScreenshot = filename; }
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height);
    }

    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }

    [Serializable]
    public struct MinMaxCurve
    {
        public ParticleSystemCurveMode mode;
        public float constant { get => constantMax; set { constantMax = value; constantMin = value; } }
        public float constantMin, constantMax, curveMultiplier;
        public AnimationCurve curve, curveMin, curveMax;
        public MinMaxCurve(float c) { mode = ParticleSystemCurveMode.Constant; constantMin = constantMax = c; curveMultiplier = 1; curve = curveMin = curveMax = null; }
        public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; curveMultiplier = 1; curve = curveMin = curveMax = null; }
        public float Evaluate(float time) => mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constantMax;
        public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
    }

    public sealed class ParticleSystem : Component
    {
        internal class Data
        {
            public MinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation = 0f, startDelay = 0f, gravityModifier = 0f, rateOverTime = 10f;
            public float startSizeXMultiplier = 1f, startSizeYMultiplier = 1f, startSizeZMultiplier = 1f, duration = 5f, simulationSpeed = 1f;
            public bool loop = true, playOnAwake = true, startSize3D, emissionEnabled = true, sheetEnabled, subEnabled;
            public int maxParticles = 1000, numTilesX = 1, numTilesY = 1;
            public ParticleSystemSimulationSpace simulationSpace;
            public ParticleSystemStopBehavior stopAction;
            public readonly List<ParticleSystem> subEmitters = new List<ParticleSystem>();
        }
        internal readonly Data d = new Data();
        bool playing, paused;
        float startTime;

        public struct MainModule
        {
            readonly Data d;
            internal MainModule(Data d) { this.d = d; }
            public MinMaxCurve startLifetime { get => d.startLifetime; set => d.startLifetime = value; }
            public float startLifetimeMultiplier { get => d.startLifetime.constant; set => d.startLifetime.constant = value; }
            public MinMaxCurve startSpeed { get => d.startSpeed; set => d.startSpeed = value; }
            public MinMaxCurve startSize { get => d.startSize; set => d.startSize = value; }
            public MinMaxCurve startRotation { get => d.startRotation; set => d.startRotation = value; }
            public MinMaxCurve startDelay { get => d.startDelay; set => d.startDelay = value; }
            public MinMaxCurve gravityModifier { get => d.gravityModifier; set => d.gravityModifier = value; }
            public bool startSize3D { get => d.startSize3D; set => d.startSize3D = value; }
            public float startSizeXMultiplier { get => d.startSizeXMultiplier; set => d.startSizeXMultiplier = value; }
            public float startSizeYMultiplier { get => d.startSizeYMultiplier; set => d.startSizeYMultiplier = value; }
            public float startSizeZMultiplier { get => d.startSizeZMultiplier; set => d.startSizeZMultiplier = value; }
            public float duration { get => d.duration; set => d.duration = value; }
            public bool loop { get => d.loop; set => d.loop = value; }
            public bool playOnAwake { get => d.playOnAwake; set => d.playOnAwake = value; }
            public float simulationSpeed { get => d.simulationSpeed; set => d.simulationSpeed = value; }
            public int maxParticles { get => d.maxParticles; set => d.maxParticles = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => d.simulationSpace; set => d.simulationSpace = value; }
        }
        public struct EmissionModule
        {
            readonly Data d;
            internal EmissionModule(Data d) { this.d = d; }
            public bool enabled { get => d.emissionEnabled; set => d.emissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => d.rateOverTime; set => d.rateOverTime = value; }
        }
        public struct TextureSheetAnimationModule
        {
            readonly Data d;
            internal TextureSheetAnimationModule(Data d) { this.d = d; }
            public bool enabled { get => d.sheetEnabled; set => d.sheetEnabled = value; }
            public int numTilesX { get => d.numTilesX; set => d.numTilesX = value; }
            public int numTilesY { get => d.numTilesY; set => d.numTilesY = value; }
        }
        public struct SubEmittersModule
        {
            readonly Data d;
            internal SubEmittersModule(Data d) { this.d = d; }
            public bool enabled { get => d.subEnabled; set => d.subEnabled = value; }
            public int subEmittersCount => d.subEmitters.Count;
            public ParticleSystem GetSubEmitterSystem(int i) => d.subEmitters[i];
        }

        public MainModule main => new MainModule(d);
        public EmissionModule emission => new EmissionModule(d);
        public TextureSheetAnimationModule textureSheetAnimation => new TextureSheetAnimationModule(d);
        public SubEmittersModule subEmitters => new SubEmittersModule(d);
        public float time => playing ? Time.time - startTime : 0;
        public bool isPlaying => playing && !paused && (d.loop || time < d.duration + d.startLifetime.constantMax);
        public bool isStopped => !playing;
        public bool isPaused => paused;
        public bool isEmitting => isPlaying && d.emissionEnabled;
        /// <summary>
        /// The count is fixed at 1 while playing and 0 otherwise, where Unity reports the number of
        /// live particles.
        /// </summary>
        public int particleCount => isPlaying ? 1 : 0;
        public void Play() => Play(true);
        public void Play(bool withChildren) { if (!playing) startTime = Time.time; playing = true; paused = false; if (withChildren) foreach (var c in Children()) c.Play(false); }
        public void Stop() => Stop(true);
        /// <summary>
        /// stopBehavior is ignored, so StopEmittingAndClear does not clear anything here as it does
        /// in Unity.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) { playing = false; paused = false; if (withChildren) foreach (var c in Children()) c.Stop(false); }
        /// <summary>
        /// withChildren is ignored and only this system is paused, while Unity also pauses child
        /// systems when it is true.
        /// </summary>
        public void Pause(bool withChildren = true) { paused = true; }
        public void Clear(bool withChildren = true) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true, bool fixedTimeStep = true) { }
        /// <summary>
        /// No particles are created, so particleCount does not change, unlike Unity's Emit.
        /// </summary>
        public void Emit(int count) { }
        IEnumerable<ParticleSystem> Children() => GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly List<Sprite> sprites = new List<Sprite>();
        public int spriteCount => sprites.Count;
        public bool isVariant => false;
        public string tag => name;
        public void Add(Sprite s) => sprites.Add(s);
        /// <summary>
        /// The stored Sprite instance is returned, while Unity's GetSprite returns a clone of the
        /// packed sprite.
        /// </summary>
        public Sprite GetSprite(string n) => sprites.FirstOrDefault(s => s.name == n);
        public int GetSprites(Sprite[] array) { int k = Math.Min(array.Length, sprites.Count); sprites.CopyTo(0, array, 0, k); return k; }
        public int GetSprites(Sprite[] array, string n) { var m = sprites.Where(s => s.name == n).ToArray(); int k = Math.Min(array.Length, m.Length); Array.Copy(m, array, k); return k; }
    }
}

namespace UnityEngine.Playables
{
    // the code imports the namespace only
    public class PlayableDirector : Behaviour
    {
        public double time { get; set; }
        /// <summary>
        /// Play starts nothing, so time only changes when set or reset by Stop, unlike Unity, where
        /// it advances during playback.
        /// </summary>
        public void Play() { }
        public void Stop() { time = 0; }
    }
}

namespace UnityEngine.AI
{
    // the code imports the namespace only
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
        /// <summary>
        /// Only the target is stored and true is always returned, while Unity plans a path and can
        /// return false when the request fails.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}

namespace UnityEngine.Store
{
    public class AppInfo
    {
        public string clientId, clientKey, appId, appKey;
        public bool debug;
    }
}
