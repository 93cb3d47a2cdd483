/*
 * Base for a scene component that registers itself as the one static Instance of its type. Awake
 * keeps the first instance and destroys any later object carrying a duplicate. OnDestroy clears
 * the reference only when the registered instance goes away. Subclasses that override either
 * method must call the base first.
 */
using UnityEngine;

/// <summary>
/// 继承自Unity中的MonoBehavior和泛型单例两个组件，使其能够以泛型的方式按需创建以及操作Inspector面板
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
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
            // The whole GameObject is removed immediately, including any other components on it.
            // The return stops a duplicate from overwriting Instance.
            DestroyImmediate(gameObject);
            return;
        }

        // 赋值静态实例对象，保证在Awake阶段以及完成了实例化
        Instance = this as T;

        // DontDestroyOnLoad works only on root objects, so an instance placed under a parent stays
        // scene-bound.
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
        // Destroying a rejected duplicate leaves the registered Instance intact.
        if (Instance == this)
            Instance = null;
    }
}
