using System;
namespace ElneVex
{
    /// <summary>
    /// バイト列の一部分
    /// Shared spans point into a buffer that must not change (a storage or read buffer);
    /// the default value (RawData null) means no value.
    /// </summary>
    public struct ByteSpan
    {
        public readonly byte[] RawData;
        public readonly int Start;
        public readonly int Length;
        public readonly bool Shared;

        public ByteSpan(byte[] raw, int start, int len, bool shared) { RawData = raw; Start = start; Length = len; Shared = shared; }

        /// <summary>
        /// Returns a span safe to keep: a shared one as is, otherwise a shared copy.
        /// </summary>
        public ByteSpan Freeze() { return (RawData == null || Shared) ? this : new ByteSpan(copy(), 0, Length, true); }
        /// <summary>
        /// Returns a span over its own copy of the bytes.
        /// </summary>
        public ByteSpan Unshare() { return (RawData == null || !Shared) ? this : new ByteSpan(copy(), 0, Length, false); }

        private byte[] copy() { var b = new byte[Length]; Buffer.BlockCopy(RawData, Start, b, 0, Length); return b; }
    }
}
