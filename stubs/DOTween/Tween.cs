// Stand-in for DOTween's Tween and Tweener (plain): a tween advances with the frames (DOTween.Step,
// driven by the hidden runner), eases its value from the start value read when its delay ends to the end
// value, loops, and fires its callbacks; finished tweens are killed unless autoKill is off.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        public float timeScale = 1f;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool active = true, playing = true, started, complete, autoKill = true, independentUpdate;
        internal object id, target;
        internal TweenCallback onStart, onUpdate, onStepComplete, onComplete, onKill;
        int stepsDone;

        internal abstract void Startup();
        internal abstract void Apply(float easedPosition);

        // Moves the tween on by dt seconds (scaled by its timeScale).
        internal void Advance(float dt)
        {
            if (!active || !playing || complete) return;
            elapsed += dt * timeScale;
            if (elapsed < delay) return;
            if (!started) { started = true; Startup(); Fire(onStart); }
            float t = elapsed - delay;
            bool done = loops >= 0 && t >= duration * Math.Max(loops, 1);
            int loop = done ? Math.Max(loops, 1) - 1 : duration > 0 ? (int)(t / duration) : 0;
            float pos = done ? 1f : duration > 0 ? (t - loop * duration) / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) pos = 1f - pos;
            Apply(EaseCurve.Evaluate(ease, pos));
            Fire(onUpdate);
            for (int steps = done ? loop + 1 : loop; stepsDone < steps && active; stepsDone++) Fire(onStepComplete);
            if (done && active) Finish();
        }

        // Jumps to the end (as a finished run would leave it) and finishes.
        internal void GotoEnd()
        {
            if (!active || complete) return;
            if (!started) { started = true; Startup(); Fire(onStart); }
            int last = Math.Max(loops, 1) - 1;
            Apply(EaseCurve.Evaluate(ease, loopType == LoopType.Yoyo && last % 2 == 1 ? 0f : 1f));
            Fire(onUpdate);
            Finish();
        }

        void Finish()
        {
            complete = true;
            Fire(onComplete);
            if (autoKill) DoKill();
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            DOTween.Remove(this);
            Fire(onKill);
        }

        // As DOTween's safe mode: an error inside a callback is logged and the tween goes on.
        static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { UnityEngine.Debug.LogWarning("DOTween callback error: " + e); }
        }
    }

    public class Tweener : Tween
    {
        readonly Action startup;
        readonly Action<float> apply;

        internal Tweener(float duration, Action startup, Action<float> apply)
        {
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup() => startup?.Invoke();
        internal override void Apply(float easedPosition) => apply(easedPosition);
    }
}
