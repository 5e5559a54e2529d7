using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Domains (with the account to browse them) the environment knows (EnvironmentSettings_Domain).
    /// </summary>
    [Serializable]
    public class DomainSettings
    {
        public List<CloudAdminCommon.DataObjects.DomainInfo> Domains { get; set; } = new List<CloudAdminCommon.DataObjects.DomainInfo>();
    }
}
