/// <summary>
/// A random number source that can be seeded, so the same seed gives the same sequence.
/// </summary>
public abstract class RandomBase
{
    public abstract uint NextUInt();

    /// <summary>
    /// An int from min up to, but not including, maxExclusive.
    /// </summary>
    public int RangeInt(int min, int maxExclusive)
    {
        if (maxExclusive <= min)
            return min;
        return min + (int)(NextUInt() % (uint)(maxExclusive - min));
    }
}
