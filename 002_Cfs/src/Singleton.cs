using UnityEngine;

/// <summary>
/// 泛型单例基类
/// 支持按需创建实例对象
/// 可选择性地使用回调方法
/// </summary>
public abstract class Singleton<T> where T : Singleton<T>, new()
{
    /// <summary>
    /// 静态实例对象
    /// </summary>
    private static T instance_ = null;
    
    /// <summary>
    /// 获取单例实例对象
    /// </summary>
    public static T Instance
    {
        // Created lazily on first access. There is no locking, so first access from two threads at
        // once can create two instances.
        get
        {
            if (instance_ != null)
                return instance_;

            return getInstance();
        }
    }

    /// <summary>
    /// Checks the field without creating the instance, unlike Instance.
    /// </summary>
    public static bool HasInstance => instance_ != null;

    /// <summary>
    /// 虚Initialize方法
    /// 在实例对象被创建时调用
    /// </summary>
    protected virtual void Initialize() { }

    /// <summary>
    /// 按需创建实例对象
    /// </summary>
    static private T getInstance()
    {
        if (instance_ != null)
            return instance_;

        instance_ = new T();
        // Initialize runs after instance_ is assigned, so code inside Initialize that reads
        // Instance gets this object rather than recursing.
        instance_.Initialize();

        return instance_;
    }
}
