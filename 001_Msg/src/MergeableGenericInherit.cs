/// <summary>
/// The untyped result of Mergeable.Inherit(); it converts to an Inherit value of any Mergeable&lt;T&gt;.
/// </summary>
public readonly struct MergeableGenericInherit
{
}
