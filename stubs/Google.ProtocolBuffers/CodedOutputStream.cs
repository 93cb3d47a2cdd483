// Working replacement for Google.ProtocolBuffers.CodedOutputStream: writes the protobuf wire format to a
// byte array or a stream; the Compute*Size functions give the byte counts the writers produce.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers
{
    public sealed class CodedOutputStream
    {
        private const int BufferSize = 4096;
        private const int LittleEndian32Size = 4;
        private const int LittleEndian64Size = 8;

        private readonly byte[] buffer;
        private readonly int limit;
        private int position;
        private readonly Stream output;

        private CodedOutputStream(byte[] buffer, int offset, int length)
        {
            this.buffer = buffer;
            position = offset;
            limit = offset + length;
        }

        private CodedOutputStream(Stream output)
        {
            this.output = output;
            buffer = new byte[BufferSize];
            limit = buffer.Length;
        }

        public static CodedOutputStream CreateInstance(Stream output)
        {
            return new CodedOutputStream(output);
        }

        public static CodedOutputStream CreateInstance(byte[] flatArray)
        {
            return new CodedOutputStream(flatArray, 0, flatArray.Length);
        }

        public static CodedOutputStream CreateInstance(byte[] flatArray, int offset, int length)
        {
            return new CodedOutputStream(flatArray, offset, length);
        }

        /// <summary>Free bytes left in an array target.</summary>
        public int SpaceLeft
        {
            get
            {
                if (output != null) throw new InvalidOperationException("SpaceLeft can only be called on CodedOutputStreams that are writing to a flat array.");
                return limit - position;
            }
        }

        public void CheckNoSpaceLeft()
        {
            if (SpaceLeft != 0) throw new InvalidOperationException("Did not write as much data as expected.");
        }

        public void Flush()
        {
            if (output != null)
            {
                output.Write(buffer, 0, position);
                position = 0;
                output.Flush();
            }
        }

        private void RefreshBuffer()
        {
            if (output == null) throw new OutOfSpaceException();
            output.Write(buffer, 0, position);
            position = 0;
        }

        public sealed class OutOfSpaceException : IOException
        {
            internal OutOfSpaceException() : base("CodedOutputStream was writing to a flat byte array and ran out of space.")
            {
            }
        }

        // ---- raw writes ----

        public void WriteRawByte(byte value)
        {
            if (position == limit) RefreshBuffer();
            buffer[position++] = value;
        }

        public void WriteRawBytes(byte[] value)
        {
            WriteRawBytes(value, 0, value.Length);
        }

        public void WriteRawBytes(byte[] value, int offset, int length)
        {
            while (length > 0)
            {
                if (position == limit) RefreshBuffer();
                int n = Math.Min(length, limit - position);
                Buffer.BlockCopy(value, offset, buffer, position, n);
                position += n;
                offset += n;
                length -= n;
            }
        }

        public void WriteRawVarint32(uint value)
        {
            WriteRawVarint64(value);
        }

        public void WriteRawVarint64(ulong value)
        {
            while (value > 0x7F)
            {
                WriteRawByte((byte)((value & 0x7F) | 0x80));
                value >>= 7;
            }
            WriteRawByte((byte)value);
        }

        public void WriteRawLittleEndian32(uint value)
        {
            WriteRawByte((byte)value);
            WriteRawByte((byte)(value >> 8));
            WriteRawByte((byte)(value >> 16));
            WriteRawByte((byte)(value >> 24));
        }

        public void WriteRawLittleEndian64(ulong value)
        {
            WriteRawLittleEndian32((uint)value);
            WriteRawLittleEndian32((uint)(value >> 32));
        }

        public void WriteTag(int fieldNumber, WireFormat.WireType type)
        {
            WriteRawVarint32(WireFormat.MakeTag(fieldNumber, type));
        }

        // ---- values without tags ----

        private void WriteInt32NoTag(int value)
        {
            if (value >= 0) WriteRawVarint32((uint)value);
            else WriteRawVarint64((ulong)(long)value);
        }

        private void WriteStringNoTag(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            WriteRawVarint32((uint)bytes.Length);
            WriteRawBytes(bytes);
        }

        private void WriteMessageNoTag(Message value)
        {
            WriteRawVarint32((uint)value.SerializedSize);
            value.WriteTo(this);
        }

        // ---- fields ----

        public void WriteInt32(int fieldNumber, int value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteInt32NoTag(value);
        }

        public void WriteUInt32(int fieldNumber, uint value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteRawVarint32(value);
        }

        public void WriteInt64(int fieldNumber, long value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteRawVarint64((ulong)value);
        }

        public void WriteUInt64(int fieldNumber, ulong value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteRawVarint64(value);
        }

        public void WriteSInt32(int fieldNumber, int value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteRawVarint32(EncodeZigZag32(value));
        }

        public void WriteFixed32(int fieldNumber, uint value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Fixed32);
            WriteRawLittleEndian32(value);
        }

        public void WriteFixed64(int fieldNumber, ulong value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Fixed64);
            WriteRawLittleEndian64(value);
        }

        public void WriteFloat(int fieldNumber, float value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Fixed32);
            WriteRawLittleEndian32((uint)BitConverter.SingleToInt32Bits(value));
        }

        public void WriteDouble(int fieldNumber, double value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Fixed64);
            WriteRawLittleEndian64((ulong)BitConverter.DoubleToInt64Bits(value));
        }

        public void WriteBool(int fieldNumber, bool value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteRawByte(value ? (byte)1 : (byte)0);
        }

        public void WriteString(int fieldNumber, string value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited);
            WriteStringNoTag(value);
        }

        public void WriteBytes(int fieldNumber, ByteString value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited);
            WriteRawVarint32((uint)value.Length);
            WriteRawBytes(value.RawBytes);
        }

        /// <summary>Writes an enum field from its number; rawValue is the enum value itself (unused on the wire).</summary>
        public void WriteEnum(int fieldNumber, int value, object rawValue)
        {
            WriteTag(fieldNumber, WireFormat.WireType.Varint);
            WriteInt32NoTag(value);
        }

        public void WriteMessage(int fieldNumber, Message value)
        {
            WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited);
            WriteMessageNoTag(value);
        }

        // ---- repeated fields, unpacked: one tagged field per element ----

        public void WriteMessageArray<T>(int fieldNumber, IEnumerable<T> list) where T : Message
        {
            foreach (T value in list) WriteMessage(fieldNumber, value);
        }

        public void WriteStringArray(int fieldNumber, IEnumerable<string> list)
        {
            foreach (string value in list) WriteString(fieldNumber, value);
        }

        public void WriteFloatArray(int fieldNumber, IEnumerable<float> list)
        {
            foreach (float value in list) WriteFloat(fieldNumber, value);
        }

        public void WriteInt32Array(int fieldNumber, IEnumerable<int> list)
        {
            foreach (int value in list) WriteInt32(fieldNumber, value);
        }

        public void WriteUInt32Array(int fieldNumber, IEnumerable<uint> list)
        {
            foreach (uint value in list) WriteUInt32(fieldNumber, value);
        }

        public void WriteBoolArray(int fieldNumber, IEnumerable<bool> list)
        {
            foreach (bool value in list) WriteBool(fieldNumber, value);
        }

        // ---- sizes ----

        public static uint EncodeZigZag32(int n)
        {
            return (uint)((n << 1) ^ (n >> 31));
        }

        public static int ComputeRawVarint32Size(uint value)
        {
            return ComputeRawVarint64Size(value);
        }

        public static int ComputeRawVarint64Size(ulong value)
        {
            int size = 1;
            while (value > 0x7F)
            {
                value >>= 7;
                size++;
            }
            return size;
        }

        public static int ComputeTagSize(int fieldNumber)
        {
            return ComputeRawVarint32Size(WireFormat.MakeTag(fieldNumber, 0));
        }

        private static int ComputeInt32SizeNoTag(int value)
        {
            return value >= 0 ? ComputeRawVarint32Size((uint)value) : 10;
        }

        private static int ComputeLengthDelimitedSize(int fieldNumber, int length)
        {
            return ComputeTagSize(fieldNumber) + ComputeRawVarint32Size((uint)length) + length;
        }

        public static int ComputeInt32Size(int fieldNumber, int value)
        {
            return ComputeTagSize(fieldNumber) + ComputeInt32SizeNoTag(value);
        }

        public static int ComputeUInt32Size(int fieldNumber, uint value)
        {
            return ComputeTagSize(fieldNumber) + ComputeRawVarint32Size(value);
        }

        public static int ComputeInt64Size(int fieldNumber, long value)
        {
            return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size((ulong)value);
        }

        public static int ComputeUInt64Size(int fieldNumber, ulong value)
        {
            return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size(value);
        }

        public static int ComputeSInt32Size(int fieldNumber, int value)
        {
            return ComputeTagSize(fieldNumber) + ComputeRawVarint32Size(EncodeZigZag32(value));
        }

        public static int ComputeFixed32Size(int fieldNumber, uint value)
        {
            return ComputeTagSize(fieldNumber) + LittleEndian32Size;
        }

        public static int ComputeFixed64Size(int fieldNumber, ulong value)
        {
            return ComputeTagSize(fieldNumber) + LittleEndian64Size;
        }

        public static int ComputeFloatSize(int fieldNumber, float value)
        {
            return ComputeTagSize(fieldNumber) + LittleEndian32Size;
        }

        public static int ComputeDoubleSize(int fieldNumber, double value)
        {
            return ComputeTagSize(fieldNumber) + LittleEndian64Size;
        }

        public static int ComputeBoolSize(int fieldNumber, bool value)
        {
            return ComputeTagSize(fieldNumber) + 1;
        }

        public static int ComputeStringSize(int fieldNumber, string value)
        {
            return ComputeLengthDelimitedSize(fieldNumber, Encoding.UTF8.GetByteCount(value));
        }

        public static int ComputeBytesSize(int fieldNumber, ByteString value)
        {
            return ComputeLengthDelimitedSize(fieldNumber, value.Length);
        }

        public static int ComputeEnumSize(int fieldNumber, int value)
        {
            return ComputeTagSize(fieldNumber) + ComputeInt32SizeNoTag(value);
        }

        public static int ComputeMessageSize(int fieldNumber, Message value)
        {
            return ComputeLengthDelimitedSize(fieldNumber, value.SerializedSize);
        }
    }
}
