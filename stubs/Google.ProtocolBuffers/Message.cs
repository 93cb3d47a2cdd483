// Working replacement for Google.ProtocolBuffers.Message: base of the generated messages (lightweight runtime form).
using System.IO;

namespace Google.ProtocolBuffers
{
    public abstract class Message
    {
        public abstract void Init();

        public abstract void Finish();

        public abstract void MergeFrom(CodedInputStream input);

        public abstract void WriteTo(CodedOutputStream output);

        public abstract int SerializedSize { get; }

        public void MergeFrom(byte[] data)
        {
            CodedInputStream input = CodedInputStream.CreateInstance(data);
            MergeFrom(input);
            input.CheckLastTagWas(0);
        }

        public void MergeFrom(Stream stream)
        {
            CodedInputStream input = CodedInputStream.CreateInstance(stream);
            MergeFrom(input);
            input.CheckLastTagWas(0);
        }

        public byte[] ToByteArray()
        {
            byte[] result = new byte[SerializedSize];
            CodedOutputStream output = CodedOutputStream.CreateInstance(result);
            WriteTo(output);
            output.CheckNoSpaceLeft();
            return result;
        }

        public void WriteTo(Stream stream)
        {
            CodedOutputStream output = CodedOutputStream.CreateInstance(stream);
            WriteTo(output);
            output.Flush();
        }
    }
}
