/*
 * Turns the text values of parameter tables into typed values: each entry's stored DataType picks
 * a parser, and Convert.ChangeType casts the parsed value to the caller's T. Array and vector
 * values use '/' between numbers, and vector arrays use '|' between vectors.
 * GetMainGameDataByDataKey and GetUsamifuroaDataByDataKey pick a table from DataManager.Instance
 * and delegate to GetGameConfig, while ConverType applies the same parsing to a type and value
 * given directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataParameterConverter : MonoBehaviour
{

    public enum DataType
    {
        Bool,
        Float,
        FloatArray,
        Integer,
        IntegerArray,
        String,
        Vector3,
        Vector2,
        Vector3Array
    }
    /// <summary>
    /// Matching is by exact, case-sensitive member name, so "float" fails where "Float" works; an
    /// unknown name throws ArgumentException.
    /// </summary>
    public static DataType GetTypeByString(string type)
    {
        return (DataType)Enum.Parse(typeof(DataType), type);
    }

    public static T GetUsamifuroaDataByDataKey<T>(string key, T defaultValue)
    {
        return GetGameConfig(DataManager.Instance.GetUsamifuroaParameter(), key, defaultValue);
    }

    public static T GetMainGameDataByDataKey<T>(string key, T defaultValue)
    {
        return GetGameConfig(DataManager.Instance.GetMainParameter(), key, defaultValue);
    }

    /// <summary>
    /// defaultValue is used only when the key is missing or its entry is null; a value that is
    /// present but cannot be parsed throws instead of falling back.
    /// </summary>
    public static T GetGameConfig<T>(Dictionary<string, DataManager.ParameterStruct> table, string key, T defaultValue)
    {
        if (table.ContainsKey(key))
        {
            var target = table[key];
            if (target != null)
            {
                // Convert.ChangeType goes through IConvertible, so scalars can cross types: a
                // Float entry "2.5" read as int becomes 2, since the conversion rounds half to
                // even. Arrays and vectors are not IConvertible and succeed only when T is exactly
                // their type.
                switch (target.Type)
                {
                    case DataType.Bool:
                        bool VBool()
                        {
                            return toBool(target.Value);
                        };
                        return (T)Convert.ChangeType(VBool(), typeof(T));
                    case DataType.Float:
                        float V1()
                        {
                            return toFloat(target.Value);
                        };
                        return (T)Convert.ChangeType(V1(), typeof(T));
                    case DataType.FloatArray:
                        float[] V2()
                        {
                            return toFloatArray(target.Value);
                        };
                        return (T)Convert.ChangeType(V2(), typeof(T));
                    case DataType.Integer:
                        int V3()
                        {
                            return toInteger(target.Value);
                        };
                        return (T)Convert.ChangeType(V3(), typeof(T));
                    case DataType.IntegerArray:
                        int[] V4()
                        {
                            return toIntegerArray(target.Value);
                        };
                        return (T)Convert.ChangeType(V4(), typeof(T));

                    case DataType.Vector3:
                        Vector3 V5()
                        {
                            return toVector3(target.Value);
                        };
                        return (T)Convert.ChangeType(V5(), typeof(T));
                    case DataType.Vector2:
                        Vector2 V6()
                        {
                            return toVector2(target.Value);
                        };
                        return (T)Convert.ChangeType(V6(), typeof(T));
                    case DataType.Vector3Array:
                        Vector3[] V7()
                        {
                            return toVector3Array(target.Value);
                        };
                        return (T)Convert.ChangeType(V7(), typeof(T));
                    case DataType.String:
                        // A String entry read as a number is parsed by ChangeType with the current
                        // culture, unlike toFloat.
                        return (T)Convert.ChangeType(target.Value, typeof(T));
                }

            }
        }

        // Reached when the key is absent; a defaultValue already of type T comes back unchanged.
        return (T)Convert.ChangeType(defaultValue, typeof(T));
    }

    /// <summary>
    /// Parses value as type without a table lookup; defaultValue is returned only for a value
    /// outside the enum's members, since every member has a case.
    /// </summary>
    public static T ConverType<T>(DataType type, string value, T defaultValue)
    {
        switch (type)
        {
            case DataType.Bool:
                bool VBool()
                {
                    return toBool(value);
                };
                return (T)Convert.ChangeType(VBool(), typeof(T));
            case DataType.Float:
                float V1()
                {
                    return toFloat(value);
                };
                return (T)Convert.ChangeType(V1(), typeof(T));
            case DataType.FloatArray:
                float[] V2()
                {
                    return toFloatArray(value);
                };
                return (T)Convert.ChangeType(V2(), typeof(T));
            case DataType.Integer:
                int V3()
                {
                    return toInteger(value);
                };
                return (T)Convert.ChangeType(V3(), typeof(T));
            case DataType.IntegerArray:
                int[] V4()
                {
                    return toIntegerArray(value);
                };
                return (T)Convert.ChangeType(V4(), typeof(T));

            case DataType.Vector3:
                Vector3 V5()
                {
                    return toVector3(value);
                };
                return (T)Convert.ChangeType(V5(), typeof(T));
            case DataType.Vector2:
                Vector2 V6()
                {
                    return toVector2(value);
                };
                return (T)Convert.ChangeType(V6(), typeof(T));
            case DataType.Vector3Array:
                Vector3[] V7()
                {
                    return toVector3Array(value);
                };
                return (T)Convert.ChangeType(V7(), typeof(T));
            case DataType.String:
                return (T)Convert.ChangeType(value, typeof(T));
        }

        return (T)Convert.ChangeType(defaultValue, typeof(T));
    }

    /// <summary>
    /// bool.Parse accepts only "True" or "False" in any letter case, with surrounding whitespace;
    /// "1" or "yes" throw FormatException.
    /// </summary>
    private static bool toBool(string value) { return bool.Parse(value); }

    /// <summary>
    /// Parses with the invariant culture, so the decimal separator is always '.'.
    /// </summary>
    private static float toFloat(string value) { return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture); }
    /// <summary>
    /// "1.5//2/" gives [1.5, 2] because empty entries are dropped; an empty string gives an empty
    /// array.
    /// </summary>
    private static float[] toFloatArray(string value)
    {
        return Array.ConvertAll(value.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), toFloat);
    }

    private static int toInteger(string value) { return int.Parse(value); }
    private static int[] toIntegerArray(string value)
    {
        return Array.ConvertAll(value.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), toInteger);
    }

    /// <summary>
    /// Needs at least three numbers, as in "1/2/3"; extra ones are ignored and fewer throw
    /// IndexOutOfRangeException.
    /// </summary>
    private static Vector3 toVector3(string value)
    {
        var valueArray = Array.ConvertAll(value.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), toFloat);
        return new Vector3(valueArray[0], valueArray[1], valueArray[2]);
    }

    /// <summary>
    /// Same as toVector3 with two numbers, so "4/5/6" becomes (4, 5) and the 6 is dropped.
    /// </summary>
    private static Vector2 toVector2(string value)
    {
        var valueArray = Array.ConvertAll(value.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), toFloat);
        return new Vector2(valueArray[0], valueArray[1]);
    }

    /// <summary>
    /// "1/2/3|4/5/6" gives two vectors; each '|' group follows toVector3's rules, and empty groups
    /// are skipped.
    /// </summary>
    private static Vector3[] toVector3Array(string value)
    {
        var valueArray = value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        var returnValue = new Vector3[valueArray.Length];
        for (int i = 0; i < valueArray.Length; i++)
        {
            var splitValue = Array.ConvertAll(valueArray[i].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), toFloat);
            returnValue[i] = new Vector3(splitValue[0], splitValue[1], splitValue[2]);
        }
        return returnValue;
    }
}
