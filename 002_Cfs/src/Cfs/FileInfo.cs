namespace Cfs
{
    /// <summary>
    /// One file of a bucket index: its name, stored size, size and hash once unpacked, and the
    /// object it is stored as.
    /// </summary>
    public class FileInfo
    {
        public string Filename;
        public int Size;
        public int OrigSize;
        public Hash128 OrigHash;
        public string ObjectName;
    }
}
