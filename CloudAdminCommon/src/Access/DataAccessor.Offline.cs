/*
 * Swaps the active data source between the environment and a local file. SwitchToOffline writes
 * all readable data to the offline file, opens it as m_DataAccessor while keeping the online
 * accessor aside, and reloads the cache. Every item, property, sort and role change reaches
 * RecordOfflineChange. That method appends the change to the offline list only while Offline is
 * set, and appends item and property changes to the undo list in both modes.
 * TryReconnectFromOffline writes the offline list to the changes file before switching back.
 * UndoLastAction replays changes through the same public methods, with m_Undoing set so that those
 * replays do not refill the undo list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CommonHelper.Helper;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Offline mode: the data of the environment is saved to an offline file beside the
    /// profile, the program can work on that file, and the changes made there are recorded
    /// (and kept in a changes file) to be replayed on the environment later. The last changes
    /// are also kept for UndoLastAction.
    /// </summary>
    public static partial class DataAccessor
    {
        /// <summary>
        /// When a 51st entry is added, the oldest one is dropped.
        /// </summary>
        private const int MaxUndoActions = 50;

        /// <summary>
        /// Not readonly, because ReadOfflineChanges replaces the whole list.
        /// </summary>
        private static List<OfflineChangeItem> m_OfflineChanges = new List<OfflineChangeItem>();
        private static readonly List<OfflineChangeItem> m_UndoActions = new List<OfflineChangeItem>();
        /// <summary>
        /// The environment's accessor, kept while the program works on the offline file.
        /// </summary>
        private static IDataAccessor m_OnlineDataAccessor;
        /// <summary>
        /// Set during UndoLastAction. Undo steps are then still recorded as offline changes, but
        /// never as new undo entries, so repeated undos go further back.
        /// </summary>
        private static bool m_Undoing;

        /// <summary>
        /// The program works on the offline file.
        /// </summary>
        public static bool Offline { get; set; }

        private static string OfflineFileBase
        {
            get
            {
                // Characters that are invalid in file names are replaced. An environment "Team/A"
                // gives "Team_A.offline" in the folder of the profile file. Without an environment
                // the name "Environment" is used.
                string name = EnvironmentAccessor.CurrentEnvironment != null ? EnvironmentAccessor.CurrentEnvironment.EnvironmentName : "Environment";
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    name = name.Replace(c, '_');
                }
                string folder = Path.GetDirectoryName(Path.GetFullPath(ProfileAccessor.ProfileFilePath));
                return Path.Combine(folder, name);
            }
        }

        private static string OfflineFilePath
        {
            get { return OfflineFileBase + ".offline"; }
        }

        private static string OfflineChangesFilePath
        {
            get { return OfflineFileBase + ".offlinechanges"; }
        }

        #region offline file

        public static bool ExistOfflineFile()
        {
            return File.Exists(OfflineFilePath);
        }

        public static void DeleteOfflineFile()
        {
            if (File.Exists(OfflineFilePath)) File.Delete(OfflineFilePath);
        }

        /// <summary>
        /// Writes the items (with their properties), the global items, the security data and the
        /// current user to the offline file.
        /// </summary>
        public static void SaveCurrentDataToOfflineFile()
        {
            XmlDataStruct data = new XmlDataStruct();
            foreach (IBaseItem item in BaseItemGetAll())
            {
                // Clones are written, so converting credentials with true never changes the live
                // items.
                BaseItem copy = (BaseItem)((BaseItem)item).Clone();
                copy.PropertiesData = ChangeCredentialPropertiesEncryption(copy.PropertiesData, true);
                // The assignments are written once, as SecurityGroupAssignments, rather than with
                // each item.
                copy.SecurityAssignments = null;
                data.BaseItems.Add(copy);
            }
            data.GlobalSettingsBaseItem = GlobalSettingsBaseItem;
            data.GlobalDefaultConnectionBaseItem = GlobalDefaultConnectionBaseItem;
            data.GlobalQuickConnectBaseItem = m_DataAccessor.GlobalQuickConnectBaseItem;
            data.GlobalSecurityBaseItem = GlobalSecurityBaseItem;
            data.SecurityGroups = SecurityGroupGetAll();
            data.SecurityGroupAssignments = new List<SecurityGroupAssignments>(SecurityAssignments);
            data.AssignedGroups = new List<Guid>(AssignedGroups);
            data.User = User;

            // While already offline, the data is written through the open accessor, so its
            // in-memory data and the file stay the same.
            if (ReferenceEquals(m_DataAccessor, m_OfflineFile) && m_OfflineFile != null)
            {
                m_OfflineFile.SetXmlData(data);
                m_OfflineFile._SaveXml();
                return;
            }
            FileDataAccessor offlineFile = new FileDataAccessor(OfflineFilePath, true);
            offlineFile.SetXmlData(data);
            offlineFile._SaveXml();
        }

        private static FileDataAccessor m_OfflineFile;

        /// <summary>
        /// Opens the offline file as the data source: from here on the program is offline and
        /// its changes are recorded.
        /// </summary>
        public static void InitializeOfflineData()
        {
            FileDataAccessor offlineFile = new FileDataAccessor(OfflineFilePath) { OfflineMode = true };
            // When the file cannot be opened, nothing changes and the program stays on its current
            // data source.
            if (!offlineFile.InitializedSuccessfully) return;
            // The online accessor is kept only when the current one is not the offline file.
            // Opening the file again while offline then does not lose it.
            if (m_DataAccessor != null && !ReferenceEquals(m_DataAccessor, m_OfflineFile))
            {
                m_OnlineDataAccessor = m_DataAccessor;
            }
            m_OfflineFile = offlineFile;
            m_DataAccessor = offlineFile;
            Offline = true;
            // The cache came from the other source. It is cleared before any read on the file.
            ClearCache();
            // Changes from an earlier offline session are loaded first, so new ones are appended
            // to them.
            ReadOfflineChanges();
            ConsoleUser user = offlineFile.InitializeUser(string.Empty, string.Empty, string.Empty, EnvironmentProtectionTypes.WindowsAccount, string.Empty);
            // The user is replaced only when the file yields one with a real id.
            if (user != null && user.Id != Guid.Empty)
            {
                User = user;
                UserId = user.Id;
            }
            AssignedGroups = new List<Guid>(offlineFile.GetAssignedGroups() ?? new List<Guid>());
        }

        /// <summary>
        /// Saves the current data to the offline file and continues on it; the main window
        /// shows the offline state.
        /// </summary>
        public static void SwitchToOffline()
        {
            SaveCurrentDataToOfflineFile();
            InitializeOfflineData();
            // The data is reloaded from the file with the permission setting of the last load.
            LoadAllData(m_PermissionsActive, RootNodeType.MainRoot);
            if (CloudAdminAPI.Access.DesktopAccessor.DesktopInterface != null)
                CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.SwitchOfflineMode(true);
        }

        /// <summary>
        /// Goes back to the environment when its data source answers again; the recorded
        /// changes are kept in the changes file for the sync.
        /// </summary>
        public static bool TryReconnectFromOffline()
        {
            IDataAccessor online = m_OnlineDataAccessor;
            if (online == null)
            {
                var env = EnvironmentAccessor.CurrentEnvironment;
                if (env == null || env.EnvironmentType != EnvironmentTypes.Database) return false;
                online = new SqlDataAccessor(env.ConnectionString);
            }
            Exception ex = null;
            // When the source does not answer, the program stays offline with all its state.
            if (!online.CheckDataSourceAvailable(ref ex)) return false;

            // The changes file is written before the switch. The in-memory list is not cleared, so
            // GetOfflineChanges still returns it for the sync.
            SaveOfflineChanges();
            m_DataAccessor = online;
            m_OnlineDataAccessor = null;
            m_OfflineFile = null;
            Offline = false;
            ClearCache();
            return true;
        }

        #endregion

        #region recorded changes

        private static void RecordOfflineChange(ChangeActionTypes action, ChangeDestinationTypes destination, string newData, string oldData)
        {
            OfflineChangeItem change = new OfflineChangeItem
            {
                ChangeTimestamp = DateTime.UtcNow,
                ChangeAction = action,
                ChangeDestination = destination,
                NewData = newData ?? string.Empty,
                OldData = oldData ?? string.Empty
            };
            // Offline changes are kept only while Offline is set. The undo list is filled online
            // as well.
            if (Offline)
            {
                m_OfflineChanges.Add(change);
            }
            // Only whole-item and property changes can be undone. Sort, order and role changes
            // never enter the undo list.
            if (!m_Undoing && (destination == ChangeDestinationTypes.Items || destination == ChangeDestinationTypes.ItemProperties))
            {
                m_UndoActions.Add(change);
                if (m_UndoActions.Count > MaxUndoActions) m_UndoActions.RemoveAt(0);
            }
        }

        public static List<OfflineChangeItem> GetOfflineChanges()
        {
            // An empty list is first refilled from the changes file. A copy is returned, so
            // callers cannot change the recorded list.
            if (m_OfflineChanges.Count == 0) ReadOfflineChanges();
            return new List<OfflineChangeItem>(m_OfflineChanges);
        }

        public static bool OfflineChangesExists()
        {
            return m_OfflineChanges.Count > 0 || File.Exists(OfflineChangesFilePath);
        }

        /// <summary>
        /// Reads the changes recorded in an earlier offline session.
        /// </summary>
        public static void ReadOfflineChanges()
        {
            // The list is replaced. A missing file, or content that does not deserialize, leaves
            // it empty.
            m_OfflineChanges = new List<OfflineChangeItem>();
            if (!File.Exists(OfflineChangesFilePath)) return;
            List<OfflineChangeItem> changes = SerializerFunctions.GetObjectFromXmlString(typeof(List<OfflineChangeItem>), File.ReadAllText(OfflineChangesFilePath)) as List<OfflineChangeItem>;
            if (changes != null) m_OfflineChanges = changes;
        }

        /// <summary>
        /// Writes the recorded changes to the changes file.
        /// </summary>
        public static void SaveOfflineChanges()
        {
            // With no changes, nothing is written and an existing changes file is left as it is.
            if (m_OfflineChanges.Count == 0) return;
            Directory.CreateDirectory(Path.GetDirectoryName(OfflineChangesFilePath));
            File.WriteAllText(OfflineChangesFilePath, SerializerFunctions.GetXmlStringForObject(typeof(List<OfflineChangeItem>), m_OfflineChanges));
        }

        public static void DeleteOfflineChangesFile()
        {
            if (File.Exists(OfflineChangesFilePath)) File.Delete(OfflineChangesFilePath);
            m_OfflineChanges.Clear();
        }

        #endregion

        /// <summary>
        /// Reverts the last change of an item or of item properties.
        /// </summary>
        public static void UndoLastAction()
        {
            // Entries are taken from the end, so the newest change is undone first.
            if (m_UndoActions.Count == 0) return;
            OfflineChangeItem change = m_UndoActions[m_UndoActions.Count - 1];
            m_UndoActions.RemoveAt(m_UndoActions.Count - 1);
            m_Undoing = true;
            try
            {
                if (change.ChangeDestination == ChangeDestinationTypes.Items)
                {
                    if (change.ChangeAction == ChangeActionTypes.Copy)
                    {
                        List<Guid> ids = (List<Guid>)SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), change.NewData);
                        // A copy is undone by removing the new item, whose id is the first in the
                        // recorded list.
                        BaseItemRemove(ids[0]);
                        return;
                    }
                    BaseItem item = (BaseItem)SerializerFunctions.GetObjectFromXmlString(typeof(BaseItem), change.NewData);
                    if (change.ChangeAction == ChangeActionTypes.Add)
                    {
                        BaseItemRemove(item.ItemId);
                    }
                    else if (change.ChangeAction == ChangeActionTypes.Update)
                    {
                        // An Update is undone by storing the item's state from before the change,
                        // taken from OldData.
                        BaseItemSet((BaseItem)SerializerFunctions.GetObjectFromXmlString(typeof(BaseItem), change.OldData));
                    }
                    else
                    {
                        // A removed item is stored again without its properties, and each property
                        // is then set again on its own.
                        List<PropertiesItemData> properties = item.PropertiesData ?? new List<PropertiesItemData>();
                        item.PropertiesData = null;
                        BaseItemSet(item);
                        foreach (PropertiesItemData data in properties)
                        {
                            PropertiesSet(item, data);
                        }
                    }
                }
                else
                {
                    // Property changes hold the property in NewData. An Add is undone by removing
                    // the property.
                    PropertiesItemData data = (PropertiesItemData)SerializerFunctions.GetObjectFromXmlString(typeof(PropertiesItemData), change.NewData);
                    IBaseItem item = BaseItemGet(data.ItemId);
                    if (change.ChangeAction == ChangeActionTypes.Add)
                    {
                        PropertiesRemove(item, data);
                    }
                    else
                    {
                        // For an Update, the recorded old XmlData is put back. Other actions store
                        // the property as it was recorded.
                        if (change.ChangeAction == ChangeActionTypes.Update) data.XmlData = change.OldData;
                        PropertiesSet(item, data);
                    }
                }
            }
            finally
            {
                // The flag is reset even when a step throws. Otherwise later changes would never
                // enter the undo list.
                m_Undoing = false;
            }
        }
    }
}
