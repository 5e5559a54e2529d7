using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Application options of the user (UserSettings_Application on the global settings item).
    /// </summary>
    [Serializable]
    public class ApplicationSettings
    {
        public bool ExtendedShortcuts { get; set; }
        /// <summary>Minutes between refreshes of the data from the data source; 0 switches it off.</summary>
        public int RefreshInterval { get; set; }
        public bool SaveLastSelectedNode { get; set; } = true;
        public bool SaveTreeView { get; set; } = true;
        public bool SaveFindItems { get; set; }
        public bool SaveLayoutAndConnectionsImmediately { get; set; }
        public bool SaveOfflineDataOnExit { get; set; }
        public bool ShowActiveTabInWindowTitle { get; set; }
        public bool DoNotLeaveTreeEditModeCursors { get; set; }
        public SysTrayIconNotificationTypes SysTrayIconNotification { get; set; }
    }
}
