// Stand-in for DOTween's Transform shortcuts (plain): moves and a shake, tweened like DOTween.To with the
// transform as target.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.position, v => target.position = Snap(v, snapping), endValue, duration).SetTarget(target);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.position.y, y => { var p = target.position; p.y = Snap(y, snapping); target.position = p; }, endValue, duration).SetTarget(target);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.localPosition.y, y => { var p = target.localPosition; p.y = Snap(y, snapping); target.localPosition = p; }, endValue, duration).SetTarget(target);

        // Jumps to a new random offset vibrato times a second, strength wide (fading out if asked), and
        // ends back where it started. randomness (0..180) is how far each jump may turn from the last one.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = Vector3.zero;
            Vector3[] offsets = null;
            // The generator is seeded only from vibrato and strength, so every shake with the same
            // vibrato and strength follows the same offsets, whereas DOTween's shake draws from
            // Unity's Random.
            var rnd = new System.Random(vibrato * 31 + (int)(strength * 1000));
            return DOTween.Add(new Tweener(duration, () =>
            {
                start = target.position;
                int n = Math.Max(1, (int)(vibrato * duration));
                offsets = new Vector3[n];
                var dir = RandomDirection(rnd);
                for (int i = 0; i < n; i++)
                {
                    offsets[i] = dir;
                    var next = RandomDirection(rnd);
                    float turn = Mathf.Clamp(randomness, 0f, 180f) / 180f;
                    var mixed = -dir * (1f - turn) + next * turn;
                    dir = mixed.sqrMagnitude < 1e-6f ? next : mixed.normalized;
                }
            }, p =>
            {
                if (p >= 1f) { target.position = start; return; }
                int i = Math.Min((int)(p * offsets.Length), offsets.Length - 1);
                float amp = strength * (fadeOut ? 1f - p : 1f);
                target.position = Snap(start + offsets[i] * amp, snapping);
            })).SetEase(Ease.Linear).SetTarget(target);
        }

        static Vector3 RandomDirection(System.Random rnd)
        {
            var v = new Vector3((float)(rnd.NextDouble() * 2 - 1), (float)(rnd.NextDouble() * 2 - 1), (float)(rnd.NextDouble() * 2 - 1));
            return v.sqrMagnitude < 1e-6f ? Vector3.up : v.normalized;
        }

        static float Snap(float v, bool snapping) => snapping ? Mathf.Round(v) : v;
        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
    }
}
