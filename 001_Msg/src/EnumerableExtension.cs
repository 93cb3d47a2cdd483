/*
 * Adds Shuffle to sequences, either with a seed for a new RandomXS or with a given RandomBase. The
 * array copy is shuffled back to front, swapping each slot with an index from RangeInt(0, i + 1).
 * Because the method is an iterator, the copy and shuffle run again on each enumeration and draw
 * from the same generator.
 */
using Game;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 與IEnumerable工具相關
/// </summary>
public static class EnumerableExtension
{
    /// <summary>
    /// return Shuffled IEnumerator
    /// </summary>
    public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source, int seed)
    {
        return Shuffle(source, new RandomXS(seed, 0));
    }

    /// <summary>
    /// return Shuffled IEnumerator
    /// </summary>
    public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source, RandomBase rand)
    {

        T[] array = source.ToArray();

        for (int i = array.Length - 1; i > 0; --i)
        {
            int index = rand.RangeInt(0, i + 1);
            T temp = array[i];
            array[i] = array[index];
            array[index] = temp;
        }

        foreach(T arrayT in array)
        {
            yield return arrayT;
        }
    }
}
