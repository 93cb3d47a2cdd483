/*
 * Record for one file entry: its path, hash, type and place inside a pack file; both Block and
 * Packed count as IsBlock.
 */
namespace Game
{
  public class FileInfo
  {
    public string Path;
    public Cfs.Hash128 Hash;
    public FileType FileType;
    public string PackFilePath;
    public int Position;
    public int Size;

    public bool IsBlock
    {
      get
      {
        return FileType == FileType.Block || FileType == FileType.Packed;
      }
    }

    public bool IsFile
    {
      get
      {
        return FileType == FileType.File;
      }
    }
  }
}
