/*
 * Immutable 128-bit value built from 16 raw bytes, with value equality and hex text.
 */
using System;

namespace Cfs
{
    /// <summary>
    /// 128-bit content hash; ToString gives its 16 bytes as 32 lowercase hex digits in order.
    /// </summary>
    public struct Hash128 : IEquatable<Hash128>
    {
        private readonly ulong hi_;
        private readonly ulong lo_;

        public Hash128(byte[] buf, int offset, int len)
        {
            hi_ = 0; lo_ = 0;
            // Reads big-endian: byte offset fills the top of hi_ and offset+8 the top of lo_. For
            // example, bytes 00 to 0F give hi_ 0x0001020304050607, and ToString returns them in
            // order.
            for (int i = 0; i < 8; i++)
            {
                hi_ = (hi_ << 8) | buf[offset + i];
                lo_ = (lo_ << 8) | buf[offset + 8 + i];
            }
        }

        public bool Equals(Hash128 other) { return hi_ == other.hi_ && lo_ == other.lo_; }
        public override bool Equals(object obj) { return obj is Hash128 && Equals((Hash128)obj); }
        /// <summary>
        /// XOR folds the halves, so equal values always give equal codes.
        /// </summary>
        public override int GetHashCode() { return (hi_ ^ lo_).GetHashCode(); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
        public override string ToString() { return hi_.ToString("x16") + lo_.ToString("x16"); }
    }
}
