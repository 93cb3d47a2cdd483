// Working replacement for RSG.Promise<T>: resolves once with a value or rejects once with an exception;
// handlers run when it settles (at once when it already has), each step's exception rejects the next.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RSG
{
    public class Promise<T> : IPromise<T>, IPendingPromise<T>
    {
        private struct Handler<V>
        {
            public Action<V> Callback;
            public IRejectable Rejectable;
        }

        private Exception rejectionException;
        private T resolveValue;
        private List<Handler<T>> resolveHandlers;
        private List<Handler<Exception>> rejectHandlers;

        public PromiseState CurState { get; private set; }

        public Promise()
        {
            CurState = PromiseState.Pending;
        }

        public Promise(Action<Action<T>, Action<Exception>> resolver) : this()
        {
            try
            {
                resolver(Resolve, Reject);
            }
            catch (Exception ex)
            {
                Reject(ex);
            }
        }

        public void Resolve(T value)
        {
            // A second Resolve or Reject throws InvalidOperationException in this stub, while RSG
            // throws an exception type of its own, so a catch clause written for either one does
            // not catch the other.
            if (CurState != PromiseState.Pending)
                throw new InvalidOperationException("Attempt to resolve a promise that is already in state: " + CurState);
            resolveValue = value;
            CurState = PromiseState.Resolved;
            var handlers = resolveHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            if (handlers != null)
                foreach (var h in handlers) Invoke(h.Callback, h.Rejectable, value);
        }

        public void Reject(Exception ex)
        {
            if (CurState != PromiseState.Pending)
                throw new InvalidOperationException("Attempt to reject a promise that is already in state: " + CurState);
            rejectionException = ex;
            CurState = PromiseState.Rejected;
            var handlers = rejectHandlers;
            resolveHandlers = null;
            rejectHandlers = null;
            if (handlers != null)
                foreach (var h in handlers) Invoke(h.Callback, h.Rejectable, ex);
        }

        private static void Invoke<V>(Action<V> callback, IRejectable rejectable, V value)
        {
            try
            {
                callback(value);
            }
            catch (Exception ex)
            {
                rejectable.Reject(ex);
            }
        }

        // Runs the matching handler now when settled, otherwise when the promise settles; a throwing
        // handler rejects resultPromise.
        private void ActionHandlers(IRejectable resultPromise, Action<T> resolveHandler, Action<Exception> rejectHandler)
        {
            if (CurState == PromiseState.Resolved)
            {
                Invoke(resolveHandler, resultPromise, resolveValue);
            }
            else if (CurState == PromiseState.Rejected)
            {
                Invoke(rejectHandler, resultPromise, rejectionException);
            }
            else
            {
                (resolveHandlers ??= new List<Handler<T>>()).Add(new Handler<T> { Callback = resolveHandler, Rejectable = resultPromise });
                (rejectHandlers ??= new List<Handler<Exception>>()).Add(new Handler<Exception> { Callback = rejectHandler, Rejectable = resultPromise });
            }
        }

        public void Done(Action<T> onResolved, Action<Exception> onRejected)
        {
            Then(onResolved, onRejected).Catch(ex => Promise.PropagateUnhandledException(this, ex));
        }

        public void Done(Action<T> onResolved)
        {
            Then(onResolved).Catch(ex => Promise.PropagateUnhandledException(this, ex));
        }

        public void Done()
        {
            Catch(ex => Promise.PropagateUnhandledException(this, ex));
        }

        public IPromise<T> Catch(Action<Exception> onRejected)
        {
            var resultPromise = new Promise<T>();
            ActionHandlers(resultPromise, v => resultPromise.Resolve(v), ex =>
            {
                onRejected(ex);
                resultPromise.Resolve(default(T));
            });
            return resultPromise;
        }

        public IPromise<T> Catch(Func<Exception, T> onRejected)
        {
            var resultPromise = new Promise<T>();
            ActionHandlers(resultPromise, v => resultPromise.Resolve(v), ex => resultPromise.Resolve(onRejected(ex)));
            return resultPromise;
        }

        public IPromise<R> Then<R>(Func<T, IPromise<R>> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Func<T, IPromise> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Action<T> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise<R> Then<R>(Func<T, IPromise<R>> onResolved, Func<Exception, IPromise<R>> onRejected)
        {
            var resultPromise = new Promise<R>();
            ActionHandlers(resultPromise,
                v => onResolved(v).Then(r => resultPromise.Resolve(r), e => resultPromise.Reject(e)),
                ex =>
                {
                    if (onRejected == null)
                        resultPromise.Reject(ex);
                    else
                        onRejected(ex).Then(r => resultPromise.Resolve(r), e => resultPromise.Reject(e));
                });
            return resultPromise;
        }

        public IPromise Then(Func<T, IPromise> onResolved, Action<Exception> onRejected)
        {
            var resultPromise = new Promise();
            ActionHandlers(resultPromise,
                v =>
                {
                    if (onResolved == null)
                        resultPromise.Resolve();
                    else
                        onResolved(v).Then(() => resultPromise.Resolve(), e => resultPromise.Reject(e));
                },
                ex => Promise.HandleRejection(resultPromise, onRejected, ex));
            return resultPromise;
        }

        public IPromise Then(Action<T> onResolved, Action<Exception> onRejected)
        {
            var resultPromise = new Promise();
            ActionHandlers(resultPromise,
                v =>
                {
                    onResolved?.Invoke(v);
                    resultPromise.Resolve();
                },
                ex => Promise.HandleRejection(resultPromise, onRejected, ex));
            return resultPromise;
        }

        public IPromise<R> Then<R>(Func<T, R> transform)
        {
            return Then(v => Promise<R>.Resolved(transform(v)));
        }

        public IPromise<T> Finally(Action onComplete)
        {
            var resultPromise = new Promise<T>();
            ActionHandlers(resultPromise,
                v =>
                {
                    onComplete();
                    resultPromise.Resolve(v);
                },
                ex =>
                {
                    onComplete();
                    resultPromise.Reject(ex);
                });
            return resultPromise;
        }

        public IPromise ContinueWith(Func<IPromise> onComplete)
        {
            return Then(v => { }, ex => { }).Then(onComplete);
        }

        public IPromise<R> ContinueWith<R>(Func<IPromise<R>> onComplete)
        {
            return Then(v => { }, ex => { }).Then(onComplete);
        }

        public static IPromise<T> Resolved(T value)
        {
            var promise = new Promise<T>();
            promise.Resolve(value);
            return promise;
        }

        public static IPromise<T> Rejected(Exception ex)
        {
            var promise = new Promise<T>();
            promise.Reject(ex);
            return promise;
        }

        /// <summary>Resolves with every value, in order, once all resolve; rejects with the first rejection.</summary>
        public static IPromise<IEnumerable<T>> All(params IPromise<T>[] promises)
        {
            return All((IEnumerable<IPromise<T>>)promises);
        }

        public static IPromise<IEnumerable<T>> All(IEnumerable<IPromise<T>> promises)
        {
            var list = promises.ToArray();
            var resultPromise = new Promise<IEnumerable<T>>();
            if (list.Length == 0)
            {
                resultPromise.Resolve(new T[0]);
                return resultPromise;
            }
            var results = new T[list.Length];
            int remaining = list.Length;
            for (int i = 0; i < list.Length; i++)
            {
                int index = i;
                list[i].Done(v =>
                {
                    results[index] = v;
                    if (--remaining == 0 && resultPromise.CurState == PromiseState.Pending)
                        resultPromise.Resolve(results);
                }, ex =>
                {
                    if (resultPromise.CurState == PromiseState.Pending)
                        resultPromise.Reject(ex);
                });
            }
            return resultPromise;
        }

        /// <summary>Settles like the first of the promises to settle.</summary>
        public static IPromise<T> Race(params IPromise<T>[] promises)
        {
            return Race((IEnumerable<IPromise<T>>)promises);
        }

        public static IPromise<T> Race(IEnumerable<IPromise<T>> promises)
        {
            var list = promises.ToArray();
            if (list.Length == 0)
                throw new InvalidOperationException("At least 1 input promise must be provided for Race");
            var resultPromise = new Promise<T>();
            foreach (var p in list)
            {
                p.Done(v =>
                {
                    if (resultPromise.CurState == PromiseState.Pending) resultPromise.Resolve(v);
                }, ex =>
                {
                    if (resultPromise.CurState == PromiseState.Pending) resultPromise.Reject(ex);
                });
            }
            return resultPromise;
        }
    }
}
