using RSG;

public static class ScreenLockerPromiseExtension
{
    /// <summary>
    /// このIPromiseが完了するまで画面操作をロックする
    /// </summary>
    /// <param name="promise"></param>
    /// <returns></returns>
    public static IPromise WithScreenLock(this IPromise promise)
    {
        // The lock is taken at once, before the promise settles.
        ScreenLocker.Lock();
        // Unlock is chained on both resolution and rejection; a rejection is passed on after
        // unlocking.
        return promise.Then(() => ScreenLocker.Unlock(), ex => { ScreenLocker.Unlock(); throw ex; });
    }

    /// <summary>
    /// このIPromiseが完了するまで画面操作をロックする
    /// </summary>
    /// <param name="promise"></param>
    /// <returns></returns>
    public static IPromise<T> WithScreenLock<T>(this IPromise<T> promise)
    {
        ScreenLocker.Lock();
        // The resolved value is handed on unchanged after unlocking.
        return promise.Then(
            x => { ScreenLocker.Unlock(); return Promise<T>.Resolved(x); },
            ex => { ScreenLocker.Unlock(); return Promise<T>.Rejected(ex); });
    }
}
