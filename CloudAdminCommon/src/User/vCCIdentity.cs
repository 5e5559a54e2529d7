using System;
using System.Net.NetworkInformation;
using CloudAdminAPI.User;

namespace CloudAdminCommon.User
{
    /// <summary>
    /// The identity the user logged on with: the Windows account running the program, or an
    /// account given by name and domain (domain, smartcard or Entra ID login).
    /// </summary>
    public class vCCIdentity : IvCCIdentity
    {
        private readonly string m_Name;
        private readonly string m_Domain;
        private readonly bool m_IsAuthenticated;

        /// <summary>The Windows account running the program (integrated login).</summary>
        public vCCIdentity(bool isAuthenticated)
        {
            m_Name = Environment.UserName;
            string dnsDomain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            m_Domain = string.IsNullOrEmpty(dnsDomain) ? Environment.UserDomainName : dnsDomain;
            vCCAuthType = string.IsNullOrEmpty(dnsDomain) ? vCCAuthType.NT4 : vCCAuthType.Kerberos;
            m_IsAuthenticated = isAuthenticated;
        }

        /// <summary>
        /// An account given by name and domain. The password has already been checked by the
        /// caller (impersonation or directory lookup); the identity keeps none.
        /// </summary>
        public vCCIdentity(vCCAuthType authType, bool isAuthenticated, string username, string domain, string password)
        {
            vCCAuthType = authType;
            m_IsAuthenticated = isAuthenticated;
            m_Name = username ?? string.Empty;
            m_Domain = domain ?? string.Empty;
        }

        public vCCAuthType vCCAuthType { get; private set; }

        public string Name { get { return m_Name; } }
        public string AuthenticationType { get { return vCCAuthType.ToString(); } }
        public bool IsAuthenticated { get { return m_IsAuthenticated; } }
        public string Domain { get { return m_Domain; } }

        /// <summary>The NetBIOS form of the domain: the first label of a DNS domain, upper case.</summary>
        public string DomainNT4
        {
            get
            {
                int dot = m_Domain.IndexOf('.');
                return (dot > 0 ? m_Domain.Substring(0, dot) : m_Domain).ToUpperInvariant();
            }
        }

        public string FullName { get { return string.IsNullOrEmpty(m_Domain) ? m_Name : m_Domain + "\\" + m_Name; } }
        public string FullNameNT4 { get { return string.IsNullOrEmpty(m_Domain) ? m_Name : DomainNT4 + "\\" + m_Name; } }
    }
}
