// Stand-in for DOTween's static DOTween class (plain): creates tweens and steps all running ones once a
// frame. The stepping is done by a hidden "[DOTween]" MonoBehaviour runner (DontDestroyOnLoad), made when
// the first tween is created and again after the engine loop was reset; when it is destroyed all tweens go.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenRunner runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return Add(new Tweener(duration, () => start = getter(), p => setter(start + (endValue - start) * p)));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return Add(new Tweener(duration, () => start = getter(), p => setter((int)Math.Round(start + (endValue - start) * (double)p))));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Add(new Tweener(duration, () => start = getter(), p => setter(start + (endValue - start) * p)));
        }

        // Kills the tweens whose target or id is the given object; returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                if (!Equals(t.target, targetOrId) && !Equals(t.id, targetOrId)) continue;
                if (complete) t.GotoEnd();
                t.DoKill();
                n++;
            }
            return n;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            tweens.Add(t);
            if (!runner)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
            return t;
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        // One frame: every running tween moves on by the frame's time (unscaled for SetUpdate(true)).
        internal static void Step(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active) continue;
                if (t.target is UnityEngine.Object o && !o) { t.active = false; tweens.Remove(t); continue; }
                try { t.Advance(t.independentUpdate ? unscaledDeltaTime : deltaTime); }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: tween killed after an error: " + e);
                    t.active = false;
                    tweens.Remove(t);
                }
            }
        }

        internal static void Clear(DOTweenRunner from)
        {
            if (from != runner) return;
            foreach (var t in tweens) t.active = false;
            tweens.Clear();
            runner = null;
        }

        internal static Coroutine WaitFor(Tween t) => runner ? runner.StartCoroutine(Waiting(t)) : null;

        static IEnumerator Waiting(Tween t)
        {
            while (t.active && !t.complete) yield return null;
        }
    }

    internal class DOTweenRunner : MonoBehaviour
    {
        void Update() => DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime);
        void OnDestroy() => DOTween.Clear(this);
    }
}
