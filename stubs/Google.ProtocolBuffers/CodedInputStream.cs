// Working replacement for Google.ProtocolBuffers.CodedInputStream: reads the protobuf wire format from a
// byte array or a stream, with ref readers, length limits and field skipping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Unlike the library's CodedInputStream, this one keeps no nesting depth and no total size, so
    /// it has no recursion limit or size limit to throw on.
    /// </summary>
    public sealed class CodedInputStream
    {
        private const int BufferSize = 4096;

        private readonly byte[] buffer;
        private readonly Stream input;
        private int bufferPos;
        private int bufferSize;
        // Absolute position of buffer[0]; positions and limits count from the start of the input.
        private int bufferBase;
        private int currentLimit = int.MaxValue;
        private uint lastTag;

        private CodedInputStream(byte[] buffer, int offset, int length)
        {
            this.buffer = buffer;
            bufferPos = offset;
            bufferSize = offset + length;
            bufferBase = -offset;
            currentLimit = length;
        }

        private CodedInputStream(Stream input)
        {
            this.input = input;
            buffer = new byte[BufferSize];
        }

        public static CodedInputStream CreateInstance(byte[] buf)
        {
            return new CodedInputStream(buf, 0, buf.Length);
        }

        public static CodedInputStream CreateInstance(byte[] buf, int offset, int length)
        {
            return new CodedInputStream(buf, offset, length);
        }

        public static CodedInputStream CreateInstance(Stream input)
        {
            return new CodedInputStream(input);
        }

        /// <summary>Bytes consumed so far.</summary>
        public int Position
        {
            get { return bufferBase + bufferPos; }
        }

        /// <summary>
        /// When a stream ends inside a pushed limit this throws, where the library's IsAtEnd just
        /// reports the end.
        /// </summary>
        public bool IsAtEnd
        {
            get
            {
                if (Position == currentLimit) return true;
                if (bufferPos < bufferSize || Refill()) return false;
                // A stream ended before a pushed limit was reached.
                if (currentLimit != int.MaxValue) throw InvalidProtocolBufferException.TruncatedMessage();
                return true;
            }
        }

        private bool Refill()
        {
            if (input == null) return false;
            bufferBase += bufferSize;
            bufferPos = 0;
            bufferSize = input.Read(buffer, 0, buffer.Length);
            if (bufferSize <= 0)
            {
                bufferSize = 0;
                return false;
            }
            return true;
        }

        public int PushLimit(int byteLimit)
        {
            if (byteLimit < 0) throw InvalidProtocolBufferException.NegativeSize();
            int newLimit = Position + byteLimit;
            if (newLimit > currentLimit) throw InvalidProtocolBufferException.TruncatedMessage();
            int oldLimit = currentLimit;
            currentLimit = newLimit;
            return oldLimit;
        }

        public void PopLimit(int oldLimit)
        {
            currentLimit = oldLimit;
        }

        public void CheckLastTagWas(uint value)
        {
            if (lastTag != value) throw InvalidProtocolBufferException.InvalidEndTag();
        }

        // ---- raw reads ----

        public byte ReadRawByte()
        {
            if (Position >= currentLimit) throw InvalidProtocolBufferException.TruncatedMessage();
            if (bufferPos == bufferSize && !Refill()) throw InvalidProtocolBufferException.TruncatedMessage();
            return buffer[bufferPos++];
        }

        public byte[] ReadRawBytes(int size)
        {
            if (size < 0) throw InvalidProtocolBufferException.NegativeSize();
            byte[] result = new byte[size];
            ReadRaw(result, size);
            return result;
        }

        public void SkipRawBytes(int size)
        {
            ReadRaw(null, size);
        }

        // Copies size bytes into target (or drops them when target is null).
        private void ReadRaw(byte[] target, int size)
        {
            if (size < 0) throw InvalidProtocolBufferException.NegativeSize();
            if ((long)Position + size > currentLimit) throw InvalidProtocolBufferException.TruncatedMessage();
            int done = 0;
            while (done < size)
            {
                if (bufferPos == bufferSize && !Refill()) throw InvalidProtocolBufferException.TruncatedMessage();
                int n = Math.Min(size - done, bufferSize - bufferPos);
                if (target != null) Buffer.BlockCopy(buffer, bufferPos, target, done, n);
                bufferPos += n;
                done += n;
            }
        }

        public uint ReadRawVarint32()
        {
            return (uint)ReadRawVarint64();
        }

        public ulong ReadRawVarint64()
        {
            ulong result = 0;
            for (int shift = 0; shift < 64; shift += 7)
            {
                byte b = ReadRawByte();
                result |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0) return result;
            }
            throw InvalidProtocolBufferException.MalformedVarint();
        }

        public uint ReadRawLittleEndian32()
        {
            uint b1 = ReadRawByte(), b2 = ReadRawByte(), b3 = ReadRawByte(), b4 = ReadRawByte();
            return b1 | (b2 << 8) | (b3 << 16) | (b4 << 24);
        }

        public ulong ReadRawLittleEndian64()
        {
            ulong lo = ReadRawLittleEndian32();
            ulong hi = ReadRawLittleEndian32();
            return lo | (hi << 32);
        }

        // ---- tags and skipping ----

        /// <summary>Reads the next field tag; false (tag 0) at the end of the input or the current limit.</summary>
        public bool ReadTag(ref uint fieldTag)
        {
            if (IsAtEnd)
            {
                lastTag = 0;
                fieldTag = 0;
                return false;
            }
            lastTag = ReadRawVarint32();
            if (lastTag == 0) throw InvalidProtocolBufferException.InvalidTag();
            fieldTag = lastTag;
            return true;
        }

        /// <summary>Skips the field whose tag was read last; false when that tag ends a group.</summary>
        public bool SkipField()
        {
            uint tag = lastTag;
            switch (WireFormat.GetTagWireType(tag))
            {
                case WireFormat.WireType.Varint:
                    ReadRawVarint64();
                    return true;
                case WireFormat.WireType.Fixed64:
                    SkipRawBytes(8);
                    return true;
                case WireFormat.WireType.LengthDelimited:
                    SkipRawBytes((int)ReadRawVarint32());
                    return true;
                case WireFormat.WireType.StartGroup:
                    SkipMessage();
                    CheckLastTagWas(WireFormat.MakeTag(WireFormat.GetTagFieldNumber(tag), WireFormat.WireType.EndGroup));
                    return true;
                case WireFormat.WireType.EndGroup:
                    return false;
                case WireFormat.WireType.Fixed32:
                    SkipRawBytes(4);
                    return true;
                default:
                    throw InvalidProtocolBufferException.InvalidWireType();
            }
        }

        /// <summary>Skips fields up to the end of the input or an end-group tag.</summary>
        public void SkipMessage()
        {
            uint tag = 0;
            while (ReadTag(ref tag))
            {
                if (!SkipField()) return;
            }
        }

        // ---- scalar fields ----

        public bool ReadInt32(ref int value)
        {
            value = (int)ReadRawVarint32();
            return true;
        }

        public bool ReadUInt32(ref uint value)
        {
            value = ReadRawVarint32();
            return true;
        }

        public bool ReadInt64(ref long value)
        {
            value = (long)ReadRawVarint64();
            return true;
        }

        public bool ReadUInt64(ref ulong value)
        {
            value = ReadRawVarint64();
            return true;
        }

        public bool ReadSInt32(ref int value)
        {
            uint n = ReadRawVarint32();
            value = (int)(n >> 1) ^ -(int)(n & 1);
            return true;
        }

        public bool ReadFixed32(ref uint value)
        {
            value = ReadRawLittleEndian32();
            return true;
        }

        public bool ReadFixed64(ref ulong value)
        {
            value = ReadRawLittleEndian64();
            return true;
        }

        public bool ReadFloat(ref float value)
        {
            value = BitConverter.Int32BitsToSingle((int)ReadRawLittleEndian32());
            return true;
        }

        public bool ReadDouble(ref double value)
        {
            value = BitConverter.Int64BitsToDouble((long)ReadRawLittleEndian64());
            return true;
        }

        public bool ReadBool(ref bool value)
        {
            value = ReadRawVarint64() != 0;
            return true;
        }

        public bool ReadString(ref string value)
        {
            value = Encoding.UTF8.GetString(ReadRawBytes((int)ReadRawVarint32()));
            return true;
        }

        public bool ReadBytes(ref ByteString value)
        {
            value = ByteString.AttachBytes(ReadRawBytes((int)ReadRawVarint32()));
            return true;
        }

        public bool ReadEnum<T>(ref T value) where T : struct, Enum
        {
            // Any number is cast to T, whether T defines it or not, whereas the library's ReadEnum
            // returns false for an undefined number and hands it back separately.
            value = (T)Enum.ToObject(typeof(T), (int)ReadRawVarint32());
            return true;
        }

        /// <summary>Merges a length-delimited embedded message into builder.</summary>
        public bool ReadMessage(Message builder)
        {
            int length = (int)ReadRawVarint32();
            int oldLimit = PushLimit(length);
            builder.MergeFrom(this);
            CheckLastTagWas(0);
            PopLimit(oldLimit);
            return true;
        }

        // ---- repeated fields (the tag of the first element has been read) ----

        public void ReadMessageArray<T>(uint fieldTag, ICollection<T> list, Func<T> factory) where T : Message
        {
            // This reads one element per call. ReadStringArray does the same, and the primitive
            // readers read one value or one packed run per call. The library's array readers go on
            // while the next tag is the same field.
            T message = factory();
            ReadMessage(message);
            list.Add(message);
        }

        public void ReadStringArray(uint fieldTag, ICollection<string> list)
        {
            string value = null;
            ReadString(ref value);
            list.Add(value);
        }

        public void ReadFloatArray(uint fieldTag, ICollection<float> list)
        {
            ReadPrimitiveArray(fieldTag, list, ReadFloat);
        }

        public void ReadInt32Array(uint fieldTag, ICollection<int> list)
        {
            ReadPrimitiveArray(fieldTag, list, ReadInt32);
        }

        public void ReadUInt32Array(uint fieldTag, ICollection<uint> list)
        {
            ReadPrimitiveArray(fieldTag, list, ReadUInt32);
        }

        public void ReadBoolArray(uint fieldTag, ICollection<bool> list)
        {
            ReadPrimitiveArray(fieldTag, list, ReadBool);
        }

        private delegate bool Reader<T>(ref T value);

        // A length-delimited tag carries a packed run of values; any other tag carries one value.
        private void ReadPrimitiveArray<T>(uint fieldTag, ICollection<T> list, Reader<T> read)
        {
            T value = default(T);
            if (WireFormat.GetTagWireType(fieldTag) == WireFormat.WireType.LengthDelimited)
            {
                int oldLimit = PushLimit((int)ReadRawVarint32());
                while (!IsAtEnd)
                {
                    read(ref value);
                    list.Add(value);
                }
                PopLimit(oldLimit);
            }
            else
            {
                read(ref value);
                list.Add(value);
            }
        }
    }
}
