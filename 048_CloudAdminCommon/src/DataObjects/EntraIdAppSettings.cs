using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The registered Entra ID application: tenant and client id.
    /// </summary>
    [Serializable]
    public class EntraIdAppSettings
    {
        public string TenantId { get; set; } = string.Empty;
        public string ClientId { get; set; } = string.Empty;
    }
}
