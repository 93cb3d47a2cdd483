/*
 * Works like the plain Unity singleton base but derives from Odin's SerializedMonoBehaviour, so
 * subclasses get Odin serialization. Awake registers the first instance as the static Instance and
 * destroys any later duplicate's GameObject. A root-level instance persists across scene loads,
 * and OnDestroy clears the reference only for the registered object.
 */
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// 继承自Odin中的SerializedMonoBehaviour和泛型单例两个组件，使其能够以泛型的方式按需创建以及操作Inspector面板
/// </summary>
public abstract class SerializedMonoSingleton<T> : SerializedMonoBehaviour where T : SerializedMonoSingleton<T>
{
    /// <summary>
    /// 静态实例对象
    /// </summary>
    public static T Instance { get; private set; }

    /// <summary>
    /// 是否已经被实例化
    /// </summary>
    public static bool HasInstance => Instance != null;

    /// <summary>
    /// 虚Awake方法
    /// 在子类中如果有重写Awake方法需要先调用该Awake方法
    /// </summary>
    protected virtual void Awake()
    {
        // 以防场景中有多个该单例对象
        if (Instance != null && Instance != this)
        {
            // DestroyImmediate takes the duplicate's whole GameObject away at once. The return
            // keeps it from replacing Instance.
            DestroyImmediate(gameObject);
            return;
        }

        // 赋值静态实例对象，保证在Awake阶段以及完成了实例化
        Instance = this as T;
        // Only root objects can be marked DontDestroyOnLoad, so an instance under a parent is
        // unloaded with its scene.
        if (transform.parent == null)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// 虚OnDestroy方法
    /// 在子类中如果有重写OnDestroy方法需要先调用该OnDestroy方法
    /// </summary>
    protected virtual void OnDestroy()
    {
        // A destroyed duplicate never matches Instance, so the registered singleton stays
        // reachable.
        if (Instance == this)
            Instance = null;
    }
}
