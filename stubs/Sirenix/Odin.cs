// Stand-in for Odin Inspector (plain): SerializedMonoBehaviour is a plain MonoBehaviour;
// the namespaces the code imports hold the small types it needs.
using System;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedMonoBehaviour : UnityEngine.MonoBehaviour { }
}

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class OdinSerializeAttribute : Attribute { }
}

namespace Sirenix.Utilities
{
    // the code imports the namespace only
    public static class LinqExtensions { }
}
