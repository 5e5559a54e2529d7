using System;
using System.Security.Principal;
using prileno.vSIT;

namespace prileno.vSIT2
{
    /// <summary>
    /// Encryption of stored passwords. Encrypt/Decrypt always use the application's standard
    /// password (values that every user must read, e.g. proxy or trust passwords, time bomb).
    /// SetClearTextPassword/GetClearTextPassword use the key chosen by the last Initialize* call:
    /// the Windows user, the standard password, an environment password, an internal user's
    /// name and password, or the SID of a user that was verified without a Windows logon.
    /// </summary>
    public static class vSecureIT2
    {
        private const string StandardPwd = "vSIT-2-prileno-standard";

        private static readonly byte[] m_StandardKey = AesText.DeriveKey(StandardPwd);

        // Until an Initialize* call chooses another key, the standard password protects.
        private static byte[] m_Key = m_StandardKey;

        /// <summary>
        /// Keys the password store to the current Windows user (of the impersonated context).
        /// </summary>
        public static void Initialize()
        {
            m_Key = AesText.DeriveKey("user:" + WindowsIdentity.GetCurrent().Name.ToUpperInvariant());
        }

        public static void InitializeWithStandardPwd()
        {
            m_Key = m_StandardKey;
        }

        public static void InitializeWithPwd(string password)
        {
            m_Key = AesText.DeriveKey("pwd:" + password);
        }

        public static void InitializeWithUserPwd(string username, string password)
        {
            m_Key = AesText.DeriveKey("internal:" + username.ToUpperInvariant() + ":" + password);
        }

        /// <summary>
        /// Keys the password store to the binary SID (or other unique id bytes) of a user that
        /// was not logged on through Windows.
        /// </summary>
        public static void InitializeUntrustedUser(byte[] userSid)
        {
            m_Key = AesText.DeriveKey(userSid);
        }

        public static byte[] SetClearTextPassword(string clearText)
        {
            return AesText.Encrypt(m_Key, clearText ?? String.Empty);
        }

        /// <summary>
        /// No stored password (null or empty) reads back as an empty string.
        /// </summary>
        public static string GetClearTextPassword(byte[] encrypted)
        {
            if (encrypted == null || encrypted.Length == 0)
                return String.Empty;
            return AesText.Decrypt(m_Key, encrypted);
        }

        public static string Encrypt(string clearText)
        {
            return Convert.ToBase64String(AesText.Encrypt(m_StandardKey, clearText));
        }

        public static string Decrypt(string encrypted)
        {
            return AesText.Decrypt(m_StandardKey, Convert.FromBase64String(encrypted));
        }
    }
}
