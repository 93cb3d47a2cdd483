// Working replacement for Google.ProtocolBuffers.InvalidProtocolBufferException: malformed or truncated input.
using System.IO;

namespace Google.ProtocolBuffers
{
    public class InvalidProtocolBufferException : IOException
    {
        public InvalidProtocolBufferException(string message) : base(message)
        {
        }

        public static InvalidProtocolBufferException TruncatedMessage()
        {
            return new InvalidProtocolBufferException("While parsing a protocol message, the input ended unexpectedly in the middle of a field.");
        }

        public static InvalidProtocolBufferException NegativeSize()
        {
            return new InvalidProtocolBufferException("CodedInputStream encountered an embedded string or message which claimed to have negative size.");
        }

        public static InvalidProtocolBufferException MalformedVarint()
        {
            return new InvalidProtocolBufferException("CodedInputStream encountered a malformed varint.");
        }

        public static InvalidProtocolBufferException InvalidTag()
        {
            return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
        }

        public static InvalidProtocolBufferException InvalidEndTag()
        {
            return new InvalidProtocolBufferException("Protocol message end-group tag did not match expected tag.");
        }

        public static InvalidProtocolBufferException InvalidWireType()
        {
            return new InvalidProtocolBufferException("Protocol message tag had invalid wire type.");
        }
    }
}
