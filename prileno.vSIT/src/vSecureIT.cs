using System;

namespace prileno.vSIT
{
    /// <summary>
    /// First generation encryption of stored settings values (guest customization passwords,
    /// old database passwords) with the application's built-in key. Results are Base64 strings.
    /// </summary>
    public static class vSecureIT
    {
        private static readonly byte[] m_Key = AesText.DeriveKey("vSIT-1-prileno-settings");

        public static string Encrypt(string clearText)
        {
            return Convert.ToBase64String(AesText.Encrypt(m_Key, clearText));
        }

        public static string Decrypt(string encrypted)
        {
            return AesText.Decrypt(m_Key, Convert.FromBase64String(encrypted));
        }
    }
}
