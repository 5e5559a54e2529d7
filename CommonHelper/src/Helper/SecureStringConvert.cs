/*
 * Converts between plain strings and SecureString in both directions. The secure copy is sealed
 * read-only, and the unmanaged buffer used to read it back is zeroed before it is freed.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace CommonHelper.Helper
{
    public static class SecureStringConvert
    {
        public static SecureString StringToSecureStr(string value)
        {
            SecureString secure = new SecureString();
            // A null input gives an empty, read-only SecureString instead of an exception.
            foreach (char c in value ?? String.Empty)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        public static string SecureStrToString(SecureString value)
        {
            if (value == null)
                return null;
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                // Runs even if the string copy throws, so the unmanaged plaintext buffer is always
                // wiped and released.
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }
    }
}
