/*
 * Supplies the process's current user as an IvCCIdentity. Each call returns a new object whose
 * properties read the environment on every access.
 */
using System;
using System.Net.NetworkInformation;

namespace CloudAdminAPI.User
{
    /// <summary>
    /// The identity of the user running the process.
    /// </summary>
    public static class vCCUser
    {
        public static IvCCIdentity GetUserIdentity()
        {
            return new CurrentIdentity();
        }

        private class CurrentIdentity : IvCCIdentity
        {
            public string Name => Environment.UserName;
            public string AuthenticationType => "Windows";
            public bool IsAuthenticated => true;
            public string DomainNT4 => Environment.UserDomainName;

            public string Domain
            {
                get
                {
                    // The machine's DNS domain is preferred. When it is null or empty, the NT4
                    // domain name is used, and FullName then equals FullNameNT4.
                    string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                    return string.IsNullOrEmpty(domain) ? DomainNT4 : domain;
                }
            }

            public string FullName => Domain + "\\" + Name;
            public string FullNameNT4 => DomainNT4 + "\\" + Name;
        }
    }
}
