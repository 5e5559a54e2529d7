using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Permission options of the environment (EnvironmentSettings_Permissions).
    /// </summary>
    [Serializable]
    public class PermissionsSettings
    {
        /// <summary>Security groups and item assignments are in force.</summary>
        public bool ActivatePermissions { get; set; }
        public bool AllowParsingPublicPwd { get; set; }
        public bool AllowParsingPwdWithPowershell { get; set; }
        public bool LocalAccountsAllowed { get; set; }
        /// <summary>Lowest program version allowed to open a database environment; empty for any.</summary>
        public string MinimumVersion { get; set; } = string.Empty;
        public bool UpgradePasswordProtection { get; set; }
        public string UpgradePassword { get; set; } = string.Empty;
    }
}
