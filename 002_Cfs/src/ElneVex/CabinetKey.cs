using System;
using System.Text;
namespace ElneVex
{
    /// <summary>
    /// 文字列キー
    /// Up to 8 UTF-8 bytes packed most significant first; Position is the number of bytes used.
    /// </summary>
    public struct CabinetKey
    {
        public readonly ulong Value;
        public readonly int Position;

        public CabinetKey(string key)
        {
            byte[] b = Encoding.UTF8.GetBytes(key);
            if (b.Length > 8) { throw new ArgumentException("Key longer than 8 bytes: " + key); }
            Value = 0;
            for (int i = 0; i < b.Length; i++) { Value |= (ulong)b[i] << ((7 - i) * 8); }
            Position = b.Length;
        }

        public static implicit operator ulong(CabinetKey key) { return key.Value; }

        /// <summary>
        /// The first key after every key that starts with this one (exclusive end of a prefix range).
        /// </summary>
        public ulong EndOfPrefix() { return Position >= 8 ? Value + 1 : Value + (1UL << ((8 - Position) * 8)); }

        /// <summary>
        /// Bytes needed to store key most significant first, trailing zero bytes dropped.
        /// </summary>
        public static int GetByteLength(ulong key)
        {
            int len = 8;
            while (len > 0 && (byte)(key >> ((8 - len) * 8)) == 0) { len--; }
            return len;
        }
    }
}
