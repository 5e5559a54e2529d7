/*
 * Copies an older store, either an XML file or a SQL database, into the current data layer, with
 * the writes going through DataAccessor inside one transaction. A caller assigns BgWorker, calls
 * InitializeFileUpgrade or InitializeDatabaseUpgrade to pick the provider and set
 * m_MigrateDatabase, and then runs Start. Start creates a fresh TransformProps that holds the user
 * and connection maps shared by the Migrate methods. It then walks icons, the credential and
 * application trees, the connection tree and history, and, for a database source only, security
 * groups, assignments and the logbook, error, change and security logs. Settings, newly seen users
 * and profile data come last, and the transaction is closed with true, or with false on failure or
 * cancellation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonHelper.Helper;
using CommonHelper.License;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using UpgradeHelper2012.OldClasses;
using SecurityGroup = UpgradeHelper2012.OldClasses.SecurityGroup;
using SecurityGroupAssignments = UpgradeHelper2012.OldClasses.SecurityGroupAssignments;
using LayoutSettings = CloudAdminCommon.DataObjects.LayoutSettings;

namespace UpgradeHelper2012
{
    /// <summary>
    /// Holds the state of one migration run. The provider, the mode flags and the TransformProps
    /// instance are fields, and each private Migrate method reads them rather than taking them as
    /// arguments, so those methods only work once an initializer and Start have set them up.
    /// </summary>
    public class Upgrade
    {
        #region Properties
        /// <summary>
        /// Created at the start of Start and used by every Migrate method for conversion and for
        /// user lookups by name. Its dictUsers, dictExistingUsers and dictConnections maps carry
        /// state from one migration step to the next within a run.
        /// </summary>
        private TransformProps transform;

        /// <summary>
        /// Set only by InitializeDatabaseUpgrade. Start passes it straight to SecurityDb and LogsDb
        /// for the database-only steps, which read those tables outside the provider.
        /// </summary>
        private string m_ConnectionString = String.Empty;

        /// <summary>
        /// The source store, created by one of the two initializers. Several places cast it to
        /// SQLStoreProvider2012 to reach its backup lists, either after an is-check or when
        /// m_MigrateDatabase is true, which InitializeDatabaseUpgrade sets together with creating
        /// that type.
        /// </summary>
        private IStoreProvider provider;

        private BackgroundWorker m_BgWorker;
        /// <summary>
        /// Must be assigned before either initializer or Start is called, because they call
        /// ReportProgress and read CancellationPending on it without a null check.
        /// BackgroundWorker.ReportProgress throws InvalidOperationException when the worker's
        /// WorkerReportsProgress is false.
        /// </summary>
        public BackgroundWorker BgWorker
        {
            get { return m_BgWorker; }
            set { m_BgWorker = value; }
        }

        /// <summary>
        /// Records the exception that ended Start, set in the catch block just before the exception
        /// is rethrown to the caller.
        /// </summary>
        private Exception bgwException;
        /// <summary>
        /// Running count of connection folders and connections visited, shown in the progress text.
        /// MigrateConnectionFolder and MigrateConnection each add one before their cancellation
        /// check, so skipped and empty-text connections are counted too.
        /// </summary>
        private int m_ConnCount;

        /// <summary>
        /// False after InitializeFileUpgrade succeeds and true after InitializeDatabaseUpgrade.
        /// Start uses it to choose where old settings come from, and MigrateConnectionFolder uses
        /// it to choose between one folder-wide credential usage and per-user usages read from the
        /// provider's backup list.
        /// </summary>
        private bool m_MigrateDatabase;

        private bool m_ClearAll;
        /// <summary>
        /// When true, Start calls DataAccessor.ClearAll and ClearCache after the transaction has
        /// started and after the internal settings have been saved into the fields below, so
        /// clearing happens inside the same transaction as the import.
        /// </summary>
        public bool ClearAll
        {
            get { return m_ClearAll; }
            set { m_ClearAll = value; }
        }

        /// <summary>
        /// Filled by Start from ConfigDataAccessor.InternalSettings before any clearing.
        /// MigrateSettingsData copies these values into the general internal-settings entry when
        /// the current environment is not a database and the value is not empty.
        /// </summary>
        public string oldUPConfig = String.Empty;
        public string oldProtectionInfo = String.Empty;
        /// <summary>
        /// Overwritten in Start with the current internal protection type; MigrateSettingsData
        /// writes it into every internal-settings entry it builds, for either environment type.
        /// </summary>
        private EnvironmentProtectionTypes oldProtectionType = EnvironmentProtectionTypes.EnvironmentPassword;

        /// <summary>
        /// Set by the caller. MigrateFromFileToDatabase makes MigrateConnection attach
        /// file-imported connection credentials to the running user's id. MigrateFromDatabaseToFile
        /// makes credentials private with an empty user id, base64-encodes their passwords, and
        /// turns Inherit usages into Default.
        /// </summary>
        public bool MigrateFromFileToDatabase = false;
        public bool MigrateFromDatabaseToFile = false;
        #endregion

        #region InitialTest
        /// <summary>
        /// Points the configuration reader at the file, creates the XML provider and loads
        /// preferences from the file. It returns false, without changing m_MigrateDatabase, when
        /// the environment is a local file whose protection does not match the mode stored in the
        /// file; otherwise it sets file mode and returns true.
        /// </summary>
        public bool InitializeFileUpgrade(string filePath)
        {
            m_BgWorker.ReportProgress(5, Properties.Resources.MigrationWizard_Progress_Initialize);

            GetXmlConfiguration.CustomizedSettingsFilePath = filePath;
            provider = new XMLStoreProvider2012(filePath);
            GetPreferences.LoadConfigurationFromDatabase(filePath, false);

            // The stored protection mode is read as an integer with 1 as the default when the key
            // is missing, then cast to EnvironmentProtection.
            EnvironmentProtection type = (EnvironmentProtection)GetPreferences.GetValueAsInt32(PreferencesTypes.ProtectionMode, 1);
            // The mode check applies only to local-file environments; for any other environment
            // type the method goes straight to returning true.
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.LocalFile)
            {
                // Pairs checked: WindowsSID and Standard both require WindowsAccount, Password
                // requires EnvironmentPassword. For example, a file stored with Password opened in
                // an environment protected by WindowsAccount returns false here. Modes outside
                // these three pass.
                if (type == EnvironmentProtection.WindowsSID && EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection !=  EnvironmentProtectionTypes.WindowsAccount)
                    return false;

                if (type == EnvironmentProtection.Password && EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection != EnvironmentProtectionTypes.EnvironmentPassword)
                    return false;

                if (type == EnvironmentProtection.Standard && EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection != EnvironmentProtectionTypes.WindowsAccount)
                    return false;
            }

            // Reached only on the success path, so a false return leaves any earlier value of the
            // flag in place.
            m_MigrateDatabase = false;
            return true;
        }

        /// <summary>
        /// Creates the SQL provider, keeps the connection string for the direct SecurityDb and
        /// LogsDb reads in Start, and reads the provider's backup tables now. Start,
        /// MigrateConnectionFolder and MigrateConnection later read the provider's backupOldConfig,
        /// backupOldCredUsage, backupOldItemSort and backupOldItemOrder lists.
        /// </summary>
        public void InitializeDatabaseUpgrade(string connectionString)
        {
            m_BgWorker.ReportProgress(5, Properties.Resources.MigrationWizard_Progress_Initialize);

            // Ordered before the backup read because ReadBackupTables is called on this new
            // instance through a cast.
            provider = new SQLStoreProvider2012(connectionString);
            m_ConnectionString = connectionString;

            ((SQLStoreProvider2012)provider).ReadBackupTables();
            // Setup configuration to only read from settings file
            GetPreferences.LoadConfigurationFromDatabase(connectionString, true);
            // Set last, after the backup tables and configuration have been read without throwing.
            m_MigrateDatabase = true;
        }
        #endregion

        #region Start Upgrading
        /// <summary>
        /// Runs the whole migration. Steps run in a fixed order because later steps rely on earlier
        /// ones: credentials and applications come before connections, and connections fill
        /// transform.dictConnections before the logbook step reads it. Progress is reported at
        /// fixed percentages from 10 to 99, and cancellation is checked before each step and each
        /// item.
        /// </summary>
        public void Start()
        {
            // Any exception ends the transaction with false, is stored in bgwException, closes the
            // provider and is rethrown. The finally block runs on every exit, including the early
            // returns on cancellation.
            try
            {
                // Returning here or at any later cancellation check still runs the finally block,
                // which resets the change-log flag.
                if (m_BgWorker.CancellationPending) return;
                // A new TransformProps per run, so the user and connection maps start empty and
                // are filled only by this run.
                transform = new TransformProps();

                
                // A wrong-version source shows a message and returns without throwing, so the
                // caller sees no exception in that case. Any other non-success result shows a
                // message, reports progress and throws.
                SPResult result = provider.OpenConnection();
                if (result == SPResult.Fail_WrongVersion)
                {
                    MessageBox.Show(Properties.Resources.MigrationWizard_DatasourceWrongVersion, CloudAdminResources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (result != SPResult.Success)
                {
                    MessageBox.Show(Properties.Resources.MigrationWizard_DatasourceOpenFailed, CloudAdminResources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_BgWorker.ReportProgress(10, Properties.Resources.MigrationWizard_DatasourceOpenFailed);
                    // The throw is caught by the catch below, which closes the provider and
                    // rethrows to the caller.
                    throw new System.Exception(Properties.Resources.MigrationWizard_DatasourceOpenFailed);
                }

                // Set before the transaction starts and reset to false in the finally block
                // whatever the outcome.
                DataAccessor.TurnOffChangeLog = true;
                // Every write from here until EndTransaction shares this transaction, including
                // ClearAll, so clearing and importing succeed or fail together.
                DataAccessor.StartTransaction();

                // Save internal settings
                oldUPConfig = ConfigDataAccessor.InternalSettings.UPConfig;
                // Read before ClearAll runs, so these values still hold the previous internal
                // settings when MigrateSettingsData writes them back.
                oldProtectionInfo = ConfigDataAccessor.InternalSettings.ProtectionInfo;
                oldProtectionType = ConfigDataAccessor.InternalSettings.ProtectionType;

                // Clearing comes after the internal settings are captured and before the existing
                // users are listed, so with ClearAll on, the user list below reflects the database
                // after clearing.
                if (ClearAll)
                {
                    DataAccessor.ClearAll();
                    DataAccessor.ClearCache();
                }

                // file import
                if (provider is XMLStoreProvider2012)
                    transform.SetObjectsPrivate = true;

                provider.GetDefaultConnection();

                // Builds transform.dictUsers from the users already in the target. AD users are
                // keyed by lowercase name and domain, for example user Admin in domain CORP gives
                // the key admin@corp and keeps its Sid. Other users are keyed by lowercase name
                // with empty domain and Sid. A key already present keeps its first entry.
                List<ConsoleUser> usersInDb = DataAccessor.ConsoleUserGetAll();
                // A null user list leaves both maps empty, so every user the migration adds later
                // counts as new at the end of Start.
                if (usersInDb != null)
                {
                    foreach (ConsoleUser user in usersInDb)
                    {
                        if (user.UserType == SecurityUserTypes.ADUser)
                        {
                            // fallback if username or domain are already exist
                            if (!transform.dictUsers.ContainsKey(user.Username.ToLower() + "@" + user.Domain.ToLower()))
                            {
                                transform.dictUsers.Add(
                                    user.Username.ToLower() + "@" + user.Domain.ToLower(),
                                    new MigrationUser(
                                        user.Id,
                                        user.Username.ToLower(),
                                        user.Domain.ToLower(),
                                        user.Sid)
                                    );
                            }
                        }
                        else
                        {
                            // fallback if username or domain are already exist
                            if (!transform.dictUsers.ContainsKey(user.Username))
                            {
                                // Non-AD entries keep the name in its original case inside
                                // MigrationUser, while the key is lowercased.
                                transform.dictUsers.Add(
                                    user.Username.ToLower(),
                                    new MigrationUser(
                                        user.Id,
                                        user.Username,
                                        string.Empty,
                                        string.Empty)
                                    );
                            }
                        }
                    }
                }

                // Copies the starting contents of dictUsers into dictExistingUsers. At the end of
                // Start only keys found in dictUsers but not in this snapshot are written with
                // AddUserMigration, so users already present are not added again.
                foreach (string key in transform.dictUsers.Keys)
                {
                    transform.dictExistingUsers.Add(
                        key,
                        transform.dictUsers[key]
                        );
                }

                if (m_BgWorker.CancellationPending) return;
                m_BgWorker.ReportProgress(10, Properties.Resources.MigrationWizard_Progress_Icons);
                // Icons are migrated first as one environment-wide list; MigrateIcons writes
                // nothing when the provider returns null.
                MigrateIcons(provider.GetIcons());

                if (m_BgWorker.CancellationPending) return;
                m_BgWorker.ReportProgress(20, Properties.Resources.MigrationWizard_Progress_Credentials);
                // Top-level credential folders are migrated before the top-level credentials.
                // MigrateCredFolder recurses into each folder's own subfolders and credentials, so
                // the whole credential tree is written before any connection refers to it.
                List<FolderParams> credTreeFolders = provider.GetSubFolders(-1, FolderTypes.CredFolder);
                if (credTreeFolders != null)
                {
                    foreach (FolderParams folder in credTreeFolders)
                    {
                        if (m_BgWorker.CancellationPending) return;
                        MigrateCredFolder(folder);
                    }
                }

                // Credentials at the top level, outside any folder; a null list is skipped.
                List<CredentialsParams> credTreeCreds = provider.GetSubCredentials(-1);
                if (credTreeCreds != null)
                {
                    foreach (CredentialsParams creds in credTreeCreds)
                    {
                        if (m_BgWorker.CancellationPending) return;
                        MigrateCred(creds);
                    }
                }

                if (m_BgWorker.CancellationPending) return;
                m_BgWorker.ReportProgress(30, Properties.Resources.MigrationWizard_Progress_Applications);
                // Same order for the application tree: folders with their subtrees first, then
                // top-level applications.
                List<FolderParams> appTreeFolders = provider.GetSubFolders(-2, FolderTypes.AppFolder);
                if (appTreeFolders != null)
                {
                    foreach (FolderParams folder in appTreeFolders)
                    {
                        if (m_BgWorker.CancellationPending) return;
                        MigrateAppFolder(folder);
                    }
                }
                // Top-level external applications, written through MigrateExtApp; a null list is
                // skipped.
                List<ExternalAppParams> appTreeApps = provider.GetSubExternalApps(-2);
                if (appTreeApps != null)
                {
                    foreach (ExternalAppParams app in appTreeApps)
                    {
                        if (m_BgWorker.CancellationPending) return;
                        MigrateExtApp(app);
                    }
                }

                if (m_BgWorker.CancellationPending) return;
                // Shows a count of 0 before the connection tree; MigrateConnectionFolder and
                // MigrateConnection replace it with the running m_ConnCount at the same
                // percentage.
                m_BgWorker.ReportProgress(40, String.Format(Properties.Resources.MigrationWizard_Progress_Connections, 0));

                // Create root roles
                Guid rootId = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId;

                // The root connection folder gets the credential role and one role per
                // remote-access type, the same set MigrateConnectionFolder gives to synced
                // folders.
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.Credentials);
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.RemoteAccessExtApp);
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.RemoteAccessICA);
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.RemoteAccessRDP);
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.RemoteAccessSSH);
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.RemoteAccessTelnet);
                DataAccessor.BaseItemRolesAdd(rootId, NodeRoleIds.RemoteAccessVNC);
        
                // MigrateConnectionFolder writes the folder returned for id 0 and recurses through
                // its subfolders and connections; the connections the provider lists for parent 0
                // are then migrated in the loop below.
                FolderParams rootConnTreeFolder = provider.GetFolder(0);
                MigrateConnectionFolder(rootConnTreeFolder);

                // Each connection passes through MigrateConnection, which checks cancellation
                // itself as well.
                List<ConnectionParams> rootConnTreeConns = provider.GetSubConnections(0);
                if (rootConnTreeConns != null)
                {
                    foreach (ConnectionParams conn in rootConnTreeConns)
                    {
                        if (m_BgWorker.CancellationPending) return;
                        MigrateConnection(conn);
                    }
                }

                if (m_BgWorker.CancellationPending) return;
                m_BgWorker.ReportProgress(60, Properties.Resources.MigrationWizard_Progress_History);
                // History entries are converted one at a time and appended as log items; a null
                // list is skipped.
                List<HistoryParams> hist = provider.GetHistory();
                if (hist != null)
                {
                    foreach (HistoryParams h in hist)
                    {
                        if (m_BgWorker.CancellationPending) return;
                        MigrateHistoryData(h);
                    }
                }

                // The security, logbook and log steps run only for a database source; a file
                // import goes straight to settings.
                if (provider is SQLStoreProvider2012)
                {
                    if (m_BgWorker.CancellationPending) return;
                    m_BgWorker.ReportProgress(70, Properties.Resources.MigrationWizard_Progress_Security);
                    // Security groups are read directly from the old database with the stored
                    // connection string, not through the provider, and each group is written with
                    // its users.
                    List<SecurityGroup> secGrps = SecurityDb.GetAllSecurityGroups(m_ConnectionString);
                    if (secGrps != null)
                    {
                        foreach (SecurityGroup group in secGrps)
                        {
                            if (m_BgWorker.CancellationPending) return;
                            MigrateSecurityGroup(group);
                        }
                    }

                    List<SecurityGroupAssignments> secAssigns = SecurityDb.GetSecurityAssignmentsForAllItems(m_ConnectionString);
                    if (secAssigns != null)
                    {
                        // Sorted with the element type's default comparison before the assignments
                        // are applied in that order. List.Sort throws InvalidOperationException if
                        // the element type has no default comparison.
                        secAssigns.Sort();
                        foreach (SecurityGroupAssignments assign in secAssigns)
                        {
                            if (m_BgWorker.CancellationPending) return;
                            MigrateSecurityAssignment(assign);
                        }
                    }

                    if (m_BgWorker.CancellationPending) return;
                    m_BgWorker.ReportProgress(80, Properties.Resources.MigrationWizard_Progress_Logbook);
                    // Depends on the connection tree having been migrated above: only connection
                    // ids held in transform.dictConnections at this point have their logbook
                    // entries read, one provider call per id.
                    foreach (int key in transform.dictConnections.Keys)
                    {
                        List<ServerLogData> logbooks = provider.GetServerLogEntries(key);
                        if (logbooks != null)
                        {
                            foreach (ServerLogData log in logbooks)
                            {
                                if (m_BgWorker.CancellationPending) return;
                                MigrateLogbookData(log);
                            }
                        }
                    }

                    if (m_BgWorker.CancellationPending) return;
                    m_BgWorker.ReportProgress(85, Properties.Resources.MigrationWizard_Progress_ErrorLog);
                    // Error, change and security logs are each read in full with an empty second
                    // argument and copied item by item through the matching Migrate method.
                    List<ErrorLogItem> errorlog = LogsDb.GetAllErrorLogs(m_ConnectionString, string.Empty);
                    if (errorlog != null)
                    {
                        foreach (ErrorLogItem log in errorlog)
                        {
                            if (m_BgWorker.CancellationPending) return;
                            MigrateErrorLogData(log);
                        }
                    }

                    if (m_BgWorker.CancellationPending) return;
                    m_BgWorker.ReportProgress(90, Properties.Resources.MigrationWizard_Progress_ChangeLog);
                    List<ChangeLogItem> changeLogs = LogsDb.GetAllChangeLogs(m_ConnectionString, string.Empty);
                    if (changeLogs != null)
                    {
                        foreach (ChangeLogItem log in changeLogs)
                        {
                            if (m_BgWorker.CancellationPending) return;
                            MigrateChangeLogData(log);
                        }
                    }

                    if (m_BgWorker.CancellationPending) return;
                    m_BgWorker.ReportProgress(95, Properties.Resources.MigrationWizard_Progress_SecurityLog);
                    List<SecurityLogItem> securityLog = LogsDb.GetAllSecurityLogs(m_ConnectionString, string.Empty);
                    if (securityLog != null)
                    {
                        foreach (SecurityLogItem log in securityLog)
                        {
                            if (m_BgWorker.CancellationPending) return;
                            MigrateSecurityLogData(log);
                        }
                    }

                    if (m_BgWorker.CancellationPending) return;
                    // The 99 percent report covers the settings, user and profile steps that
                    // follow, which run for both source types.
                    m_BgWorker.ReportProgress(99, Properties.Resources.MigrationWizard_Progress_Settings);
                }

                // File mode turns the loaded preferences hashtable into OldConfigData rows.
                // Database mode takes the rows the SQL provider read in InitializeDatabaseUpgrade;
                // this cast relies on m_MigrateDatabase being true only after that initializer.
                List<OldConfigData> backupOldConfig = null;
                if (!m_MigrateDatabase)
                    backupOldConfig = TransformSettingsHashtable(GetPreferences.ConfigValues);
                else
                    backupOldConfig = ((SQLStoreProvider2012)provider).backupOldConfig;

                // Settings run after the connection tree, so user names in config rows can be
                // resolved through the user map filled during migration.
                MigrateSettingsData(backupOldConfig);

                // Only users added to dictUsers during this run, not present in the snapshot taken
                // above, are recorded with their id, key and Sid.
                foreach (string key in transform.dictUsers.Keys)
                {
                    if (!transform.dictExistingUsers.ContainsKey(key))
                    {
                        DataAccessor.AddUserMigration(transform.dictUsers[key].Id, key, transform.dictUsers[key].Sid);
                    }
                }

                // Profile data is migrated last, for the running user only.
                MigrateProfileData();

                // Commits all writes of the run; any exception thrown before this point reaches
                // the catch instead.
                DataAccessor.EndTransaction(true);
            }
            catch (System.Exception ex)
            {
                // Closes the transaction with false, keeps the exception and closes the provider
                // before rethrowing, so the caller receives the original exception object.
                DataAccessor.EndTransaction(false);
                bgwException = ex;
                provider.CloseConnection();
                throw ex;
            }
            finally
            {
                // An early return on cancellation reaches here with the transaction still open;
                // this closes it with false.
                if (m_BgWorker.CancellationPending)
                    DataAccessor.EndTransaction(false);

                // Reset on every exit path so later writes outside the migration are change-logged
                // again.
                DataAccessor.TurnOffChangeLog = false;
            }
            // Runs only after the try block completes without returning; the failure path closes
            // the provider itself in the catch.
            provider.CloseConnection();
        }

        /// <summary>
        /// Turns each preferences entry into an OldConfigData row whose value is the entry's
        /// ToString text and whose Username is the running user's id as a string. For example, an
        /// entry with key vRD_WOL_Port and integer value 9 becomes ConfigValue 9 for that user. A
        /// null value makes ToString throw. Hashtable order is unspecified, so rows come out in no
        /// set order.
        /// </summary>
        private List<OldConfigData> TransformSettingsHashtable(System.Collections.Hashtable localSettings)
        {
            List<OldConfigData> configItems = new List<OldConfigData>();
            foreach (string key in localSettings.Keys)
            {
                OldConfigData cData = new OldConfigData();
                cData.ConfigKey = key;
                cData.ConfigValue = localSettings[key].ToString();
                // Stored as a Guid string so that MigrateSettingsData parses it directly as a user
                // id and skips the name lookup.
                cData.Username = DataAccessor.UserId.ToString();

                configItems.Add(cData);
            }

            return configItems;
        }
        #endregion


        #region Migrate
        #region Settings
        /// <summary>
        /// Builds four user-level property items, media, layout, connections and application, for
        /// the settings item and the running user. Each one is filled from ProfileData and stored
        /// as XML. All four are written, then color style and update checking are copied into
        /// ProfileAccessor.Profile and saved.
        /// </summary>
        private void MigrateProfileData()
        {
            List<PropertiesItemData> props = new List<PropertiesItemData>();
            
            PropertiesItemData pMedia = new PropertiesItemData();
            pMedia.PropertiesId = NodeRolePropertyIds.UserSettings_Media;
            pMedia.ItemId = ConfigDataAccessor.SettingsId;
            pMedia.UserId = DataAccessor.UserId;
            MediaSettings media = new MediaSettings();
            media.CopyScreenshotToClipboard = ProfileData.GetValueAsBoolean(ProfileKeys.CopyScreenshotToClipboard);
            media.CustomLocationScreenshot = ProfileData.GetValueAsString(ProfileKeys.ScreenshotCustomLocation);
            media.CustomLocationVideos = ProfileData.GetValueAsString(ProfileKeys.VideoRecordingCustomLocation);
            media.DefaultLocationScreenshot = ProfileData.GetValueAsBoolean(ProfileKeys.ScreenshotUseDefaultLocation);
            media.DefaultLocationVideos = ProfileData.GetValueAsBoolean(ProfileKeys.VideoRecordingUseDefaultLocation);
            media.FramesPerSecond = ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingFPS);
            media.ShowConfirmationDialog = ProfileData.GetValueAsBoolean(ProfileKeys.ConfirmScreenshot);
            media.VideoRecordingResolutionHeight = ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingResolutionHeight);
            media.VideoRecordingResolutionWidth = ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingResolutionWidth);
            pMedia.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(MediaSettings), media);
            props.Add(pMedia);

            PropertiesItemData pLayout = new PropertiesItemData();
            pLayout.PropertiesId = NodeRolePropertyIds.UserSettings_Layout;
            pLayout.ItemId = ConfigDataAccessor.SettingsId;
            pLayout.UserId = DataAccessor.UserId;
            LayoutSettings layout = new LayoutSettings();
            layout.HideStatusBar = ProfileData.GetValueAsBoolean(ProfileKeys.HideStatusBar);
            layout.ShowColoredTab = ProfileData.GetValueAsBoolean(ProfileKeys.ColoredTabs);
            layout.ShowExtAppTitleForActiveTab = ProfileData.GetValueAsBoolean(ProfileKeys.AcquireExtAppNameForTabTitle);
            layout.ShowLogonInfoForActiveTab = ProfileData.GetValueAsBoolean(ProfileKeys.ShowLogonInformationOnTabs);
            layout.ShowProtocolForActiveTab = ProfileData.GetValueAsBoolean(ProfileKeys.ShowProtocolOnTabs);
            // Both toolbar positions are stored integers cast directly to ToolbarPosition, so a
            // value with no matching member is kept as a bare number in the enum.
            layout.ToolbarPositionTab = (ToolbarPosition)ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView);
            layout.ToolbarPositionWindow = (ToolbarPosition)ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionFullscreen);
            pLayout.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(LayoutSettings), layout);
            props.Add(pLayout);

            PropertiesItemData pConnection = new PropertiesItemData();
            pConnection.PropertiesId = NodeRolePropertyIds.UserSettings_Connections;
            pConnection.ItemId = ConfigDataAccessor.SettingsId;
            pConnection.UserId = DataAccessor.UserId;
            ConnectionSettings connection = new ConnectionSettings();
            connection.AutoDisconnectWhenProgramEnds = ProfileData.GetValueAsBoolean(ProfileKeys.AutoDisconnect);
            connection.ClickOnTabSelectItemInTreeView = ProfileData.GetValueAsBoolean(ProfileKeys.SelectItemInTreeView);
            // The cast binds before the addition, so the stored integer is cast and then moved up
            // by one: a stored 0 becomes the tooltip member with value 1, and a stored 2 becomes
            // 3.
            connection.ConnectionTooltip = (ConnectionSettings.HoverConnectionTooltip)ProfileData.GetValueAsInt32(ProfileKeys.HoverConnectionTooltip) + 1;
            connection.DeactivateDocking = ProfileData.GetValueAsBoolean(ProfileKeys.DeactivateDockingConnections);
            connection.DoNotShowConnectedIconInTreeView = ProfileData.GetValueAsBoolean(ProfileKeys.DoNotShowConnectedIcon);
            connection.ImproveSpeedWhenConnecting = ProfileData.GetValueAsBoolean(ProfileKeys.ImproveConnect);
            // A stored or missing value that reads as 0 becomes 50; any other number, including a
            // negative one, is kept.
            connection.MaximumOpenConnections = ProfileData.GetValueAsInt32(ProfileKeys.MaxConnectedServers);
            if (connection.MaximumOpenConnections == 0)
                connection.MaximumOpenConnections = 50;
            connection.OnReconnectUseAssignedCreds = ProfileData.GetValueAsBoolean(ProfileKeys.ReconnectUseStoredConnectionSettings);
            connection.PinConnectionBarInFullscreen = ProfileData.GetValueAsBoolean(ProfileKeys.PinConnectionBar);
            connection.PreventMultipleConnections = ProfileData.GetValueAsBoolean(ProfileKeys.DisableMultipleConnections);
            connection.RestoreSessionsOnStart = ProfileData.GetValueAsBoolean(ProfileKeys.RestoreConnections);
            connection.RestoreSessionsWithoutPrompt = ProfileData.GetValueAsBoolean(ProfileKeys.AutoRestoreConnections);
            connection.RetryConnectFails = (ConnectionSettings.RetryConnectFailedTypes)ProfileData.GetValueAsInt32(ProfileKeys.RetryConnectFails);
            connection.RetryMaxAttempts = ProfileData.GetValueAsInt32(ProfileKeys.RetryConnectAttemps);
            connection.RetryReturnCodes = ProfileData.GetValueAsString(ProfileKeys.RetryConnectErrorCodes);
            connection.RetryWaitTime = ProfileData.GetValueAsInt32(ProfileKeys.RetryConnectWaitTime);
            // Reads the same profile key as ClickOnTabSelectItemInTreeView above, so both settings
            // start with the same value.
            connection.SelectConnectedTabWhenSelectTreeView = ProfileData.GetValueAsBoolean(ProfileKeys.SelectItemInTreeView);
            connection.SessionRefreshInterval = ProfileData.GetValueAsInt32(ProfileKeys.SessionRefreshInterval);
            connection.ShowLocalTaskbarFullscreen = ProfileData.GetValueAsBoolean(ProfileKeys.ShowLocalTaskbarOnFullscreen);
            connection.SupressJavaScriptMessages = ProfileData.GetValueAsBoolean(ProfileKeys.SupressJavaScriptMessages);
            connection.ThumbnailRefreshInterval = ProfileData.GetValueAsInt32(ProfileKeys.ThumbnailRefreshInterval);
            connection.ThumbnailSize = (ThumbnailSize)ProfileData.GetValueAsInt32(ProfileKeys.ThumbnailSize);
            // A true UsePuttyForSSH_Telnet selects Putty; false or missing selects PlinkEmbedded.
            connection.ToolForSSH = ProfileData.GetValueAsBoolean(ProfileKeys.UsePuttyForSSH_Telnet) ? 
                ConnectionSettings.SSHTool.Putty: ConnectionSettings.SSHTool.PlinkEmbedded;
            connection.UseCustomizedPositionOnReconnect = ProfileData.GetValueAsBoolean(ProfileKeys.ReconnectCustomized);
            pConnection.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionSettings), connection);
            props.Add(pConnection);

            PropertiesItemData pApp = new PropertiesItemData();
            pApp.PropertiesId = NodeRolePropertyIds.UserSettings_Application;
            pApp.ItemId = ConfigDataAccessor.SettingsId;
            pApp.UserId = DataAccessor.UserId;
            ApplicationSettings app = new ApplicationSettings();
            app.ExtendedShortcuts = ProfileData.GetValueAsBoolean(ProfileKeys.ExtendedShortcuts);
            app.RefreshInterval = ProfileData.GetValueAsInt32(ProfileKeys.RefreshCache);
            app.SaveLastSelectedNode = ProfileData.GetValueAsBoolean(ProfileKeys.SaveLastSelected);
            app.SaveTreeView = ProfileData.GetValueAsBoolean(ProfileKeys.SaveTree);
            app.ShowActiveTabInWindowTitle = ProfileData.GetValueAsBoolean(ProfileKeys.ExtendAppTitle);
            app.SysTrayIconNotification = (SysTrayIconNotificationTypes)ProfileData.GetValueAsInt32(ProfileKeys.ShowSysTrayIcon);
            pApp.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ApplicationSettings), app);
            props.Add(pApp);

            // The four items are written one by one inside Start's transaction.
            foreach (PropertiesItemData pid in props)
            {
                DataAccessor.PropertiesSet(pid);
            }

            // A missing color style falls back to the name of Office2010Silver. Enum.Parse is
            // case-sensitive here, and an unknown name throws ArgumentException, which reaches
            // Start's catch and fails the whole run.
            ProfileAccessor.Profile.ColorStyle = (DevComponents.DotNetBar.eStyle)Enum.Parse(typeof(DevComponents.DotNetBar.eStyle), ProfileData.GetValueAsString(ProfileKeys.ColorStyle, DevComponents.DotNetBar.eStyle.Office2010Silver.ToString()));
            ProfileAccessor.Profile.CheckForUpdates = ProfileData.GetValueAsBoolean(ProfileKeys.CheckForNewsOnStartup);
            ProfileAccessor.SaveProfile();
        }

        /// <summary>
        /// Builds environment-level property items from the old config rows, one item per settings
        /// section. Each row finds its section's item in props, removes it, deserializes its
        /// XmlData, sets one field and adds it back, so several rows accumulate into one item.
        /// After the license step every item in props is written.
        /// </summary>
        private void MigrateSettingsData(List<OldConfigData> oldConfigData)
        {
            List<PropertiesItemData> props = new List<PropertiesItemData>();

            PropertiesItemData pEnvironment = new PropertiesItemData();
            pEnvironment.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Environment;
            pEnvironment.ItemId = ConfigDataAccessor.SettingsId;
            // A local-file environment stores its protection mode; any other environment stores
            // the current database schema version instead. The license text comes from
            // ConfigDataAccessor in both cases and may be replaced by the license step below.
            EnvironmentSettings env = new EnvironmentSettings();
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.LocalFile)
                env.ProtectionMode = EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection;
            else
                env.CurrentSchemeVersion = SqlDataAccessor.CurrentDatabaseVersion;
            env.LicenseText = ConfigDataAccessor.LicenseText;
            pEnvironment.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(EnvironmentSettings), env); ;
            props.Add(pEnvironment);

            foreach (OldConfigData data in oldConfigData)
            {
                // The row's Username is first parsed as a Guid, as TransformSettingsHashtable
                // produces. A non-Guid text makes the constructor throw, the catch resets it to
                // empty, and the name is looked up through transform.GetUserId. An empty Username
                // leaves Guid.Empty. Only the internal-settings case uses this id.
                Guid uid = Guid.Empty;
                if (!String.IsNullOrEmpty(data.Username))
                {
                    try
                    {
                        uid = new Guid(data.Username);
                    }
                    catch (Exception)
                    { uid = Guid.Empty; }

                    // Is username, determine id
                    if (uid == Guid.Empty)
                    {
                        uid = transform.GetUserId(data.Username);
                    }
                }

                // Keys not listed in any case are ignored.
                switch (data.ConfigKey)
                {
                    case "NonTrustedDomains":
                    {
                        try
                        {
                            // The value is base64 text holding an XML list of DomainInfo. Bad
                            // base64, bad XML or any other failure is swallowed, and the row is
                            // skipped. A successful row replaces the whole domain list rather than
                            // merging with an earlier one.
                            MemoryStream stream = new MemoryStream(Convert.FromBase64String(data.ConfigValue));
                            XmlSerializer serializer = new XmlSerializer(typeof(List<DomainInfo>));
                            List<DomainInfo> info = (List<DomainInfo>)serializer.Deserialize(stream);

                            DomainSettings domSettings = new DomainSettings();
                            domSettings.Domains = info;

                            // Removing and re-adding keeps one item per PropertiesId in props and
                            // moves it to the end of the list; a later row for the same section
                            // finds the item again through the same lookup.
                            PropertiesItemData pDomains = props.Find(cp => cp.PropertiesId == NodeRolePropertyIds.EnvironmentSettings_Domain);
                            if (pDomains == null)
                            {
                                pDomains = new PropertiesItemData();
                                pDomains.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Domain;
                                pDomains.ItemId = ConfigDataAccessor.SettingsId;
                            }
                            else
                            {
                                props.Remove(pDomains);
                            }
                            pDomains.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(DomainSettings), domSettings);
                            props.Add(pDomains);
                        }
                        catch (Exception)
                        { }
                    }
                    break;

                    case "vRD_WOL_Method":
                    case "vRD_WOL_Port":
                    // This key has no inner case below, so it only makes sure a network entry
                    // exists and is re-serialized.
                    case "vRD_EnableScrewdriverSupport":
                    {
                        PropertiesItemData pNetwork = props.Find(cp => cp.PropertiesId == NodeRolePropertyIds.EnvironmentSettings_Network);
                        if (pNetwork == null)
                        {
                            pNetwork = new PropertiesItemData();
                            pNetwork.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Network;
                            pNetwork.ItemId = ConfigDataAccessor.SettingsId;
                        }
                        else
                        {
                            props.Remove(pNetwork);
                        }

                        // A null result from deserializing the item's XmlData falls back to a new
                        // NetworkSettings, so the first row of a section starts from defaults.
                        NetworkSettings network = (NetworkSettings)SerializerFunctions.GetObjectFromXmlString(typeof(NetworkSettings), pNetwork.XmlData);
                        if (network == null)
                            network = new NetworkSettings();

                        switch (data.ConfigKey)
                        {
                            case "vRD_WOL_Method":
                                // GetConfigInt returns 0 for a value that is not an Int32, so a
                                // bad port text stores 0.
                                network.WOLMethod = GetConfigInt(data.ConfigValue);
                                break;
                            case "vRD_WOL_Port":
                                network.WOLPort = GetConfigInt(data.ConfigValue);
                                break;
                        }

                        pNetwork.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(NetworkSettings), network);
                        props.Add(pNetwork);
                    }
                    break;

                    case "vRD_ActivateAuthentication":
                    case "vRD_AllowParsePublicPwd":
                    case "CoreAllowLocalAccounts":
                    {
                        // Same find, remove, update, add cycle as the network section, for the
                        // three permission flags.
                        PropertiesItemData pPermission = props.Find(cp => cp.PropertiesId == NodeRolePropertyIds.EnvironmentSettings_Permissions);
                        if (pPermission == null)
                        {
                            pPermission = new PropertiesItemData();
                            pPermission.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Permissions;
                            pPermission.ItemId = ConfigDataAccessor.SettingsId;
                        }
                        else
                        {
                            props.Remove(pPermission);
                        }

                        PermissionsSettings perm = (PermissionsSettings)SerializerFunctions.GetObjectFromXmlString(typeof(PermissionsSettings), pPermission.XmlData);
                        if (perm == null)
                            perm = new PermissionsSettings();

                        switch (data.ConfigKey)
                        {
                            case "vRD_ActivateAuthentication":
                                // GetConfigBool returns false for any text that is not a boolean,
                                // so a bad value turns the flag off.
                                perm.ActivatePermissions = GetConfigBool(data.ConfigValue);
                                break;
                            case "vRD_AllowParsePublicPwd":
                                perm.AllowParsingPublicPwd = GetConfigBool(data.ConfigValue);
                                break;
                            case "CoreAllowLocalAccounts":
                                perm.LocalAccountsAllowed = GetConfigBool(data.ConfigValue);
                                break;
                        }

                        pPermission.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PermissionsSettings), perm);
                        props.Add(pPermission);
                    }
                    break;

                    case "CoreActivateSecurityLog":
                    case "CoreDeleteChangeLogDays":
                    case "CoreDeleteChangeLogEntries":
                    case "CoreDeleteErrorLogDays":
                    case "CoreDeleteErrorLogEntries":
                    case "CoreDeleteSecurityLogDays":
                    case "CoreDeleteSecurityLogEntries":
                    case "vRD_ConnectionHistoryDeleteDays":
                    case "vRD_ConnectionHistoryDeleteEntries":
                    case "vRD_LogConsoleUserInConnectionHistory":
                    {
                        // All log retention keys accumulate into one LogSettings item.
                        PropertiesItemData pLog = props.Find(cp => cp.PropertiesId == NodeRolePropertyIds.EnvironmentSettings_Logs);
                        if (pLog == null)
                        {
                            pLog = new PropertiesItemData();
                            pLog.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Logs;
                            pLog.ItemId = ConfigDataAccessor.SettingsId;
                        }
                        else
                        {
                            props.Remove(pLog);
                        }

                        LogSettings log = (LogSettings)SerializerFunctions.GetObjectFromXmlString(typeof(LogSettings), pLog.XmlData);
                        if (log == null)
                            log = new LogSettings();

                        switch (data.ConfigKey)
                        {
                            case "CoreActivateSecurityLog":
                                log.ActivateSecurityLog = GetConfigBool(data.ConfigValue);
                                break;
                            case "CoreDeleteChangeLogDays":
                                // Days keys are read as integers. ChangeLog and ErrorLog Entries
                                // keys are read as booleans, while SecurityLog and
                                // ConnectionHistory Entries keys are read as integer counts.
                                log.DeleteChangeLogOlderThanDays = GetConfigInt(data.ConfigValue);
                                break;
                            case "CoreDeleteChangeLogEntries":
                                log.DeleteChangeLogOlderThan = GetConfigBool(data.ConfigValue);
                                break;
                            case "CoreDeleteErrorLogDays":
                                log.DeleteErrorLogOlderThanDays = GetConfigInt(data.ConfigValue);
                                break;
                            case "CoreDeleteErrorLogEntries":
                                log.DeleteErrorLogOlderThan = GetConfigBool(data.ConfigValue);
                                break;
                            case "CoreDeleteSecurityLogDays":
                                log.DeleteSecurityLogOlderThanDays = GetConfigInt(data.ConfigValue);
                                break;
                            case "CoreDeleteSecurityLogEntries":
                                log.MaximumSecurityLogEntries = GetConfigInt(data.ConfigValue);
                                break;
                            case "vRD_ConnectionHistoryDeleteDays":
                                log.DeleteHistoryLogOlderThanDays = GetConfigInt(data.ConfigValue);
                                break;
                            case "vRD_ConnectionHistoryDeleteEntries":
                                log.MaximumHistoryEntries = GetConfigInt(data.ConfigValue);
                                break;
                            case "vRD_LogConsoleUserInConnectionHistory":
                                log.LogUserRelevantData = GetConfigBool(data.ConfigValue);
                                break;
                        }

                        pLog.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(LogSettings), log);
                        props.Add(pLog);
                    }
                    break;

                    case "UPConfig":
                    case "ProtectionInfo":
                    {
                        // Internal settings are looked up by section and user id, so rows of one
                        // user, for example UPConfig and ProtectionInfo, merge into one entry
                        // while different users get separate entries.
                        PropertiesItemData pIntern = props.Find(cp => cp.PropertiesId == NodeRolePropertyIds.UserSettings_Internal && cp.UserId == uid);
                        if (pIntern == null)
                        {
                            pIntern = new PropertiesItemData();
                            pIntern.PropertiesId = NodeRolePropertyIds.UserSettings_Internal;
                            pIntern.ItemId = ConfigDataAccessor.SettingsId;
                        }
                        else
                        {
                            props.Remove(pIntern);
                        }

                        // The entry takes the resolved row user here; the non-database branch
                        // below then sets it to Guid.Empty.
                        pIntern.UserId = uid;

                        InternalSettings intern = (InternalSettings)SerializerFunctions.GetObjectFromXmlString(typeof(InternalSettings), pIntern.XmlData);
                        if (intern == null)
                            intern = new InternalSettings();

                        // only migrate values from database
                        if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Database)
                        {
                            // In a database environment the old text is copied as stored for that
                            // user.
                            switch (data.ConfigKey)
                        {
                            case "UPConfig":
                                intern.UPConfig = data.ConfigValue;
                                break;
                            case "ProtectionInfo":
                                intern.ProtectionInfo = data.ConfigValue;
                                break;
                        }
                        }
                        else
                        {
                            // save internal values for current user into general entry
                            pIntern.UserId = Guid.Empty;
                            
                            // save protection into general entry if available
                            if (data.ConfigKey == "ProtectionInfo" &&
                                    !String.IsNullOrEmpty(oldProtectionInfo))
                                {
                                    // The value captured by Start replaces the row's text; when
                                    // the captured value is empty the field keeps what the entry
                                    // already held.
                                    intern.ProtectionInfo = oldProtectionInfo;
                                }

                            // save configuration into general entry if available
                            if (data.ConfigKey == "UPConfig" &&
                                    !String.IsNullOrEmpty(oldUPConfig))
                                {
                                    intern.UPConfig = oldUPConfig;
                                }
                        }

                        // always migrate protection type
                        intern.ProtectionType = oldProtectionType;

                        // Serialized after the protection type is set, so every internal entry
                        // carries oldProtectionType.
                        pIntern.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(InternalSettings), intern);
                        props.Add(pIntern);
                    }
                    break;
                }
            }

            // licence
            try
            {
                // A local-file environment takes the license from the profile, any other
                // environment from the preferences.
                string lString = GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense);
                if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.LocalFile)
                    lString = ProfileData.GetValueAsString(ProfileKeys.License);

                // Any failure while reading, checking or storing the license is swallowed, leaving
                // the license text set when the environment entry was built.
                LicenseClass l = LicenseHandler.readLicense(lString);

                // Only a non-evaluation license whose maintenance end is on or after
                // ConfigDataAccessor.ReleaseDate is copied. For example, a full license whose
                // maintenance ended before the release date is not copied.
                if (!l.EvalLicense && l.ProdLicType != ProductType.Evaluation && l.MaintenanceEnd >= ConfigDataAccessor.ReleaseDate)
                {
                    // The environment item added at the start of this method is never removed
                    // before this point, so the lookup finds it and the license is merged into the
                    // same entry.
                    PropertiesItemData pLicense = props.Find(cp => cp.PropertiesId == NodeRolePropertyIds.EnvironmentSettings_Environment);
                    if (pLicense == null)
                    {
                        pLicense = new PropertiesItemData();
                        pLicense.PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Environment;
                        pLicense.ItemId = ConfigDataAccessor.SettingsId;
                    }
                    else
                    {
                        props.Remove(pLicense);
                    }

                    EnvironmentSettings licenseEnv = (EnvironmentSettings)SerializerFunctions.GetObjectFromXmlString(typeof(EnvironmentSettings), pLicense.XmlData);
                    if (licenseEnv == null)
                        licenseEnv = new EnvironmentSettings();
                    // Only the license text is replaced; the protection mode or schema version set
                    // earlier survives the round trip through XML.
                    licenseEnv.LicenseText = lString;
                    pLicense.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(EnvironmentSettings), licenseEnv);
                    props.Add(pLicense);
                }
            }
            catch (Exception)
            {}
            // end license

            foreach (PropertiesItemData pid in props)
            {
                // Writes every collected section item in list order inside Start's transaction.
                DataAccessor.PropertiesSet(pid);
            }
                    }

        /// <summary>
        /// Convert.ToBoolean accepts True or False in any letter case with surrounding spaces, and
        /// returns false for a null string. Text such as 1 or yes throws FormatException, which is
        /// caught here, so it also yields false.
        /// </summary>
        private Boolean GetConfigBool(String value)
                        {
            try
            {
                return Convert.ToBoolean(value);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string. Text that is not a number or does not fit
        /// in Int32, for example 3000000000, throws and is caught here, giving 0 as well.
        /// </summary>
        private Int32 GetConfigInt(String value)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Each log migration converts one old item through the matching TransformProps method and
        /// appends it with LogItemAdd; these four work the same way.
        /// </summary>
        private void MigrateErrorLogData(ErrorLogItem log)
        {
            DataAccessor.LogItemAdd(transform.TransformErrorLogItem(log));
        }

        private void MigrateChangeLogData(ChangeLogItem log)
        {
            DataAccessor.LogItemAdd(transform.TransformChangeLogItem(log));
        }

        private void MigrateSecurityLogData(SecurityLogItem log)
        {
            DataAccessor.LogItemAdd(transform.TransformSecurityLogItem(log));
        }

        /// <summary>
        /// Logbook entries are read per connection id in Start and appended here one by one.
        /// </summary>
        private void MigrateLogbookData(ServerLogData log)
        {
            DataAccessor.LogItemAdd(transform.TransformLogbookItem(log));
        }

        /// <summary>
        /// History entries go through the same log-item path as the other logs.
        /// </summary>
        private void MigrateHistoryData(HistoryParams hist)
        {
            DataAccessor.LogItemAdd(transform.TransformHistoryItem(hist));
        }

        /// <summary>
        /// Writes the folder before recursing, so each parent item exists before its subfolders and
        /// credentials are written. The tree is walked depth first: subfolders with their whole
        /// subtrees, then this folder's credentials. Unlike Start, it expects the provider to
        /// return lists, not null, at every level.
        /// </summary>
        private void MigrateCredFolder(FolderParams folder)
        {
            DataAccessor.BaseItemSet(transform.TransformFolder(folder).BaseItem);

            List<FolderParams> subFolders = provider.GetSubFolders(folder.Id, FolderTypes.CredFolder);
            foreach (FolderParams fold in subFolders)
            {
                MigrateCredFolder(fold);
            }

            List<CredentialsParams> creds = provider.GetSubCredentials(folder.Id);
            foreach (CredentialsParams cred in creds)
            {
                MigrateCred(cred);
            }
        }

        /// <summary>
        /// Same depth-first walk as MigrateCredFolder for application folders and the external
        /// applications inside them.
        /// </summary>
        private void MigrateAppFolder(FolderParams folder)
        {
            DataAccessor.BaseItemSet(transform.TransformFolder(folder).BaseItem);

            List<FolderParams> subFolders = provider.GetSubFolders(folder.Id, FolderTypes.AppFolder);
            foreach (FolderParams fold in subFolders)
            {
                MigrateAppFolder(fold);
            }

            List<ExternalAppParams> creds = provider.GetSubExternalApps(folder.Id);
            foreach (ExternalAppParams app in creds)
            {
                MigrateExtApp(app);
            }
        }

        /// <summary>
        /// Counts and reports the folder, then stops without writing anything if cancellation is
        /// pending, which also skips the whole subtree. Otherwise it writes the folder, its sync
        /// roles and properties, its credential assignments and usage, and then recurses into
        /// subfolders followed by connections.
        /// </summary>
        private void MigrateConnectionFolder(FolderParams folder)
        {
            m_ConnCount++;
            m_BgWorker.ReportProgress(40, String.Format(Properties.Resources.MigrationWizard_Progress_Connections, m_ConnCount));

            if (m_BgWorker.CancellationPending) return;

            // The transformed folder supplies the new item id that every role and property below
            // is attached to.
            FolderParameter fp = transform.TransformFolder(folder);
            DataAccessor.BaseItemSet(fp.BaseItem);

            if (folder.SyncParams != null)
            {
                // On sync rolles always allow all protocols
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.Credentials);
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.RemoteAccessExtApp);
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.RemoteAccessICA);
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.RemoteAccessRDP);
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.RemoteAccessSSH);
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.RemoteAccessTelnet);
                DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.RemoteAccessVNC);

                // Each sync type writes its own properties and adds its own role; a sync type
                // other than these three gets only the protocol roles above.
                if (folder.SyncParams.Type == FolderSyncType.ActiveDirectory)
                {
                    DataAccessor.PropertiesSet(transform.TransformSyncAD(fp.BaseItem.ItemId, folder.SyncParams));
                    DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.Sync_ActiveDirectory);
                }
                else if (folder.SyncParams.Type == FolderSyncType.CSV)
                {
                    DataAccessor.PropertiesSet(transform.TransformSyncCSV(fp.BaseItem.ItemId, folder.SyncParams));
                    DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.Sync_Csv);
                }
                else if (folder.SyncParams.Type == FolderSyncType.VMWare)
                {
                    DataAccessor.PropertiesSet(transform.TransformSyncVMware(fp.BaseItem.ItemId, folder.SyncParams));
                    DataAccessor.BaseItemRolesAdd(fp.BaseItem.ItemId, NodeRoleIds.Virtualization_VMware);
                }
            }

            // default host creds
            if (folder.DefaultCredId > 0)
            {
                // A folder's default credential is assigned here for both source types.
                DataAccessor.PropertiesSet(transform.TransformAssignedFolderCredentials(folder, folder.DefaultCredId));
            }

            // A file source has one credential and one usage per folder, stored without a user.
            // Any usage other than Default or Inherit is saved as Default.
            if (!m_MigrateDatabase)
            {
                if (folder.CredentialsId > 0)
                {
                    DataAccessor.PropertiesSet(transform.TransformAssignedFolderCredentials(folder, folder.CredentialsId));
                }

                PropertiesUsageTypes usage = PropertiesUsageTypes.Default;
                if (folder.CredentialsUsage == CredentialsUsage.Default)
                {
                    usage = PropertiesUsageTypes.Default;
                }
                else if (folder.CredentialsUsage == CredentialsUsage.Inherit)
                {
                    usage = PropertiesUsageTypes.Inherit;
                }

                DataAccessor.PropertiesUsageSet(transform.TransformUsageData(fp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, usage, Guid.Empty));
            }
            else
            {
                // A database source has per-user rows, matched to this folder by HostId.
                // List.FindAll returns an empty list when nothing matches.
                List<OldCredUsageData> oldCredUsages = ((SQLStoreProvider2012)provider).backupOldCredUsage.FindAll(cp => cp.HostId == folder.Id);
                if (oldCredUsages != null)
                {
                    foreach (OldCredUsageData usage in oldCredUsages)
                    {
                        if (usage.CredId > 0)
                        {
                            // Each user's own credential is assigned with the user id resolved
                            // from the row's name.
                            IPropertiesItemData prop = transform.TransformAssignedFolderCredentials(folder, usage.CredId);
                            prop.UserId = transform.GetUserId(usage.Username);
                            DataAccessor.PropertiesSet(prop);
                        }

                        // An explicit usage is kept, except that Inherit becomes Default when
                        // copying from a database to a file.
                        if (usage.CredUsage != CredentialsUsage.None)
                        {
                            PropertiesUsageTypes usageSave = PropertiesUsageTypes.Default;
                            if (usage.CredUsage == CredentialsUsage.Default)
                            {
                                usageSave = PropertiesUsageTypes.Default;
                            }
                            else if (usage.CredUsage == CredentialsUsage.Inherit)
                            {
                                if (MigrateFromDatabaseToFile)
                                {
                                    // From Database to File -> since versison 2.09.16 it is not possible assign per user defaults to file 
                                    usageSave = PropertiesUsageTypes.Default;
                                }
                                else
                                {
                                    usageSave = PropertiesUsageTypes.Inherit;
                                }
                            }

                            DataAccessor.PropertiesUsageSet(transform.TransformUsageData(fp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, usageSave, transform.GetUserId(usage.Username)));
                        }
                        else
                        {
                            // set default
                            PropertiesUsageTypes usageType = PropertiesUsageTypes.Default;
                            // A row with no explicit usage but with a credential becomes Inherit,
                            // or Default for a database-to-file copy.
                            if (usage.CredId > 0)
                            {
                                usageType = PropertiesUsageTypes.Inherit;
                                if (MigrateFromDatabaseToFile)
                                    usageType = PropertiesUsageTypes.Default;
                            }
                            else
                            {
                                // user default host cred -> inherite else current
                                ConnectionParams curConn = provider.GetConnection(usage.HostId);
                                if (curConn != null && curConn.CredentialsParams.DefaultCredId > 0)
                                {
                                    usageType = PropertiesUsageTypes.Default;
                                }
                                else
                                {
                                    FolderParams curFolder = provider.GetFolder(usage.HostId);
                                    if (curFolder != null && curFolder.DefaultCredId > 0)
                                    {
                                        usageType = PropertiesUsageTypes.Default;
                                    }
                                }
                            }

                            DataAccessor.PropertiesUsageSet(transform.TransformUsageData(fp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, usageType, transform.GetUserId(usage.Username)));
                        }
                    }
                }
            }

            // Subfolders are migrated before this folder's connections, and neither list is
            // checked for null.
            List<FolderParams> subFolders = provider.GetSubFolders(folder.Id, FolderTypes.ConnectionFolder);
            foreach (FolderParams fold in subFolders)
            {
                MigrateConnectionFolder(fold);
            }

		    List<ConnectionParams> conns = provider.GetSubConnections(folder.Id);
            foreach (ConnectionParams conn in conns)
            {
                MigrateConnection(conn);
            }
	    }


        /// <summary>
        /// Writes one credential as a base item plus an XML properties item. The password is base64
        /// text of the raw bytes for a database-to-file copy and the stored original text
        /// otherwise. UseBase64Secure follows the item's Private flag after the database-to-file
        /// override.
        /// </summary>
        private void MigrateCred(CredentialsParams cred)
        {
            CredentialsParameter cp = transform.TransformCredential(cred);
        if (MigrateFromDatabaseToFile) {
                cp.BaseItem.Private = true;
                cp.BaseItem.UserId = Guid.Empty;
            }

            DataAccessor.BaseItemSet(cp.BaseItem);

            CredentialsSaveProperties privProps = new CredentialsSaveProperties();
            privProps.AlwaysPromptForPassword = cp.CredentialsProperties.AlwaysPromptForPassword;
            privProps.Domain = cp.CredentialsProperties.Domain;

        if (MigrateFromDatabaseToFile) { // from database to file -> base64 encode plain text
                // For example, password bytes 61 62 63 in hexadecimal become YWJj.
                // Convert.ToBase64String throws ArgumentNullException for a null array, which
                // fails the run through Start's catch.
                privProps.Password = Convert.ToBase64String(cred.Password);
            }
            else
            {
                privProps.Password = cred.PasswordOrg;
            }

            privProps.UseBase64Secure = cp.BaseItem.Private;
            privProps.UseLocalComputer = cp.CredentialsProperties.UseLocalComputer;
            privProps.Username = cp.CredentialsProperties.Username;

            PropertiesItemData credProp = new PropertiesItemData();
            credProp.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CredentialsSaveProperties), privProps);
            credProp.ItemId = cp.BaseItem.ItemId;
            credProp.PropertiesId = NodeRolePropertyIds.CredentialProperties;

            // The flag is true only around this one properties write and is set back to false
            // right after it.
            DataAccessor.UpgradeFrom2012 = true;
            DataAccessor.PropertiesSet(credProp);
            DataAccessor.UpgradeFrom2012 = false;
        }

        /// <summary>
        /// Writes an external application as a base item and then its properties as XML attached to
        /// the new item id.
        /// </summary>
        private void MigrateExtApp(ExternalAppParams app)
        {
            ExtAppParameter ep = transform.TransformExtApp(app);
            
            DataAccessor.BaseItemSet(ep.BaseItem);

            PropertiesItemData extProp = new PropertiesItemData();
            extProp.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ExtAppProperties), ep.ExtAppProperties);
            extProp.ItemId = ep.BaseItem.ItemId;
            extProp.PropertiesId = NodeRolePropertyIds.ExtAppProperties;

            DataAccessor.PropertiesSet(extProp);
        }

        /// <summary>
        /// Counts and reports the connection, stops on pending cancellation, and skips a connection
        /// whose transformed text is empty after it has been counted. The database path restores
        /// per-user sort, order and credential rows from the provider's backup lists; the file path
        /// writes one sort, sequence, credential and usage. Both paths then write the display,
        /// connection, ext-app and protocol properties.
        /// </summary>
        private void MigrateConnection(ConnectionParams conn)
        {
            m_ConnCount++;
            m_BgWorker.ReportProgress(40, String.Format(Properties.Resources.MigrationWizard_Progress_Connections, m_ConnCount));

            if (m_BgWorker.CancellationPending) return;

            ConnectionParameter cp = transform.TransformConnection(conn);
            // An empty text means nothing is written for this connection, not even its base item.
            if (cp.BaseItem.Text == String.Empty) return;

            DataAccessor.BaseItemSet(cp.BaseItem);

            if (provider is SQLStoreProvider2012)
            {
                // Holds the running user's name from before the per-user switches below.
                string curUser = DataAccessor.GetUserFullname();

                // Before each sort or order write, the current user is switched to the row's user,
                // so every user's position is stored under that user.
                List<OldItemSort> itemSort = ((SQLStoreProvider2012)provider).backupOldItemSort.FindAll(s => s.Id == conn.Id);
                foreach (OldItemSort sort in itemSort)
                {
                    DataAccessor.SetUserIdByName(sort.Username);

                    cp.BaseItem.Sort = sort.Sort;
                    DataAccessor.BaseItemSortSet(cp.BaseItem);
                }

                List<OldItemOrder> itemOrder = ((SQLStoreProvider2012)provider).backupOldItemOrder.FindAll(o => o.Id == conn.Id);
                foreach (OldItemOrder order in itemOrder)
                {
                    DataAccessor.SetUserIdByName(order.Username);

                    cp.BaseItem.Sequence = order.Order;
                    DataAccessor.BaseItemSequenceSet(cp.BaseItem);
                }
                // The running user is made current again for the writes that follow.
                DataAccessor.SetUserIdByName(curUser);

                // default host cred
                if (conn.CredentialsParams.DefaultCredId > 0)
                {
                    // The connection's default credential is stored without a user id, attached to
                    // the new item.
                    IPropertiesItemData prop = transform.TransformAssignedConnectionCredentials(conn.CredentialsParams.DefaultCredId);
                    prop.UserId = Guid.Empty;
                    prop.ItemId = cp.BaseItem.ItemId;
                    DataAccessor.PropertiesSet(prop);
                }

                // user host cred
                List<OldCredUsageData> oldCredUsages = ((SQLStoreProvider2012)provider).backupOldCredUsage.FindAll(u => u.HostId == conn.Id);
                foreach (OldCredUsageData usage in oldCredUsages)
                {
                    // A row with a credential writes its assignment and a usage here, and the
                    // blocks below write another usage for the same item and user.
                    if (usage.CredId > 0)
                    {
                        PropertiesUsageTypes usageType = PropertiesUsageTypes.Default;
                        if (usage.CredUsage == CredentialsUsage.Default)
                        {
                            usageType = PropertiesUsageTypes.Default;
                        }
                        else if (usage.CredUsage == CredentialsUsage.Inherit)
                        {
                            usageType = PropertiesUsageTypes.Inherit;
                        }

                        // The connection's credential fields are overwritten by each user's entry
                        // in turn.
                        conn.CredentialsParams.CredentialsId = usage.CredId;
                        conn.CredentialsParams.CredentialsUsage = usage.CredUsage;

                        // The credential and user id are resolved through transform for each row;
                        // user names are looked up by name.
                        IPropertiesItemData prop = transform.TransformAssignedConnectionCredentials(usage.CredId);
                        prop.ItemId = cp.BaseItem.ItemId;
                        prop.UserId = transform.GetUserId(usage.Username);

                        DataAccessor.PropertiesSet(prop);
                        DataAccessor.PropertiesUsageSet(transform.TransformUsageData(cp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, usageType, transform.GetUserId(usage.Username)));
                    }

                    // Same usage mapping as in MigrateConnectionFolder: an explicit usage is kept,
                    // and Inherit becomes Default for a database-to-file copy.
                    if (usage.CredUsage != CredentialsUsage.None)
                    {
                        PropertiesUsageTypes curUsage = PropertiesUsageTypes.Default;
                        if (usage.CredUsage == CredentialsUsage.Default)
                        {
                            curUsage = PropertiesUsageTypes.Default;
                        }
                        else if (usage.CredUsage == CredentialsUsage.Inherit)
                        {
                            if (MigrateFromDatabaseToFile)
                            {
                                // From Database to File -> since versison 2.09.16 it is not possible assign per user defaults to file 
                                curUsage = PropertiesUsageTypes.Default;
                            }
                            else
                            {
                                curUsage = PropertiesUsageTypes.Inherit;
                            }
                        }
                        DataAccessor.PropertiesUsageSet(transform.TransformUsageData(cp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, curUsage, transform.GetUserId(usage.Username)));
                    }
                    else
                    {
                        // set default
                        PropertiesUsageTypes usageType = PropertiesUsageTypes.Default;
                        // A row with no explicit usage but with a credential becomes Inherit, or
                        // Default for a database-to-file copy.
                        if (usage.CredId > 0)
                        {
                            usageType = PropertiesUsageTypes.Inherit;
                            if (MigrateFromDatabaseToFile)
                                usageType = PropertiesUsageTypes.Default;
                        }
                        else
                        {
                            // user default host cred -> inherite else current
                            ConnectionParams curConn = provider.GetConnection(usage.HostId);
                            if (curConn != null && curConn.CredentialsParams.DefaultCredId > 0)
                            {
                                usageType = PropertiesUsageTypes.Default;
                            }
                            else
                            {
                                FolderParams curFolder = provider.GetFolder(usage.HostId);
                                if (curFolder != null && curFolder.DefaultCredId > 0)
                                {
                                    usageType = PropertiesUsageTypes.Default;
                                }
                            }
                        }

                        DataAccessor.PropertiesUsageSet(transform.TransformUsageData(cp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, usageType, transform.GetUserId(usage.Username)));
                    }
        }
            }
            else
            {
                // file import
                DataAccessor.BaseItemSortSet(cp.BaseItem);
                // The file path writes sort and sequence once, from the values the transform put
                // on the base item.
                DataAccessor.BaseItemSequenceSet(cp.BaseItem);

                // The file's single credential is assigned to the new item; a credential id of
                // zero or less writes no assignment.
                if (conn.CredentialsParams.CredentialsId > 0)
                {
                    IPropertiesItemData prop = transform.TransformAssignedConnectionCredentials(conn.CredentialsParams.CredentialsId);
                    prop.ItemId = cp.BaseItem.ItemId;

                    // From File to Database
                    if (MigrateFromFileToDatabase) 
                    {
                        // In a file-to-database copy the assignment carries the running user's id.
                        prop.UserId = DataAccessor.UserId;
                    }

                    DataAccessor.PropertiesSet(prop);
                }

                // Any usage other than Default or Inherit is saved as Default, stored without a
                // user.
                PropertiesUsageTypes usage = PropertiesUsageTypes.Default;
                if (conn.CredentialsParams.CredentialsUsage == CredentialsUsage.Default)
                {
                    usage = PropertiesUsageTypes.Default;
                }
                else if (conn.CredentialsParams.CredentialsUsage == CredentialsUsage.Inherit)
                {
                    usage = PropertiesUsageTypes.Inherit;
                }

                DataAccessor.PropertiesUsageSet(transform.TransformUsageData(cp.BaseItem.ItemId, NodeRolePropertyIds.CredAssignment, usage, Guid.Empty));
            }

            // These three writes and the protocol writes below run for both source types; each
            // stores one section of the connection as XML on the new item.
            DataAccessor.PropertiesSet(new PropertiesItemData() { ItemId = cp.BaseItem.ItemId, PropertiesId = NodeRolePropertyIds.BaseDisplay, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(DisplayProperties), cp.DisplayProperties) });
            DataAccessor.PropertiesSet(new PropertiesItemData() { ItemId = cp.BaseItem.ItemId, PropertiesId = NodeRolePropertyIds.ConnectionProperties, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), cp.ConnectionProperties) });
            DataAccessor.PropertiesSet(new PropertiesItemData() { ItemId = cp.BaseItem.ItemId, PropertiesId = NodeRolePropertyIds.ExtAppAssignment, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionExtAppProperties), cp.ConnectionExtAppProperties) });
            // The protocol transforms receive conn after the database loop above, so its
            // CredentialsParams hold the values copied from the last per-user row, if any.
            DataAccessor.PropertiesSet(transform.TransformRDPGateway(conn));
            DataAccessor.PropertiesSet(transform.TransformRDPExperience(conn));
            DataAccessor.PropertiesSet(transform.TransformRDPLocalResources(conn));
            DataAccessor.PropertiesSet(transform.TransformRDPConnection(conn));
            DataAccessor.PropertiesSet(transform.TransformRDPProgram(conn));
            DataAccessor.PropertiesSet(transform.TransformICAConnection(conn));
            DataAccessor.PropertiesSet(transform.TransformICAResources(conn));
            DataAccessor.PropertiesSet(transform.TransformSSHConnection(conn));
            DataAccessor.PropertiesSet(transform.TransformTelnetConnection(conn));
            DataAccessor.PropertiesSet(transform.TransformVNCConnection(conn));
            DataAccessor.PropertiesSet(transform.TransformVNCExperience(conn));
            DataAccessor.PropertiesSet(transform.TransformVNCResources(conn));
	}

        /// <summary>
        /// Writes the group first and then one membership row per converted group user, so the
        /// group exists before its members are added.
        /// </summary>
        private void MigrateSecurityGroup(SecurityGroup group)
        {
            DataAccessor.SecurityGroupSet(transform.TransformSecurityGroup(group));

            List<SecurityGroupUsers> groupUsers = transform.TransformSecurityGroupUsers(group.GroupUsers);
            foreach (SecurityGroupUsers gu in groupUsers)
            {
                DataAccessor.SecurityGroupUsersAdd(gu);
            }
        }

        /// <summary>
        /// Each assignment is converted and written as the identities of a group; Start applies
        /// them in sorted order.
        /// </summary>
        private void MigrateSecurityAssignment(SecurityGroupAssignments assign)
        {
            DataAccessor.SecurityIdentsOfGroupSet(transform.TransformSecurityGroupAssignments(assign));
        }

        /// <summary>
        /// A null list writes nothing. Otherwise every old icon is converted into one IconSettings
        /// list and stored as a single environment-wide property on the settings item; an empty
        /// list stores an empty icon list.
        /// </summary>
        private void MigrateIcons(List<OldClasses.IconParams> icons)
        {
            if (icons == null) return;

            IconSettings settings = new IconSettings();
            settings.Icons = new List<CloudAdminCommon.DataObjects.IconParams>();
            foreach (OldClasses.IconParams icon in icons)
            {
                CloudAdminCommon.DataObjects.IconParams newIcon = transform.TransformIcon(icon);
                settings.Icons.Add(newIcon);
            }

            DataAccessor.PropertiesSet(new PropertiesItemData() { ItemId = ConfigDataAccessor.SettingsId, PropertiesId = NodeRolePropertyIds.EnvironmentSettings_Icons, XmlData = SerializerFunctions.GetXmlStringForObject(typeof(IconSettings), settings) });
        }
        #endregion
    }
}
