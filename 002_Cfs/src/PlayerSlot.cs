/*
 * A singleton that keeps the PrefsFormatter values in PlayerPrefs.txt through FileSystemWrapper.
 * Start polls each frame until the file system is ready, then loads and deserializes the file and
 * calls InitializedOk.
 */
using System.Collections;
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class PlayerSlot : PrefsFormatter
{
    protected static PlayerSlot instance_ = null;

    private const string FileName = "PlayerPrefs.txt";
    private const bool IsMemoryMappedFile = false;

    public static PlayerSlot Instance {get { return instance_; }}
    
    public string filename { get { return FileName; } }

    private void Awake()
    {
        if(instance_ != null)
        {
            Destroy(this);
            return;
        }
        instance_ = this;
    }

    private IEnumerator Start()
    {
        while(!FileSystemWrapper.Initialized)
        {
            yield return 0;
        }

        PlayerSlot.Deserialize(FileSystemWrapper.Instance.LoadString(FileName));
        InitializedOk();
    }

    static public void DeleteFile()
    {
        FileSystemWrapper.Instance.Delete(FileName);
    }

    static public void Flush()
    {
        // The write is skipped when IsChanged is false, so calling Flush with nothing modified
        // causes no file access.
        if(!PlayerSlot.IsChanged)
        {
            return;
        }
        
        FileSystemWrapper.Instance.SaveString(FileName, PlayerSlot.Serialize());
    }
}
