using System.Security.Principal;

namespace CommonHelper.Helper
{
    public static class Win32API
    {
        /// <summary>
        /// Binary SID (objectSid) to its "S-1-5-..." form.
        /// </summary>
        public static string ConvertByteToStringSid(byte[] sid)
        {
            return new SecurityIdentifier(sid, 0).ToString();
        }
    }
}
