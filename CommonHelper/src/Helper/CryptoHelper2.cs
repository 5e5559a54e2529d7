using System;
using prileno.vSIT;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Password-encrypted settings: the object's XML, encrypted with a key derived from the
    /// password, as Base64 text.
    /// </summary>
    public static class CryptoHelper2
    {
        public static string EncryptToString(object data, string password)
        {
            string xml = SerializerFunctions.GetXmlForObject(data.GetType(), data);
            return Convert.ToBase64String(AesText.Encrypt(AesText.DeriveKey(password), xml));
        }

        /// <summary>
        /// Returns default(T) and passes the failure back in error when the data cannot be read
        /// (e.g. wrong password).
        /// </summary>
        public static T DecryptFromString<T>(string data, string password, ref Exception error)
        {
            try
            {
                string xml = AesText.Decrypt(AesText.DeriveKey(password), Convert.FromBase64String(data));
                return (T)SerializerFunctions.GetObjectFromXml(typeof(T), xml);
            }
            catch (Exception ex)
            {
                error = ex;
                return default(T);
            }
        }
    }
}
