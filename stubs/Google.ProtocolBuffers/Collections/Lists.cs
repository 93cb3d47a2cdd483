// Working replacement for the Google.ProtocolBuffers.Collections namespace: messages only alias it (pbc), so it
// holds nothing callable.
namespace Google.ProtocolBuffers.Collections
{
    internal static class Lists
    {
    }
}
