/*
 * Stores and loads files under the application's persistent data folder. This concrete subclass
 * fills in the base class's virtual file operations. Awake registers the first instance as the
 * shared singleton and marks the system initialized. Later copies are removed by the base logic.
 * Text helpers inherited from the base route through LoadBinary and SaveBinary here.
 */
using System.IO;
using UnityEngine;

public class FileSystemWrapper : FileSystemWrapperBase<FileSystemWrapper>
{
    void Awake()
    {
        // A duplicate component stops here, so initialized_ is set only by the instance that won
        // registration.
        if (!LoadInstance())
            return;
        
        initialized_ = true;
    }

    protected override string GetFilepath(string filename)
    {
        // Every filename is relative to persistentDataPath. A name with slashes, such as
        // "save/a.bin", lands in a subfolder that SaveBinary creates.
        return $"{Application.persistentDataPath}/{filename}";
    }

    public override bool IsExist(string filename)
    {
        return File.Exists(GetFilepath(filename));
    }

    public override bool Delete(string filename)
    {
        // File.Delete does not throw when the file is absent, so this reports true whether or not
        // anything was removed.
        File.Delete(GetFilepath(filename));
        return true;
    }

    public override byte[] LoadBinary(string filename)
    {
        string path = GetFilepath(filename);
        if (File.Exists(path))
        {
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The length is cast to int, so the buffer is sized for files under 2 GB. A
                // missing file skips all of this and returns null.
                int length = (int)fileStream.Length;
                byte[] buffer = new byte[length];
                int bytesRead;
                int len = length;
                int offset = 0;
                while (len > 0)
                {
                    // Read may return fewer bytes than asked for, so the loop advances by the
                    // actual count and reads at most 1024 bytes at a time until the whole length
                    // is filled.
                    bytesRead = fileStream.Read(buffer, offset, Mathf.Min(1024, len));
                    offset += bytesRead;
                    len -= bytesRead;
                }

                return buffer;
            }
        }

        return null;
    }

    public override bool SaveBinary(string filename, byte[] data)
    {
        string path = GetFilepath(filename);
        string dir = Path.GetDirectoryName(path);
        // Creating the directory first lets names with subfolders be saved on a fresh install.
        if (!Directory.Exists(dir))
            Directory.CreateDirectory(dir);

        if (IsExist(filename))
            Delete(filename);

        using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
        using (BinaryWriter writer = new BinaryWriter(fileStream))
        {
            // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix, so LoadBinary
            // reads back exactly what was saved.
            writer.Write(data);
        }

        return true;
    }
}
