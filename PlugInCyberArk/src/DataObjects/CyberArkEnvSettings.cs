/*
 * Environment-level CyberArk settings: vault URL, log-on method, tenant, cloud flag, PSM connector
 * lists, SSH options and the PuTTY command-line templates. The enum gives each log-on method a
 * fixed numeric key. Equals compares the configurable members except CredPwd, and Clone returns a
 * shallow copy.
 */
using System;
using System.Collections.Generic;


namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// The log-on methods by the keys of the settings page's combo box (CyberarkUiHelper).
    /// </summary>
    public enum CyberArkAuthTypes
    {
        CyberArk = 1,
        /// <summary>
        /// LDAP has no explicit value, so it takes 2, one past CyberArk = 1.
        /// </summary>
        LDAP,
        Windows = 0,
        Radius = 3,
        /// <summary>
        /// SAML and IdentityProvider follow Radius = 3 implicitly and become 4 and 5. The explicit
        /// 6, 7 and 8 stay distinct from them, so the keys are 0 to 8 with no duplicates.
        /// </summary>
        SAML,
        IdentityProvider,
        CyberArkIdentity = 7,
        RadiusOTP = 6,
        RadiusMailPin = 8
    }
    
    public class CyberArkEnvSettings: ICloneable
    {
        public string Url = string.Empty;
        /// <summary>
        /// Defaults to CyberArk, whose underlying value is 1, not 0. An uninitialised enum value of
        /// 0 would therefore be Windows.
        /// </summary>
        public CyberArkAuthTypes LogonMethod = CyberArkAuthTypes.CyberArk;
        public string TenantId = string.Empty;
        /// <summary>
        /// Both connector lists start as empty lists, not null.
        /// </summary>
        public List<PSMConnector> ConnectorsForUse = new List<PSMConnector>();
        public List<PSMConnector> ConnectorsAll = new List<PSMConnector>();
        public bool CloudBased = false;
        public bool UseSSHCacheKey = false;
        public bool UseExtendedAccountAPI = true;
        /// <summary>
        /// Derived, not stored: the bearer keyword is on exactly when CloudBased is true, so it
        /// follows any change to that field.
        /// </summary>
        public bool UseBearerKeyword
        {
            get
            {
                return CloudBased;
            }
        }
        public bool ResolveIPForPSMPAddress = false;


        public string Passphrase = string.Empty;

        /// <summary>
        /// Three default templates built from angle-bracket placeholders and a %Destination% token.
        /// Each one ends in @&lt;PSMPAddress&gt;.
        /// </summary>
        public string[] PuttyCommandLines = new string[]{"<vaultusername>@<vaultdomain>@<domainusername>%<domainaddress>@%Destination%@<PSMPAddress>",
        "<vaultusername>@<vaultdomain>@root@%Destination%@<PSMPAddress>",
        "<vaultusername>@<cyberarkaccount>@%Destination%@<PSMPAddress>"
        };

        /// <summary>
        /// NonSerialized keeps the password out of binary serialization, and Equals leaves it out
        /// too.
        /// </summary>
        [NonSerialized]
        public string CredPwd = string.Empty;

        public override bool Equals(object obj)
        {

            if (!(obj is CyberArkEnvSettings))
                return false;

            CyberArkEnvSettings test = (CyberArkEnvSettings)obj;

            if (test.Url.Equals(Url) &&
                test.LogonMethod.Equals(LogonMethod) &&
                test.CloudBased.Equals(CloudBased) &&
                test.TenantId.Equals(TenantId) &&
                test.Passphrase.Equals(Passphrase) &&
                test.UseSSHCacheKey.Equals(UseSSHCacheKey) &&
                test.UseExtendedAccountAPI.Equals(UseExtendedAccountAPI) &&
                test.PuttyCommandLines.Equals(PuttyCommandLines) && 
                test.ConnectorsForUse.Equals(ConnectorsForUse) &&
                test.ConnectorsAll.Equals(ConnectorsAll) &&
                test.ResolveIPForPSMPAddress.Equals(ResolveIPForPSMPAddress)
                )
                return true;

            return false;


        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// MemberwiseClone is shallow. The clone shares both connector lists and the
        /// PuttyCommandLines array with the source, so changing their contents affects both
        /// objects.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
