/// <summary>
/// Pairs a value with an Overrided flag so a setting can either replace an inherited one or defer
/// to it: Merge returns the merging value only when it overrides, and the base otherwise. A plain T
/// converts to an overriding value, while the non-generic Mergeable.Inherit() and a default struct
/// both carry Overrided false and a default value.
/// </summary>
public readonly struct Mergeable<T>
{
	public readonly bool Overrided;

	public readonly T Value;

	public Mergeable(T val)
	{
		Value = val;
		Overrided = true;
	}

	public Mergeable(bool overrided, T val)
	{
		Value = val;
		Overrided = overrided;
	}

	public static implicit operator Mergeable<T>(T val)
	{
		return new Mergeable<T>(val);
	}

	public static implicit operator Mergeable<T>(MergeableGenericInherit val)
	{
		return new Mergeable<T>(false, default(T));
	}
}

public static class Mergeable
{
	public static Mergeable<T> Create<T>(T val)
	{
		return new Mergeable<T>(val);
	}

	public static Mergeable<T> Create<T>(bool overrided, T val)
	{
		return new Mergeable<T>(overrided, val);
	}

	public static Mergeable<T> Inherit<T>()
	{
		return new Mergeable<T>();
	}

	public static MergeableGenericInherit Inherit()
	{
		return new MergeableGenericInherit();
	}

	public static Mergeable<T> Merge<T>(Mergeable<T> base_, Mergeable<T> merging)
	{
		if (merging.Overrided)
			return merging;
		else
			return base_;
	}
}
