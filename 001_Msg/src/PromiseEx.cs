using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace RSG
{
    /// <summary>
    /// Bridges between promises and the engine's coroutines, downloads and tweens. Coroutines run
    /// on a hidden runner object made when first needed.
    /// </summary>
    public static class PromiseEx
    {
        class Runner : MonoBehaviour
        {
        }

        static Runner runner_;

        static Coroutine run(IEnumerator routine)
        {
            if (runner_ == null)
            {
                var obj = new GameObject("PromiseEx");
                UnityEngine.Object.DontDestroyOnLoad(obj);
                runner_ = obj.AddComponent<Runner>();
            }
            return runner_.StartCoroutine(routine);
        }

        /// <summary>
        /// Downloads url; resolves with the finished WWW, also on an error (see its error).
        /// </summary>
        public static IPromise<WWW> StartWWW(this string url)
        {
            var p = new Promise<WWW>();
            run(waitWWW(new WWW(url), p));
            return p;
        }

        static IEnumerator waitWWW(WWW www, Promise<WWW> p)
        {
            while (!www.isDone)
            {
                yield return null;
            }
            p.Resolve(www);
        }

        public static IPromise AsPromise(this IEnumerator routine)
        {
            var p = new Promise();
            run(runThen(routine, p));
            return p;
        }

        public static IPromise AsPromise(this WaitUntil until)
        {
            return AsPromise(wait(until));
        }

        static IEnumerator wait(object instruction)
        {
            yield return instruction;
        }

        static IEnumerator runThen(IEnumerator routine, Promise p)
        {
            yield return routine;
            p.Resolve();
        }

        public static IPromise AsPromise(this Tween tween)
        {
            var p = new Promise();
            tween.OnComplete(() => p.Resolve());
            return p;
        }

        /// <summary>
        /// Runs until the promise settles; a rejection is logged.
        /// </summary>
        public static IEnumerator AsCoroutine(this IPromise promise)
        {
            var done = false;
            promise.Then(() => done = true, e =>
            {
                Debug.LogException(e);
                done = true;
            });
            while (!done)
            {
                yield return null;
            }
        }
    }
}
