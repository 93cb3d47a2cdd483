using System;

using RSG;
using Debug = UnityEngine.Debug;

namespace Cfs
{
    public enum CfsState
    {
        None,
        DownloadingIndex,
        DownloadedIndex,
        DownloadingContents,
        Ready,
    }

    /// <summary>
    /// Flags, so one content can be both compressed and crypted. All combines both.
    /// </summary>
    [Flags]
    public enum ContentAttr
    {
        None = 0,
        Compressed = 1 << 0,
        Crypted = 1 << 1,
        All = Compressed | Crypted,
    }
}
