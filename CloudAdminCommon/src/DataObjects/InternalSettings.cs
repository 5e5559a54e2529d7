using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// State the program keeps for the user between starts (UserSettings_Internal): tree state, layouts, quick connect, sessions to restore, and the protection of a file environment.
    /// </summary>
    [Serializable]
    public class InternalSettings
    {
        public EnvironmentProtectionTypes ProtectionType { get; set; }
        /// <summary>Check value of the environment password (CloudPassword protection).</summary>
        public string ProtectionInfo { get; set; } = string.Empty;
        public string UPConfig { get; set; } = string.Empty;
        public bool CheckForPropertiesUsage { get; set; }
        public Guid ActiveWorkingProfile { get; set; }
        public string BarLayout { get; set; } = string.Empty;
        public string DockLayout { get; set; } = string.Empty;
        public List<string> CsvColumns { get; set; } = new List<string>();
        public List<Guid> ExpandedNodes { get; set; } = new List<Guid>();
        public List<Guid> ExpandedLayoutViewNodes { get; set; } = new List<Guid>();
        public Guid LastSelectedNode { get; set; }
        public Guid LastSelectedLayoutViewNode { get; set; }
        public FindSettings FindSettings { get; set; } = new FindSettings();
        public ImportOptionsRdp ImportOptionsRdp { get; set; } = new ImportOptionsRdp();
        public List<QuickConnectItem> QuickConnectItems { get; set; } = new List<QuickConnectItem>();
        /// <summary>Credentials used last for "connect as", newest first.</summary>
        public List<Guid> LastUsedCredsItems { get; set; } = new List<Guid>();
        public bool QuickConnectCloseAfterConnect { get; set; }
        public ConnectionProtocols QuickConnectToolbarProtocol { get; set; }
        public bool ReconnectAutomaticEnabled { get; set; }
        /// <summary>Minutes between automatic attempts to go online again.</summary>
        public int ReconnectAutomaticTime { get; set; }
        public List<ConnStateParams> RestoreConnections { get; set; } = new List<ConnStateParams>();
    }
}
