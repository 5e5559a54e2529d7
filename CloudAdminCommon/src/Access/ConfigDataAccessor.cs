using System;
using System.Collections.Generic;
using System.IO;
using Application = System.Windows.Forms.Application;
using Microsoft.Win32;
using CommonHelper.Helper;
using CommonHelper.License;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// The program's settings. The settings objects are stored as XML properties of the global
    /// settings item (user settings per user, environment settings for all) and read through
    /// DataAccessor on every access; assigning an object writes it back. The run flags are set
    /// by the program start from the command line. The licence is the text stored with the
    /// environment's settings (or, where an administrator put it there, in the registry).
    /// </summary>
    public class ConfigDataAccessor
    {
        /// <summary>Registry key of the program below HKEY_CURRENT_USER / HKEY_LOCAL_MACHINE.</summary>
        public const string MainRegistryKey = @"Software\Rocket Remote Desktop";

        private const string LicenseRegistryValue = "LicenseText";

        /// <summary>Release date of this version; licences whose maintenance ends before it do not cover it.</summary>
        public static readonly DateTime ReleaseDate = new DateTime(2025, 1, 1);

        private static LicenseClass m_License;
        private static string m_LicenseSource;

        #region run flags

        public static bool RunInSilentMode { get; set; }
        /// <summary>File the messages of a silent run are appended to.</summary>
        public static string SilentModeOutputFile { get; set; } = string.Empty;
        public static bool RunInPowershellMode { get; set; }
        public static bool RunInReadOnlyMode { get; set; }
        public static bool ExtendedUpgrade { get; set; }
        public static string TestParam { get; set; } = string.Empty;
        public static bool UpgradeCheckShowError { get; set; }
        public static bool UpgradeSilent { get; set; }
        public static bool NoVideoRecording { get; set; }
        public static bool ActiveLogging { get; set; }
        public static bool ActiveSyncLogging { get; set; }
        public static bool ActiveWebRequestLogging { get; set; }
        public static bool OnlyOneInstance { get; set; }
        public static bool NoEnvironmentSwitch { get; set; }
        /// <summary>File the trace entries are written to (TraceHelper); empty for no trace.</summary>
        public static string TraceFile { get; set; } = string.Empty;
        /// <summary>Started from a portable installation: paths are kept relative to the program.</summary>
        public static bool PortableVersionActive { get; set; }
        /// <summary>A privileged access management plug-in is loaded.</summary>
        public static bool PAMPluginActive { get; set; }
        /// <summary>Set while many changes are made at once, so that they are saved only at the end.</summary>
        public static bool PauseSaveLayoutAndConnectionsImmediately { get; set; }
        /// <summary>The user restores a layout, so the sessions are not restored as well.</summary>
        public static bool RestoreLayoutByUserAction { get; set; }

        #endregion

        #region places

        /// <summary>Item id of the global settings item the settings are stored on.</summary>
        public static Guid SettingsId
        {
            get { return GlobalIds.ID_FOR_SETTINGS; }
        }

        /// <summary>
        /// Folder of the settings files (the program folder for the portable version), ending
        /// with a separator.
        /// </summary>
        public static string SettingsFilePath
        {
            get
            {
                string folder = PortableVersionActive ? Application.StartupPath : ProfileAccessor.GetCurrentUserEnvironmentPath;
                return folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }
        }

        #endregion

        #region policies (registry)

        /// <summary>The licence text is set by an administrator in the registry.</summary>
        public static bool ReadLicenseFromRegistry
        {
            get { return !string.IsNullOrEmpty(ReadRegistryValue(LicenseRegistryValue)); }
        }

        /// <summary>Users must confirm their login with a second factor.</summary>
        public static bool Enforce2FALogin
        {
            get { return ReadPolicy("Enforce2FALogin"); }
        }

        public static bool DisableUpgradeConfigFiles()
        {
            return PortableVersionActive || ReadPolicy("DisableUpgradeConfigFiles");
        }

        /// <summary>
        /// Switches video recording off when the registry says so.
        /// </summary>
        public static void ReadDisableVideoRecording()
        {
            if (ReadPolicy("DisableVideoRecording"))
                NoVideoRecording = true;
        }

        /// <summary>
        /// Whether the program may look for a newer version: not in unattended runs and not
        /// when the registry forbids it.
        /// </summary>
        public static bool UpgradeCheckPossible()
        {
            return !RunInSilentMode && !RunInPowershellMode && !ReadPolicy("DisableUpdateCheck");
        }

        private static string ReadRegistryValue(string name)
        {
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                try
                {
                    using (RegistryKey key = root.OpenSubKey(MainRegistryKey))
                    {
                        object value = key?.GetValue(name);
                        if (value != null)
                            return value.ToString();
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        private static bool ReadPolicy(string name)
        {
            string value = ReadRegistryValue(name);
            bool result;
            if (value == null)
                return false;
            if (bool.TryParse(value, out result))
                return result;
            return value != "0";
        }

        #endregion

        #region licence

        /// <summary>
        /// The stored licence text: from the registry when an administrator put it there,
        /// otherwise from the environment settings.
        /// </summary>
        public static string LicenseText
        {
            get
            {
                if (ReadLicenseFromRegistry)
                    return ReadRegistryValue(LicenseRegistryValue);
                return EnvironmentSettings.LicenseText;
            }
            set
            {
                if (ReadLicenseFromRegistry)
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(MainRegistryKey))
                        key.SetValue(LicenseRegistryValue, value ?? string.Empty);
                }
                else
                {
                    EnvironmentSettings settings = EnvironmentSettings;
                    settings.LicenseText = value ?? string.Empty;
                    EnvironmentSettings = settings;
                }
                m_License = null;
            }
        }

        /// <summary>
        /// The licence read from LicenseText by LicenseHandler.readLicense; throws when no
        /// readable licence is stored.
        /// </summary>
        public static LicenseClass License
        {
            get
            {
                string text = LicenseText;
                if (m_License == null || m_LicenseSource != text)
                {
                    m_License = LicenseHandler.readLicense(text);
                    m_LicenseSource = text;
                }
                return m_License;
            }
        }

        /// <summary>
        /// Time bomb of a time-limited licence: expired when the allowed days since installation
        /// have passed, the expiry date is reached, or the clock was set back before the last
        /// logon.
        /// </summary>
        public static bool CheckForExpiredLicense(TimeBomb timeBomb, DateTime currentDate, LicenseClass license)
        {
            if (timeBomb.LastLogonDate > currentDate)
                return true;
            if (license.ExpireDays != Int32.MaxValue && currentDate.Subtract(timeBomb.InstallDate).Days >= license.ExpireDays)
                return true;
            if (license.ExpireDate != DateTime.MaxValue && license.ExpireDate < currentDate)
                return true;
            return false;
        }

        /// <summary>
        /// Forgets what was read for the last environment (the licence), so that the next access
        /// reads it from the environment in use.
        /// </summary>
        public static void ResetCachedSettings()
        {
            m_License = null;
            m_LicenseSource = null;
        }

        #endregion

        #region environment settings (for all users)

        public static EnvironmentSettings EnvironmentSettings
        {
            get { return ReadSettings<EnvironmentSettings>(NodeRolePropertyIds.EnvironmentSettings_Environment); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_Environment, value, false); }
        }

        public static LogSettings LogSettings
        {
            get { return ReadSettings<LogSettings>(NodeRolePropertyIds.EnvironmentSettings_Logs); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_Logs, value, false); }
        }

        public static PermissionsSettings PermissionsSettings
        {
            get { return ReadSettings<PermissionsSettings>(NodeRolePropertyIds.EnvironmentSettings_Permissions); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_Permissions, value, false); }
        }

        public static CommonEnvSettings CommonEnvSettings
        {
            get { return ReadSettings<CommonEnvSettings>(NodeRolePropertyIds.EnvironmentSettings_Common); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_Common, value, false); }
        }

        public static DomainSettings DomainSettings
        {
            get { return ReadSettings<DomainSettings>(NodeRolePropertyIds.EnvironmentSettings_Domain); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_Domain, value, false); }
        }

        public static TfaSettings TfaSettings
        {
            get { return ReadSettings<TfaSettings>(NodeRolePropertyIds.EnvironmentSettings_Tfa); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_Tfa, value, false); }
        }

        public static OktaSettings OktaSettings
        {
            get { return ReadSettings<OktaSettings>(NodeRolePropertyIds.EnvironmentSettings_Okta); }
        }

        public static EntraIdSettings EntraIdSettings
        {
            get { return ReadSettings<EntraIdSettings>(NodeRolePropertyIds.EnvironmentSettings_EntraId); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_EntraId, value, false); }
        }

        public static ConnectionCustomFieldsSettings CustomFieldsSettings
        {
            get { return ReadSettings<ConnectionCustomFieldsSettings>(NodeRolePropertyIds.EnvironmentSettings_CustomFields); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_CustomFields, value, false); }
        }

        public static LockStatusSettings LockStatusSettings
        {
            get { return ReadSettings<LockStatusSettings>(NodeRolePropertyIds.EnvironmentSettings_LockStatus); }
            set { SaveSettings(NodeRolePropertyIds.EnvironmentSettings_LockStatus, value, false); }
        }

        #endregion

        #region user settings

        public static ApplicationSettings ApplicationSettings
        {
            get { return ReadSettings<ApplicationSettings>(NodeRolePropertyIds.UserSettings_Application); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_Application, value, true); }
        }

        public static ConnectionSettings ConnectionSettings
        {
            get { return ReadSettings<ConnectionSettings>(NodeRolePropertyIds.UserSettings_Connections); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_Connections, value, true); }
        }

        public static LayoutSettings LayoutSettings
        {
            get { return ReadSettings<LayoutSettings>(NodeRolePropertyIds.UserSettings_Layout); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_Layout, value, true); }
        }

        public static InternalSettings InternalSettings
        {
            get { return ReadSettings<InternalSettings>(NodeRolePropertyIds.UserSettings_Internal); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_Internal, value, true); }
        }

        public static FilterSettings FilterSettings
        {
            get { return ReadSettings<FilterSettings>(NodeRolePropertyIds.UserSettings_FilterFind); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_FilterFind, value, true); }
        }

        public static MediaSettings MediaSettings
        {
            get { return ReadSettings<MediaSettings>(NodeRolePropertyIds.UserSettings_Media); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_Media, value, true); }
        }

        public static ContextMenuSettings ContextMenuSettings
        {
            get { return ReadSettings<ContextMenuSettings>(NodeRolePropertyIds.UserSettings_ContextMenu); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_ContextMenu, value, true); }
        }

        public static QuickConnectSettings QuickConnectSettings
        {
            get { return ReadSettings<QuickConnectSettings>(NodeRolePropertyIds.UserSettings_QuickConnect); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_QuickConnect, value, true); }
        }

        public static QuickSearchSettings QuickSearchSettings
        {
            get { return ReadSettings<QuickSearchSettings>(NodeRolePropertyIds.UserSettings_QuickSearch); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_QuickSearch, value, true); }
        }

        public static StartupCacheSettings StartupCacheSettings
        {
            get { return ReadSettings<StartupCacheSettings>(NodeRolePropertyIds.UserSettings_StartupCache); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_StartupCache, value, true); }
        }

        public static FavoritesSettings FavoritesSettings
        {
            get { return ReadSettings<FavoritesSettings>(NodeRolePropertyIds.UserSettings_Favorites); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_Favorites, value, true); }
        }

        /// <summary>Stored column layouts of the trees and grids.</summary>
        public static List<LayoutControlData> LayoutControlSettings
        {
            get { return ReadSettings<List<LayoutControlData>>(NodeRolePropertyIds.UserSettings_LayoutControls); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_LayoutControls, value, true); }
        }

        public static List<WorkingProfileSettings> WorkingProfileSettings
        {
            get { return ReadSettings<List<WorkingProfileSettings>>(NodeRolePropertyIds.UserSettings_WorkingProfiles); }
            set { SaveSettings(NodeRolePropertyIds.UserSettings_WorkingProfiles, value, true); }
        }

        #endregion

        /// <summary>
        /// The settings object stored under the property id (personal data before the data for
        /// all users); a new default object when none is stored or it cannot be read.
        /// </summary>
        private static T ReadSettings<T>(Guid propertiesId) where T : class, new()
        {
            try
            {
                string xml = DataAccessor.PropertiesGet(DataAccessor.GlobalSettingsBaseItem, NodeTypeIds.Settings, propertiesId);
                T settings = SerializerFunctions.GetObjectFromXmlString(typeof(T), xml) as T;
                if (settings != null)
                    return settings;
            }
            catch (InvalidOperationException)
            {
            }
            return new T();
        }

        /// <summary>
        /// Stores the settings object under the property id, for the current user or (perUser
        /// false) for all users.
        /// </summary>
        private static void SaveSettings<T>(Guid propertiesId, T settings, bool perUser)
        {
            PropertiesItemData data = new PropertiesItemData();
            data.ItemId = SettingsId;
            data.PropertiesId = propertiesId;
            data.UserId = perUser ? DataAccessor.UserId : Guid.Empty;
            data.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(T), settings);
            DataAccessor.PropertiesSet(DataAccessor.GlobalSettingsBaseItem, data);
        }
    }
}
