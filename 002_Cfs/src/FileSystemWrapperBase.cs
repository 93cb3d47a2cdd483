/*
 * Generic base for a file-storage singleton component. Each concrete subclass T gets its own
 * static instance and initialized flag. The virtual operations return false or null until a
 * subclass overrides them. String load and save convert through UTF-8 and call the binary methods,
 * so a subclass only needs LoadBinary and SaveBinary to support text.
 */
using System.Text;
using UnityEngine;

public class FileSystemWrapperBase<T> : MonoBehaviour where T : FileSystemWrapperBase<T>
{
    /// <summary>
    /// These statics are per closed generic type, so each subclass has its own instance and flag.
    /// </summary>
    protected static T instance_;
    protected static bool initialized_ = false;

    public static T Instance => instance_;
    
    public static bool Initialized => initialized_;

    protected bool LoadInstance()
    {
        if (instance_ != null)
        {
            // Only the duplicate component is destroyed, not its GameObject. The false return
            // tells the caller to skip its own setup.
            Destroy(this);
            return false;
        }

        instance_ = (T)this;
        DontDestroyOnLoad(this);
        return true;
    }

    protected virtual string GetFilepath(string filename)
    {
        return filename;
    }

    public virtual bool IsExist(string filename)
    {
        return false;
    }

    public virtual bool Delete(string filename)
    {
        return false;
    }

    public virtual string LoadString(string filename)
    {
        var data = LoadBinary(filename);
        // A missing file and an empty file both come back as "", so callers cannot tell the two
        // apart from the result.
        if (data == null || data.Length == 0)
            return "";
        return Encoding.UTF8.GetString(data);
    }

    public virtual byte[] LoadBinary(string filename)
    {
        return null;
    }

    public virtual bool SaveString(string filename, string text)
    {
        return SaveBinary(filename, Encoding.UTF8.GetBytes(text));
    }

    public virtual bool SaveBinary(string filename, byte[] data)
    {
        return false;
    }
}
