/*
 * Represents a domain reached over LDAP, adding maximum password age, display name and NetBIOS
 * name to the base entry and reading live values from the server. When no root path is given, the
 * constructor asks the server's rootDSE for defaultNamingContext and uses it as both the mapping
 * path and the root path. CurrentADTimeUTC reads the server clock on every access, while DomainSid
 * is fetched once from the root object and then cached. Both go through
 * DirProviderLDAP.connectToADObject and throw ApplicationException when the connection fails.
 */
using System;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Globalization;
using System.Security;
using System.Security.Principal;
using CommonHelper.Helper;

namespace CommonHelper.Directory
{
    /// <summary>
    /// Domain entry reached over LDAP (ADSI). An empty root path is read from the server's rootDSE.
    /// </summary>
    public class GlobalDirEntryLDAP : GlobalDirEntry
    {
        /// <summary>
        /// Filled on the first DomainSid access and null until then.
        /// </summary>
        private SecurityIdentifier m_domainSid;

        /// <summary>
        /// Passes empty display and NetBIOS names to the full constructor.
        /// </summary>
        public GlobalDirEntryLDAP(string ldapRoot, DirAuthType authType, string ldapUser, SecureString ldapPwd, StringCollection ldapServer,
            StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, int maxPwdAge, DirProvInit_Struct initData)
            : this(ldapRoot, authType, ldapUser, ldapPwd, ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut, maxPwdAge, String.Empty, String.Empty, initData)
        {
        }

        public GlobalDirEntryLDAP(string ldapRoot, DirAuthType authType, string ldapUser, SecureString ldapPwd, StringCollection ldapServer,
            StringCollection ldapServerFailover, bool loadBalanced, int badServerTimeOut, int maxPwdAge, string displayName, string netbiosName,
            DirProvInit_Struct initData)
            : base(ldapRoot, authType, ldapUser, ldapPwd, ldapServer, ldapServerFailover, loadBalanced, badServerTimeOut)
        {
            MaxPwdAge = maxPwdAge;
            DisplayName = displayName;
            NetbiosName = netbiosName;
            // IsNullOrEmpty treats null like empty. The rootDSE read runs inside the constructor,
            // so a failed connection throws while the object is being created.
            if (String.IsNullOrEmpty(ldapRoot))
            {
                DirMappingPath = ReadRootDse("defaultNamingContext");
                DirRootPath = DirMappingPath;
            }
        }

        public int MaxPwdAge { get; }

        public string DisplayName { get; }

        public string NetbiosName { get; }

        /// <summary>
        /// The domain controller's clock (rootDSE currentTime, generalized time).
        /// </summary>
        public override DateTime CurrentADTimeUTC
        {
            get
            {
                string time = ReadRootDse("currentTime");
                // Generalized time starts with yyyyMMddHHmmss. Taking 14 characters drops any
                // fraction and zone suffix, and the two styles give back a UTC DateTime.
                return DateTime.ParseExact(time.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            }
        }

        public override SecurityIdentifier DomainSid
        {
            get
            {
                if (m_domainSid == null)
                {
                    DirectoryEntry root;
                    if (!DirProviderLDAP.connectToADObject(this, false, DirMappingPath, out root))
                        throw new ApplicationException("Error connect to DirPath: " + DirMappingPath + Environment.NewLine + DirProvider.connectToADExceptionBuilder(this));
                    using (root)
                        m_domainSid = new SecurityIdentifier((byte[])root.Properties["objectSid"][0], 0);
                }
                return m_domainSid;
            }
        }

        private string ReadRootDse(string property)
        {
            DirectoryEntry rootDse;
            if (!DirProviderLDAP.connectToADObject(this, false, DirProviderLDAP.ROOTDSE, out rootDse))
                throw new ApplicationException("Error connect to rootDSE" + Environment.NewLine + DirProvider.connectToADExceptionBuilder(this));
            using (rootDse)
                return rootDse.Properties[property][0].ToString();
        }
    }
}
