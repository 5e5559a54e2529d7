using prileno.vSIT2;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Database connection strings are stored encrypted (they may hold a SQL password).
    /// </summary>
    public static class ConnectionHelper
    {
        public static string EncryptConnectionString(string connectionString)
        {
            return vSecureIT2.Encrypt(connectionString);
        }

        public static string DecryptConnectionString(string encrypted)
        {
            return vSecureIT2.Decrypt(encrypted);
        }
    }
}
