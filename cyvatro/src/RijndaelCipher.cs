/*
 * Encrypts and decrypts strings with Rijndael, producing and reading Base64 text. Both directions
 * rebuild the key and IV on every call from the same looked-up strings as ASCII bytes, so output
 * from Encrypt round-trips through Decrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal sealed class RijndaelCipher : IDisposable
{
    /// <summary>
    /// Owned by this instance; Dispose clears and disposes it.
    /// </summary>
    private RijndaelManaged rijndael;

    internal RijndaelCipher()
    {
        rijndael = new RijndaelManaged();
    }

    protected void ReleaseResources(bool disposing)
    {
        if (disposing)
        {
            rijndael.Clear();
            ((IDisposable)rijndael).Dispose();
        }
    }

    public void Dispose()
    {
        ReleaseResources(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Key length in bytes equals the string's character count, and must be a size Rijndael accepts
    /// or creating the transform throws.
    /// </summary>
    private static void LoadKey(ref byte[] key)
    {
        key = Encoding.ASCII.GetBytes(ResourceStrings.LookupString(2117581243));
    }

    private static void LoadIV(ref byte[] iv)
    {
        iv = Encoding.ASCII.GetBytes(ResourceStrings.LookupString(2117581198));
    }

    internal string Encrypt(string plainText)
    {
        byte[] key = null;
        LoadKey(ref key);
        byte[] iv = null;
        LoadIV(ref iv);
        ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);
        MemoryStream memoryStream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
        ASCIIEncoding encoding = new ASCIIEncoding();
        byte[] plainBytes = encoding.GetBytes(plainText);
        cryptoStream.Write(plainBytes, 0, plainBytes.Length);
        // Pads and writes the last block; without it the output would lack its final block.
        cryptoStream.FlushFinalBlock();
        byte[] cipherBytes = memoryStream.ToArray();
        return Convert.ToBase64String(cipherBytes);
    }

    internal string Decrypt(string cipherText)
    {
        byte[] key = null;
        LoadKey(ref key);
        byte[] iv = null;
        LoadIV(ref iv);
        ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
        byte[] cipherBytes = Convert.FromBase64String(cipherText);
        MemoryStream memoryStream = new MemoryStream(cipherBytes);
        CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
        // The ciphertext is never shorter than the padded plaintext, so this buffer holds the
        // result and unused tail bytes stay zero.
        byte[] plainBytes = new byte[cipherBytes.Length];
        cryptoStream.Read(plainBytes, 0, plainBytes.Length);
        memoryStream.Close();
        cryptoStream.Close();
        memoryStream.Dispose();
        cryptoStream.Dispose();
        ASCIIEncoding encoding = new ASCIIEncoding();
        string result = encoding.GetString(plainBytes);
        // A one-element array holds the default char, so this strips those trailing zero bytes,
        // along with any NUL characters the plaintext itself ended with.
        result = result.TrimEnd(new char[1]);
        return result;
    }
}
