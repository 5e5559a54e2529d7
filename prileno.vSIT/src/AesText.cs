using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace prileno.vSIT
{
    /// <summary>
    /// AES-256 (CBC, PKCS7) with a key derived from a password by PBKDF2. The cipher text is the
    /// random IV followed by the encrypted UTF-8 bytes. Also used by CommonHelper.Helper.CryptoHelper2.
    /// </summary>
    public static class AesText
    {
        private static readonly byte[] m_Salt = Encoding.ASCII.GetBytes("prileno.vSIT.salt");

        public static byte[] DeriveKey(byte[] password)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, m_Salt, 10000))
                return kdf.GetBytes(32);
        }

        public static byte[] DeriveKey(string password)
        {
            return DeriveKey(Encoding.UTF8.GetBytes(password));
        }

        public static byte[] Encrypt(byte[] key, string clearText)
        {
            return Encrypt(key, Encoding.UTF8.GetBytes(clearText));
        }

        public static byte[] Encrypt(byte[] key, byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(data, 0, data.Length);
                    return ms.ToArray();
                }
            }
        }

        public static string Decrypt(byte[] key, byte[] cipher)
        {
            return Encoding.UTF8.GetString(DecryptBytes(key, cipher));
        }

        /// <summary>
        /// Throws a CryptographicException when the data was not encrypted with this key.
        /// </summary>
        public static byte[] DecryptBytes(byte[] key, byte[] cipher)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(cipher, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                    return dec.TransformFinalBlock(cipher, iv.Length, cipher.Length - iv.Length);
            }
        }
    }
}
