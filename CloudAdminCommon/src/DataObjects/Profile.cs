/*
 * Serializable per-user profile of local choices, grouped into start-up flags, last login, news
 * tracking, proxy, appearance, window and dock panel geometry, and quick connect dialog sizes.
 * Initializers give a new profile usable defaults; everything else starts at its type's default.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The user's profile: local choices that belong to this user on this computer (last
    /// login, window and popup sizes, skin, proxy, current environment). Stored as XML in the
    /// profile file by ProfileAccessor.
    /// </summary>
    [Serializable]
    public class Profile
    {
        public string CurrentEnvironment { get; set; } = string.Empty;
        /// <summary>
        /// Evaluated when the object is constructed, so a new profile takes the UI culture of the
        /// running process.
        /// </summary>
        public int LCID { get; set; } = CultureInfo.CurrentUICulture.LCID;
        public bool AllowOnlyOnce { get; set; }
        public bool CheckForUpdates { get; set; } = true;
        public bool OfflineExit { get; set; }
        public bool PassThroughLogin { get; set; }
        public bool AlwaysUseProfileWithoutDomain { get; set; }

        public int LastLoginType { get; set; }
        public string LastLoginUsername { get; set; } = string.Empty;
        public string LastLoginDomain { get; set; } = string.Empty;
        public bool LastLoginIntegrated { get; set; }
        public bool LastRoamingProfile { get; set; }
        public bool UseLastSmartcard { get; set; }
        public string LastUsedClientId { get; set; } = string.Empty;
        public string LastUsedTenantId { get; set; } = string.Empty;

        /// <summary>
        /// Kept as a string, not a date, so any parsing is left to whoever reads it.
        /// </summary>
        public string LastNewsUpdateDate { get; set; } = string.Empty;
        public int LastNewsUpdateId { get; set; }

        public bool UseProxy { get; set; }
        public string ProxyUrl { get; set; } = string.Empty;
        public string ProxyUser { get; set; } = string.Empty;
        /// <summary>Encrypted with vSecureIT2.</summary>
        public string ProxyPwd { get; set; } = string.Empty;

        public string SkinName { get; set; } = string.Empty;
        public string SkinPalette { get; set; } = string.Empty;
        /// <summary>Colour style of the 2012 windows, taken over from its profile.</summary>
        public DevComponents.DotNetBar.eStyle ColorStyle { get; set; }
        public int ImageSize { get; set; } = 16;
        public bool OpenMainWindowMaximized { get; set; }
        public bool LoadAllFindProperties { get; set; }
        public int ObjectOverviewY { get; set; } = 252;

        /// <summary>
        /// Window and dock panel members have no initializer, so a new profile holds their type's
        /// default until geometry is stored.
        /// </summary>
        public WindowProperties MainWindow { get; set; }
        public WindowProperties LoginWindow { get; set; }
        public WindowProperties PropertiesWindow { get; set; }
        public DockPanelProperties FindWindow { get; set; }
        public DockPanelProperties QuickConnectWindow { get; set; }
        public DockPanelProperties CyberarkQuickConnectWindow { get; set; }
        public DockPanelProperties CyberarkSIAQuickConnectWindow { get; set; }

        /// <summary>
        /// Size is a struct, so these start as 0 by 0 until something is stored.
        /// </summary>
        public Size QuickConnectServer { get; set; }
        public Size QuickConnectCreds { get; set; }
        public Size CyberarkAccounts { get; set; }
        public Size CyberarkComponents { get; set; }
    }
}
