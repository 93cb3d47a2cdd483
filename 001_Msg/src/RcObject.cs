using System;

/// <summary>
/// An object taken from a loaded resource, holding that resource while in use. Dispose lets both
/// go; Value is null afterwards.
/// </summary>
public class RcObject<T> : IDisposable where T : class
{
    public ResourceCache.AssetBundleResource Resource { get; private set; }
    public T Value { get; private set; }

    public RcObject(ResourceCache.AssetBundleResource resource, T value)
    {
        Resource = resource;
        Value = value;
    }

    public void Dispose()
    {
        Resource = null;
        Value = null;
    }
}
