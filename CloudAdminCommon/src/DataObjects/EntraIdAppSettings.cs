using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The registered Entra ID application: tenant and client id, and whether its tokens are cached.
    /// </summary>
    [Serializable]
    public class EntraIdAppSettings
    {
        public string TenantId { get; set; } = string.Empty;
        public string ClientId { get; set; } = string.Empty;
        /// <summary>The sign-in tokens are not kept after the program ends (the token cache file is removed).</summary>
        public bool NoCaching { get; set; }
    }
}
