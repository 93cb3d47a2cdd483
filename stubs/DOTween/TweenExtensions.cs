// Stand-in for DOTween's tween controls (plain): kill, complete, pause/play, state queries and waiting.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.GotoEnd();
            t.DoKill();
        }

        public static void Complete(this Tween t) { if (t != null) t.GotoEnd(); }
        public static void Pause(this Tween t) { if (t != null) t.playing = false; }
        public static void Play(this Tween t) { if (t != null) t.playing = true; }
        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing && !t.complete;
        public static bool IsComplete(this Tween t) => t != null && t.complete;

        // A coroutine that ends when the tween has completed or was killed.
        public static YieldInstruction WaitForCompletion(this Tween t) => t != null && t.active && !t.complete ? DOTween.WaitFor(t) : null;
    }
}
