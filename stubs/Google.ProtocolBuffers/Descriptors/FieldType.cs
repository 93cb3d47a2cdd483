// Working replacement for the Google.ProtocolBuffers.Descriptors namespace: messages only alias it (pbd), so it
// holds nothing callable.
namespace Google.ProtocolBuffers.Descriptors
{
    internal static class FieldType
    {
    }
}
