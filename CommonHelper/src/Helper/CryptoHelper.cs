using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using prileno.vSIT;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Reader of the older encrypted settings format (scheme version 5): Base64 of the
    /// password-encrypted, binary serialised object.
    /// </summary>
    public static class CryptoHelper
    {
        /// <summary>
        /// Returns null and passes the failure back in error when the data cannot be read
        /// (e.g. wrong password).
        /// </summary>
        public static object DecryptWithPassword(string data, ref Exception error, string password)
        {
            try
            {
                byte[] plain = AesText.DecryptBytes(AesText.DeriveKey(password), Convert.FromBase64String(data));
                using (MemoryStream ms = new MemoryStream(plain))
                    return new BinaryFormatter().Deserialize(ms);
            }
            catch (Exception ex)
            {
                error = ex;
                return null;
            }
        }
    }
}
