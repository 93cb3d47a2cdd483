/*
 * Formats integers as hexadecimal and hashes strings or bytes. MD5 gives a Guid key, and FNV-1
 * 32-bit gives a lighter hash. The byte hash reuses one static FNV1Hash32 instance, which
 * HashAlgorithm resets after each ComputeHash.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public static class StringLib
{
    public static string Conv16(List<int> value) {
        string hex = "";
        List<string> hexList = new List<string>();
        for (int i = 0; i < value.Count; i++)
        {
            // "X2" pads to at least two uppercase digits but does not cut off longer values. [10,
            // 255] gives "0A FF", 300 gives "12C", and -1 gives "FFFFFFFF".
            hexList.Add(value[i].ToString("X2"));
        }
        hex = String.Join(" ", hexList);
        return hex;
    }

    public static string Conv16(int value) {
        return value.ToString("X2");
    }

    public static Guid GenHash(string value) {
        // value为空 string.Empty
        if (value == null || value == "") {
            // Null and "" both hash as the empty string, so they produce the same key.
            value = string.Empty;
        }
        // 获取字符串字节数据
        byte[] array = Encoding.Default.GetBytes(value);

        // 计算Md5
        return new Guid(MD5.Create().ComputeHash(array));
    }

    static FNV1Hash32 hash_calc = new FNV1Hash32();
    public static FNV1Hash32 GenHashLite(string value) {
        // value为空 string.Empty
        if (value == null || value == "") {
            value = string.Empty;
        }
        // 获取字符串字节数据
        byte[] array = Encoding.Default.GetBytes(value);
        // A new hasher is made per call. The caller reads the value with Hash32 on the returned
        // object.
        var hash = new FNV1Hash32();
        hash.ComputeHash(array);
        return hash;
    }

    public static uint GenHashLiteBytes(byte[] bytes) {
        // This reuses the shared hash_calc. Because ComputeHash re-initializes it afterwards, each
        // sequential call starts from the offset basis.
        hash_calc.ComputeHash(bytes);
        return hash_calc.Hash32();
    }
}
