/*
 * Both methods apply the same parsing rule: a backslash takes precedence over an at sign. Because
 * of that rule, the two calls return the two halves of the same split.
 */
using System;

namespace CommonHelper.Helper
{
    /// <summary>
    /// Splits "DOMAIN\user" and "user@domain" into their parts; a plain name has no domain.
    /// </summary>
    public static class DomainUserHelper
    {
        public static string GetDomainFromDomainUsername(string domainUsername)
        {
            if (String.IsNullOrEmpty(domainUsername))
                return String.Empty;
            // Only the first backslash counts, so "A\B\c" gives the domain "A".
            int i = domainUsername.IndexOf('\\');
            if (i >= 0)
                return domainUsername.Substring(0, i);
            i = domainUsername.IndexOf('@');
            if (i >= 0)
                return domainUsername.Substring(i + 1);
            return String.Empty;
        }

        public static string GetUsernameFromDomainUsername(string domainUsername)
        {
            if (String.IsNullOrEmpty(domainUsername))
                return String.Empty;
            int i = domainUsername.IndexOf('\\');
            if (i >= 0)
                return domainUsername.Substring(i + 1);
            i = domainUsername.IndexOf('@');
            if (i >= 0)
                return domainUsername.Substring(0, i);
            // A plain name with neither separator is returned whole, which matches the empty
            // domain the other method returns for it.
            return domainUsername;
        }
    }
}
