using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Quick connect options of the user (UserSettings_QuickConnect).
    /// </summary>
    [Serializable]
    public class QuickConnectSettings
    {
        public bool SaveQuickConnectHistory { get; set; } = true;
        /// <summary>Store all connection properties of a quick connection, not only its destination.</summary>
        public bool SaveFullConnProps { get; set; }
        /// <summary>How the server list of the quick connect bar searches while typing.</summary>
        public DevExpress.XtraEditors.Controls.SearchMode SearchMode { get; set; } = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
    }
}
