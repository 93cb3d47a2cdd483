/*
 * Encrypts strings for save files. Encrypt turns UTF-8 text into AES ciphertext encoded as Base64,
 * and Decrypt reverses those steps. Both build a fresh AES object from the same constant, so text
 * written by one can be read by the other only while that constant stays unchanged. The shared
 * worker streams bytes through a CryptoStream; if anything fails, it logs the error and returns
 * null.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class DraEncoder {
    private const string FileKey = "<FILE_KEY>";

    public static string Encrypt(string sourceString)
    {
        var aes = GetAes();

        var in_b = Encoding.UTF8.GetBytes(sourceString);
        return Convert.ToBase64String(ProcessEncryptOrDecryptData("Encrypt", in_b, aes));
    }

    public static string Decrypt(string sourceString)
    {
        var aes = GetAes();
        var in_b = Convert.FromBase64String(sourceString);
        var out_b = ProcessEncryptOrDecryptData("Decrypt", in_b, aes);
        return Encoding.UTF8.GetString(out_b);
    }
    
    private static AesCryptoServiceProvider GetAes()
    {
        var objAes = new AesCryptoServiceProvider();

        var objSha256 = new SHA256CryptoServiceProvider();
        var objMD5 = new MD5CryptoServiceProvider();

        // SHA-256 yields 32 bytes, so the key is AES-256. MD5 yields 16 bytes, which matches the
        // 128-bit AES block size the IV requires.
        var bytKey = objSha256.ComputeHash(Encoding.UTF8.GetBytes(FileKey));
        var bytIV = objMD5.ComputeHash(Encoding.UTF8.GetBytes(FileKey));

        objAes.Key = bytKey;
        objAes.IV = bytIV;

        return objAes;
    }
    
    /// <summary>
    /// 暗号化/復号化を行います。
    /// </summary>
    /// <param name="UsamiFileProcess">
    /// 処理モード[ Encrypt：暗号化 / Decrypt：復号化 ]
    /// </param>
    /// <param name="data">処理対象データ</param>
    /// <param name="aes">AES オブジェクト</param>
    /// <returns>暗号化/復号化したデータ</returns>
    private static byte[] ProcessEncryptOrDecryptData(string UsamiFileProcess , byte[] data, AesCryptoServiceProvider aes)
    {
        try
        {
            ICryptoTransform ct;

            //暗号化の場合
            if (UsamiFileProcess == "Encrypt")
            {
                ct = aes.CreateEncryptor();
            }
            //復号化の場合
            else if (UsamiFileProcess == "Decrypt")
            {
                ct = aes.CreateDecryptor();
            }
            else
            {
                // Any mode string other than the two exact literals is rejected. The catch below
                // turns this into a logged error and a null result.
                throw new Exception("Invailed UsamiFileProcess : " + UsamiFileProcess);
            }

            //メモリストリームを作成
            using (var ms = new MemoryStream())
            {
                //暗号ストリームを作成
                using (var cs = new CryptoStream(ms, ct, CryptoStreamMode.Write))
                {
                    //暗号化したデータを書き出し
                    cs.Write(data, 0, data.Length);
                    // FlushFinalBlock processes the last, padded block. Reading the memory stream
                    // before this call would miss the tail of the output.
                    cs.FlushFinalBlock();
                    return ms.ToArray();
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("Usami File {0} Error : {1}",UsamiFileProcess ,e));
            return null;
        }
    }
}
