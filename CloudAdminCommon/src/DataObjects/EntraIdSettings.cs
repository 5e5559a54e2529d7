using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Microsoft Entra ID application used by the environment (EnvironmentSettings_EntraId).
    /// </summary>
    [Serializable]
    public class EntraIdSettings
    {
        public EntraIdAppSettings AppSettings { get; set; } = new EntraIdAppSettings();
    }
}
