using System;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Splits user names written as DOMAIN\user or user@domain.
    /// </summary>
    public static class HelperUser
    {
        /// <summary>
        /// The domain part of the name. isLocal tells that it names this computer ("." or the
        /// computer name), given back as the computer name.
        /// </summary>
        public static string GetDomainWithoutUser(string username, out bool isLocal)
        {
            string domain = string.Empty;
            int pos = username.IndexOf('\\');
            if (pos >= 0)
                domain = username.Substring(0, pos);
            else if ((pos = username.LastIndexOf('@')) >= 0)
                domain = username.Substring(pos + 1);

            isLocal = domain == "." || string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            return domain == "." ? Environment.MachineName : domain;
        }

        /// <summary>The user part of the name, without its domain.</summary>
        public static string GetUserWithoutDomain(string username)
        {
            int pos = username.IndexOf('\\');
            if (pos >= 0)
                return username.Substring(pos + 1);
            pos = username.LastIndexOf('@');
            return pos >= 0 ? username.Substring(0, pos) : username;
        }
    }
}
