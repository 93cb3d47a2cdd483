/// <summary>
/// Xorshift128 generator seeded from two ints.
/// </summary>
public class RandomXS : RandomBase
{
    private uint x, y, z, w;

    public RandomXS(int seed, int seed2)
    {
        x = (uint)seed ^ 123456789u;
        y = (uint)seed2 ^ 362436069u;
        z = 521288629u;
        w = 88675123u;
    }

    /// <summary>
    /// Shifts the four words along and mixes the oldest into the newest, so the same two seeds
    /// always give the same sequence of w values.
    /// </summary>
    public override uint NextUInt()
    {
        uint t = x ^ (x << 11);
        x = y;
        y = z;
        z = w;
        w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
        return w;
    }
}
