/*
 * Keeps mutable process-wide static state: an HTTP client, a logon flag, an access credential and
 * a transaction flag.
 */
using System;
using System.Net.Http;

namespace PlugInCyberArk.Helper
{
    public static class BeyondCacheAccessor
    {
        /// <summary>
        /// Null until some caller assigns it.
        /// </summary>
        public static HttpClient HttpClient = null;
        public static bool LogonSuccessful = false;
        public static Guid AccessCredId = Guid.Empty;
        public static string AccessCredPwd = string.Empty;
        public static bool RunInTransaction = false;
    }
}
