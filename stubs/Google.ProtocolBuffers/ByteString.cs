// Working replacement for Google.ProtocolBuffers.ByteString: an immutable byte sequence with value equality.
using System;

namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Less than the library's ByteString is here: there is no string conversion such as
    /// CopyFromUtf8 or ToStringUtf8.
    /// </summary>
    public sealed class ByteString : IEquatable<ByteString>
    {
        private static readonly ByteString empty = new ByteString();
        private readonly byte[] bytes;

        public ByteString()
        {
            bytes = new byte[0];
        }

        private ByteString(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public static ByteString Empty
        {
            get { return empty; }
        }

        public int Length
        {
            get { return bytes.Length; }
        }

        public bool IsEmpty
        {
            get { return bytes.Length == 0; }
        }

        public byte this[int index]
        {
            get { return bytes[index]; }
        }

        public static ByteString CopyFrom(byte[] data)
        {
            return CopyFrom(data, 0, data.Length);
        }

        public static ByteString CopyFrom(byte[] data, int offset, int count)
        {
            byte[] copy = new byte[count];
            Buffer.BlockCopy(data, offset, copy, 0, count);
            return new ByteString(copy);
        }

        internal static ByteString AttachBytes(byte[] data)
        {
            return new ByteString(data);
        }

        internal byte[] RawBytes
        {
            get { return bytes; }
        }

        public byte[] ToByteArray()
        {
            return (byte[])bytes.Clone();
        }

        public bool Equals(ByteString other)
        {
            if (ReferenceEquals(other, null)) return false;
            return ReferenceEquals(this, other) || bytes.AsSpan().SequenceEqual(other.bytes);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ByteString);
        }

        public override int GetHashCode()
        {
            int hash = 23;
            foreach (byte b in bytes) hash = hash * 31 + b;
            return hash;
        }

        public static bool operator ==(ByteString a, ByteString b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(ByteString a, ByteString b)
        {
            return !(a == b);
        }
    }
}
