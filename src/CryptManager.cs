using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The file format of the saves and the converted sheets: AES with a fresh IV in front of the
/// cipher text, as base64 text.
/// </summary>
public static class CryptManager
{
    static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("Lordetra.CryptManager"));

    public static string Encrypt(string text)
    {
        using (var aes = Aes.Create())
        {
            aes.Key = key;
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            var data = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(data, 0);
            cipher.CopyTo(data, aes.IV.Length);
            return Convert.ToBase64String(data);
        }
    }

    public static string Decrypt(string text)
    {
        var data = Convert.FromBase64String(text);
        using (var aes = Aes.Create())
        {
            aes.Key = key;
            var iv = data.AsSpan(0, aes.BlockSize / 8);
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(iv.Length), iv));
        }
    }
}
