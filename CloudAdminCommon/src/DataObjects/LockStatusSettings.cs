using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Tracking of checked-out and locked items (EnvironmentSettings_LockStatus).
    /// </summary>
    [Serializable]
    public class LockStatusSettings
    {
        public bool ActivateTracking { get; set; }
        /// <summary>Milliseconds between refreshes of the item states; 0 switches it off.</summary>
        public int RefreshInterval { get; set; }
    }
}
