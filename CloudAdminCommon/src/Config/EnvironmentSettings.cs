using System;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Settings of the environment itself, stored on the global settings item
    /// (EnvironmentSettings_Environment): protection, data versions and the licence text.
    /// </summary>
    [Serializable]
    public class EnvironmentSettings
    {
        public EnvironmentProtectionTypes ProtectionMode { get; set; }
        public int CurrentSchemeVersion { get; set; }
        public int CurrentStoredProcVersion { get; set; }
        public string LicenseText { get; set; } = string.Empty;
    }
}
