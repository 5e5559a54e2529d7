using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Common options of the environment (EnvironmentSettings_Common), among them where an updated licence is fetched from.
    /// </summary>
    [Serializable]
    public class CommonEnvSettings
    {
        public bool AllowSendingPwdToRdp { get; set; }
        public bool ShowCsvRdp { get; set; }
        /// <summary>At login, look for a new licence at LicLocation.</summary>
        public bool AutoCheckLicense { get; set; }
        /// <summary>File path or URL of the licence file.</summary>
        public string LicLocation { get; set; } = string.Empty;
    }
}
