/*
 * Prefix and suffix tests that compare chars one by one by exact code, with no culture rules. A
 * longer argument returns false, and an empty argument returns true. EndsWithFast aligns its
 * prefix argument with the end of s.
 */
using Sirenix.Serialization;
using UnityEngine;

public static class StringExtension
{
    public static bool StartsWithFast(this string s, string prefix)
    {
        if (s.Length < prefix.Length)
            return false;

        int length = prefix.Length;
        for (int i = 0; i < length; i++)
        {
            if (s[i] != prefix[i])
                return false;
        }

        return true;
    }

    public static bool EndsWithFast(this string s, string prefix)
    {
        if (s.Length < prefix.Length)
            return false;

        int length = prefix.Length;
        int strIndex = s.Length - length;
        for (int i = 0; i < length; i++)
        {
            if (s[strIndex + i] != prefix[i])
                return false;
        }

        return true;

    }
}
