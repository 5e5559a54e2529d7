using System;

namespace PlugInCyberArk.DataObjects
{
    /// <summary>
    /// Environment-wide access settings (CyberarkSettings_Access): the credential the SIA
    /// connections log on with, and whether and with which filter the PVWA accounts list is read
    /// and kept in the cache.
    /// </summary>
    public class CyberArkAccessSettings
    {
        public Guid CredentialsId = Guid.Empty;
        public bool CacheAccountsList = false;
        public string AccountsFilter = string.Empty;
    }
}
