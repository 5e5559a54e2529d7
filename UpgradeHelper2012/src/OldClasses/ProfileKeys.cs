/*
 * Declares the key sets the upgrade reads from the old profile and preferences, plus a small tree
 * node shape made of an id, a parent id and an object type. Upgrade passes ProfileKeys members to
 * ProfileData and PreferencesTypes members to GetPreferences, and the summaries say values are
 * stored under these member names, so renaming a member changes which stored value is read.
 */
namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// The keys of the 2012 profile (profile.xml), stored under their names.
    /// </summary>
    public enum ProfileKeys
    {
        /// <summary>
        /// MigrateProfileData reads most of these keys into the new media, layout, connection and
        /// application settings, and the license step of MigrateSettingsData reads License for a
        /// local file environment.
        /// </summary>
        AcquireExtAppNameForTabTitle, AutoDisconnect, AutoRestoreConnections, CheckForNewsOnStartup, ColorStyle, ColoredTabs,
        ConfirmScreenshot, CopyScreenshotToClipboard, CurrentConnection, DeactivateDockingConnections, DisableMultipleConnections,
        DoNotShowConnectedIcon, ExtendAppTitle, ExtendedShortcuts, HideStatusBar, HoverConnectionTooltip, IconSize,
        ImportExportDelimiter, ImproveConnect, LCID, License, MaxConnectedServers, PinConnectionBar, ReconnectCustomized,
        ReconnectUseStoredConnectionSettings, RefreshCache, RestoreConnections, RetryConnectAttemps, RetryConnectErrorCodes,
        RetryConnectFails, RetryConnectWaitTime, SaveLastSelected, SaveTree, ScreenshotCustomLocation, ScreenshotUseDefaultLocation,
        SelectItemInTreeView, SessionRefreshInterval, ShowLocalTaskbarOnFullscreen, ShowLogonInformationOnTabs, ShowProtocolOnTabs,
        ShowSysTrayIcon, SupressJavaScriptMessages, ThumbnailRefreshInterval, ThumbnailSize, ToolbarPositionFullscreen,
        ToolbarPositionTabView, UsePuttyForSSH_Telnet, VideoRecordingCustomLocation, VideoRecordingFPS,
        VideoRecordingResolutionHeight, VideoRecordingResolutionWidth, VideoRecordingUseDefaultLocation
    }

    /// <summary>
    /// The 2012 preferences, stored as attributes of the settings file's Preferences element or as
    /// rows of the database's configuration.
    /// </summary>
    public enum PreferencesTypes
    {
        /// <summary>
        /// During file initialization, ProtectionMode is read as an integer with a default of 1.
        /// CoreLicense is read as the license text in MigrateSettingsData.
        /// </summary>
        CoreLicense, ProtectionMode, vRD_ActivateAuthentication, vRD_Icons
    }

    /// <summary>
    /// Id and ParentId are integer keys, and a node refers to its parent by that parent's Id.
    /// </summary>
    public interface ITreeNodeItem
    {
        int Id { get; set; }
        int ParentId { get; set; }
        ObjectTypes ObjectType { get; set; }
    }

    /// <summary>
    /// A plain mutable implementation with auto-properties and no validation.
    /// </summary>
    public class TreeNodeItem : ITreeNodeItem
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public ObjectTypes ObjectType { get; set; }
    }
}
