using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Security.Principal;
using CommonHelper.Directory;

namespace CommonHelper.Helper
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// DN returned by an LDAP search to the form used in ADSI paths ('/' escaped).
        /// </summary>
        public static string CorrectLdapName(string distinguishedName)
        {
            return distinguishedName.Replace("\\/", "/").Replace("/", "\\/");
        }

        /// <summary>
        /// "CN=Servers,OU=IT,DC=x" gives "Servers": the value of the first RDN.
        /// </summary>
        public static string GetFirstCNFromOU(string ou)
        {
            string first = ou.Split(',')[0];
            return first.Substring(first.IndexOf('=') + 1);
        }

        /// <summary>
        /// Domain DN of a fully qualified host name: "pc1.sub.example.com" gives
        /// "DC=sub,DC=example,DC=com"; a host name without domain gives an empty string.
        /// </summary>
        public static string GetLDAPDomainName(string computerName)
        {
            string[] parts = computerName.Split('.');
            List<string> dcs = new List<string>();
            for (int i = 1; i < parts.Length; i++)
                dcs.Add("DC=" + parts[i]);
            return String.Join(",", dcs);
        }

        /// <summary>
        /// SID of the user, looked up with the user's own credentials (so the password is
        /// verified), with the SIDs of the user's groups.
        /// </summary>
        public static byte[] GetSIDForUser(string domain, string username, string password, out IdentityReferenceCollection groups, bool useSsl)
        {
            using (DirProvider dp = GetDirProvider.GetProvider(domain, username, password, useSsl))
                return LookupUser(dp, username, out groups);
        }

        /// <summary>
        /// SID of a user of a domain that trusts the current Windows user.
        /// </summary>
        public static byte[] GetSIDForUser_Trusted(string domain, string username, out IdentityReferenceCollection groups)
        {
            using (DirProvider dp = GetDirProvider.GetProvider(domain))
                return LookupUser(dp, username, out groups);
        }

        /// <summary>
        /// SID of a user of a domain that is read with a configured account of that domain.
        /// </summary>
        public static byte[] GetSIDForUser_Untrusted(string domain, string accountUser, string accountPassword, string username, out IdentityReferenceCollection groups)
        {
            using (DirProvider dp = GetDirProvider.GetProvider(domain, accountUser, accountPassword, false))
                return LookupUser(dp, username, out groups);
        }

        /// <returns>null (and no groups) if the user is not found</returns>
        private static byte[] LookupUser(DirProvider dp, string username, out IdentityReferenceCollection groups)
        {
            groups = null;
            string filter = "(&(objectCategory=person)(sAMAccountName=" + username + "))";
            if (dp.ExecuteSearch(filter, dp.DirRoot, SearchScope.Subtree, new string[] { "objectSid", "distinguishedName" }) == 0)
                return null;
            byte[] sid = dp.GetByteArrayFromResponse("objectSid", 0, 0);
            string dn = dp.GetStringFromResponse("distinguishedName", 0, 0);

            // tokenGroups (all groups, nested ones included) can only be read with a base search.
            groups = new IdentityReferenceCollection();
            if (dp.ExecuteSearch("(objectClass=*)", dn, SearchScope.Base, new string[] { "tokenGroups" }) > 0)
            {
                for (int i = 0; ; i++)
                {
                    byte[] groupSid = dp.GetByteArrayFromResponse("tokenGroups", 0, i);
                    if (groupSid == null)
                        break;
                    groups.Add(new SecurityIdentifier(groupSid, 0));
                }
            }
            return sid;
        }
    }
}
