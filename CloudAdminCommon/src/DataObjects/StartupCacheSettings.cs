using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Sync after a start from the start-up cache (UserSettings_StartupCache).
    /// </summary>
    [Serializable]
    public class StartupCacheSettings
    {
        public bool AskForSync { get; set; }
        public bool RunAutoSync { get; set; }
    }
}
