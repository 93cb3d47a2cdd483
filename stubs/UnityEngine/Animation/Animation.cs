// Stand-in for Unity animation (plain): Animator/Animation record what plays and since when (time passes, nothing moves);
// AnimationCurve evaluates its keys (linear between keys, clamped at the ends).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping => wrapMode == WrapMode.Loop;
        /// <summary>
        /// Does nothing in this stub, while Unity poses the GameObject as the clip stands at that
        /// time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] clips = new AnimationClip[0];
        public AnimationClip[] animationClips => clips;
    }

    public struct AnimatorStateInfo
    {
        internal int nameHash;
        internal float time, len;
        public bool IsName(string name) => Animator.StringToHash(name) == nameHash;
        public int shortNameHash => nameHash;
        public int fullPathHash => nameHash;
        public float normalizedTime => len > 0 ? time / len : 0;
        public float length => len;
        public float speed => 1f;
        /// <summary>
        /// Always false here, while Unity checks the state's tag.
        /// </summary>
        public bool IsTag(string tag) => false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        int state;
        string stateName;
        float startTime;
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public int layerCount => 1;
        public bool isInitialized => true;
        public string CurrentStateName => stateName;

        public static int StringToHash(string name) => name == null ? 0 : name.Aggregate(17, (h, c) => unchecked(h * 31 + c));

        public void Play(string name, int layer = -1, float normalizedTime = 0f) { stateName = name; Play(StringToHash(name), layer, normalizedTime); }
        public void Play(int hash, int layer = -1, float normalizedTime = 0f)
        {
            if (float.IsNegativeInfinity(normalizedTime) || float.IsNaN(normalizedTime)) normalizedTime = 0;
            state = hash;
            startTime = Time.time - normalizedTime * ClipLength() / Math.Max(speed, 1e-6f);
        }
        /// <summary>
        /// Switches state at once with no blend, unlike Unity, which crossfades over the duration.
        /// </summary>
        public void CrossFade(string name, float duration, int layer = -1, float normalizedTime = 0f) => Play(name, layer, normalizedTime);
        public void CrossFadeInFixedTime(string name, float duration, int layer = -1) => Play(name, layer);
        float ClipLength()
        {
            var c = runtimeAnimatorController?.animationClips?.FirstOrDefault(x => x != null && stateName != null && x.name == stateName);
            return c != null ? c.length : 1f;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { nameHash = state, time = (Time.time - startTime) * speed, len = ClipLength() };
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => default;
        public bool IsInTransition(int layer) => false;
        /// <summary>
        /// Always true here, while Unity answers false for a hash with no state on that layer.
        /// </summary>
        public bool HasState(int layer, int hash) => true;
        public void Update(float deltaTime) { startTime -= deltaTime; }
        public void Rebind() { parameters.Clear(); }

        T Get<T>(int id) => parameters.TryGetValue(id, out var v) && v is T t ? t : default;
        /// <summary>
        /// A trigger stays set here until ResetTrigger, while Unity clears it once a transition
        /// uses it.
        /// </summary>
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void SetTrigger(int id) => parameters[id] = true;
        public void ResetTrigger(string name) => parameters[StringToHash(name)] = false;
        public void ResetTrigger(int id) => parameters[id] = false;
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => parameters[id] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => parameters[id] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => parameters[id] = value;
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
    }

    public sealed class Animation : Behaviour
    {
        AnimationClip playing;
        float startTime;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => playing != null && (playing.wrapMode == WrapMode.Loop || Time.time - startTime < playing.length);
        public bool IsPlaying(string n) => isPlaying && playing.name == n;
        public bool Play() { if (clip == null) return false; playing = clip; startTime = Time.time; return true; }
        /// <summary>
        /// Plays only the default clip by name, while Unity plays any clip added to the component.
        /// </summary>
        public bool Play(string n) => clip != null && clip.name == n && Play();
        public void Stop() { playing = null; }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] List<Keyframe> m_Curve = new List<Keyframe>();
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public AnimationCurve() { }
        public Keyframe[] keys { get => m_Curve.ToArray(); set { m_Curve = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToList(); } }
        public int length => m_Curve.Count;
        public Keyframe this[int i] => m_Curve[i];
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));
        public int AddKey(Keyframe k)
        {
            int i = m_Curve.FindIndex(x => x.time >= k.time);
            if (i >= 0 && m_Curve[i].time == k.time) return -1;
            if (i < 0) i = m_Curve.Count;
            m_Curve.Insert(i, k);
            return i;
        }
        /// <summary>
        /// Draws straight lines between keys and ignores tangents and wrap modes, while Unity
        /// interpolates along the tangents and applies preWrapMode and postWrapMode outside the
        /// keys.
        /// </summary>
        public float Evaluate(float t)
        {
            if (m_Curve.Count == 0) return 0;
            if (t <= m_Curve[0].time) return m_Curve[0].value;
            var last = m_Curve[m_Curve.Count - 1];
            if (t >= last.time) return last.value;
            for (int i = 1; i < m_Curve.Count; i++)
                if (t <= m_Curve[i].time)
                {
                    var a = m_Curve[i - 1]; var b = m_Curve[i];
                    float dt = b.time - a.time;
                    return dt <= 0 ? b.value : a.value + (b.value - a.value) * (t - a.time) / dt;
                }
            return last.value;
        }
        public static AnimationCurve Linear(float ts, float vs, float te, float ve) => new AnimationCurve(new Keyframe(ts, vs), new Keyframe(te, ve));
        public static AnimationCurve Constant(float ts, float te, float v) => Linear(ts, v, te, v);
        /// <summary>
        /// Linear here, while Unity eases in and out with flat tangents at both keys.
        /// </summary>
        public static AnimationCurve EaseInOut(float ts, float vs, float te, float ve) => Linear(ts, vs, te, ve);
    }
}
