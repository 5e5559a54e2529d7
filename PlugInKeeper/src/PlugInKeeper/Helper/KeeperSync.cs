/*
 * Pulls folders and login records from a secrets-manager vault into a credential folder, and
 * fetches one record's login data on demand. SyncKeeper first checks the configured config file,
 * then GetPasswords builds a CredSyncParameter tree. In that step StructureSubFolders lays out the
 * folders and StructureCredsInFolders hangs each login record under its folder. CredSyncHelper
 * syncs the tree inside a data transaction, and afterwards the sync properties with a new LastSync
 * are saved on the start item. Every vault call uses the config path read once in the constructor.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminResources;
using CommonHelper.Helper;
using PlugInKeeper.DataObjects;
using SecretsManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using static PlugInKeeper.DataObjects.KeeperSyncProperties;

namespace PlugInKeeper.Helper
{
    public class KeeperSync
    {
        #region Variables

        /// <summary>
        /// Captured once at construction, so a settings change reaches only KeeperSync objects
        /// created afterwards.
        /// </summary>
        private readonly KeeperSettings m_Settings;

        /// <summary>
        /// SyncKeeper sets this before GetPasswords runs, and GetPasswords reports read errors
        /// against it; it stays null if GetPasswords is called first.
        /// </summary>
        private IWin32Window m_Owner;

        #endregion

        #region Constructors

        public KeeperSync()
        {
            m_Settings = KeeperConfigDataAccessor.KeeperSettings;
        }

        #endregion

        #region Public Methods

        public async Task<bool> SyncKeeper(IWin32Window owner, Guid startItemId,
            KeeperSyncProperties props, bool showMessage = true)
        {
            // Without an existing config file the sync stops with a warning before any data is
            // touched.
            if (string.IsNullOrEmpty(m_Settings.Path) || !File.Exists(m_Settings.Path))
            {
                MessagesAccessor.Messages.AddMessage(owner, CloudAdminAPI.Access.MessageTypes.Warning,
                    Resources.Sync_SaveFailedTitle, Properties.Resources.SyncErrorEnvironmentNoConfigPath);
                return false;
            }

            m_Owner = owner;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                CloudAdminAPI.Interfaces.IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);

                // A null list means reading failed and was already reported; this return comes
                // before the transaction starts, and finally still resets the cursor.
                List<CredSyncParameter> credSyncParameterList = await GetPasswords(props);
                if (credSyncParameterList == null) return false;

                SyncOptions syncOptions = new SyncOptions()
                {
                    DeleteOption = props.DeleteOption,
                    ImportOnly = false,
                    ResolveCredExternal = props.SyncType != (int)SyncOptions.SyncTypes.Import,
                };

                // Everything CredSyncHelper writes lies inside this transaction; the catch ends it
                // with false on any exception.
                DataAccessor.StartTransaction();

                Dictionary<Guid, string> dictIdMatching = null;
                CredSyncHelper.SyncSubObjects(owner, startItem, credSyncParameterList, syncOptions, CredSyncColumns.GetSyncColumns(), ref dictIdMatching, "Keeper", showMessage);

                DataAccessor.EndTransaction(true);

                // LastSync is set in UTC only after the commit, which changes the caller's props
                // object as well as the stored XML.
                props.LastSync = DateTime.UtcNow;
                CloudAdminAPI.DataObjects.PropertiesItemData itemData = new CloudAdminAPI.DataObjects.PropertiesItemData()
                {
                    ItemId = startItemId,
                    PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Keeper,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(KeeperSyncProperties), props),
                };
                DataAccessor.PropertiesSet(startItem, itemData);

                if (!CloudAdminCommon.Access.ConfigDataAccessor.RunInSilentMode) DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception ex)
            {
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Returns the folder tree with login records placed in it, or null when the vault gives no
        /// record array or reading throws; a thrown error is reported to m_Owner. Folders are
        /// structured first because records are placed only under folder nodes already in the list.
        /// </summary>
        public async Task<List<CredSyncParameter>> GetPasswords(KeeperSyncProperties props)
        {
            List<CredSyncParameter> syncList = new List<CredSyncParameter>();

            try
            {
                LocalConfigStorage configStorage = new LocalConfigStorage(m_Settings.Path);
                SecretsManagerOptions options = new SecretsManagerOptions(configStorage);
                var folders = await SecretsManagerClient.GetFolders(options);
                // With no folders, only records with neither folder uid set are placed, at top
                // level; all others are dropped.
                if (folders != null)
                {
                    List<KeeperFolder> folderList = new List<KeeperFolder>();
                    foreach (KeeperFolder folder in folders) folderList.Add(folder);
                    StructureSubFolders(folderList, syncList, null);
                }
                var records = await SecretsManagerClient.GetSecrets(options);

                if (records.Records != null)
                {
                    List<KeeperRecord> secretList = new List<KeeperRecord>();
                    foreach (KeeperRecord secret in records.Records)
                    {
                        secretList.Add(secret);
                    }
                    StructureCredsInFolders(secretList, syncList, null, props);
                }
                else return null;
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.SyncErrorReadingFromKeeper, ex);
                return null;
            }

            return syncList;
        }

        /// <summary>
        /// Places login records level by level. For the level whose folder id is parentFolderId, it
        /// first recurses into each node already in syncList and then appends that level's records,
        /// so the recursion never visits record nodes. The lookup key prefers InnerFolderUid: a
        /// record with FolderUid A and InnerFolderUid B goes under folder B, with InnerFolderUid
        /// null it goes under A, and with both null it lands at top level.
        /// </summary>
        private void StructureCredsInFolders(List<KeeperRecord> secrets, List<CredSyncParameter> syncList, string parentFolderId, KeeperSyncProperties props)
        {
            // Subfolders first
            List<KeeperRecord> childSecrets = secrets.FindAll(entry => (entry.InnerFolderUid ?? entry.FolderUid) == parentFolderId);
            if (syncList != null && syncList.Count > 0)
            {
                foreach (CredSyncParameter cp in syncList)
                {
                    StructureCredsInFolders(secrets, cp.Childs, cp.ExternalIdentifier, props);
                }
            }

            // A record whose folder id names no node in the tree is never added at any level.
            if (childSecrets != null && syncList != null)
            {
                foreach (KeeperRecord secret in childSecrets)
                {
                    // Only login records become credentials; a missing password or login field
                    // becomes an empty string, and Domain and Username are both split from the
                    // login value.
                    if (secret.Data.type != "login") continue;
                    //credentials                            
                    CredSyncParameter child = new CredSyncParameter
                    {
                        ExternalIdentifier = secret.RecordUid,
                        NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Credential,
                        Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(secret.FieldValue("password")?.ToString() ?? string.Empty),
                        Name = secret.Data.title,
                        Domain = DomainUserHelper.GetDomainFromDomainUsername(secret.FieldValue("login")?.ToString() ?? string.Empty),
                        Username = DomainUserHelper.GetUsernameFromDomainUsername(secret.FieldValue("login")?.ToString() ?? string.Empty),
                        Description = secret.Data.notes,
                    };
                    syncList.Add(child);
                }
            }
        }

        /// <summary>
        /// Builds the folder hierarchy depth first. Each folder whose ParentUid equals
        /// parentFolderId is appended, given its own Childs list and filled by recursing with its
        /// FolderUid, so every folder node has a non-null Childs list. Folders whose parent uid
        /// names no listed folder are never reached.
        /// </summary>
        private void StructureSubFolders(List<KeeperFolder> folderList, List<CredSyncParameter> syncList, string parentFolderId)
        {
            List<KeeperFolder> childFolders = folderList.FindAll(f => f.ParentUid == parentFolderId);

            if (childFolders != null)
            {
                foreach (KeeperFolder folder in childFolders)
                {
                    //Folders
                    CredSyncParameter child = new CredSyncParameter
                    {
                        NodeTypeId = NodeTypeIds.FolderCredentials,
                        ExternalIdentifier = folder.FolderUid,
                        Name = folder.Name,
                    };
                    syncList.Add(child);

                    // Childs
                    child.Childs = new List<CredSyncParameter>();
                    StructureSubFolders(folderList, child.Childs, folder.FolderUid);
                }
            }
        }

        #endregion

        #region GetCredentialsFromKeeper
        /// <summary>
        /// Fetches one record by uid. On success Result becomes "!" and the username, domain and
        /// password come from the first record; otherwise Result stays "?" and ErrorMessage says
        /// the record was not found or gives the exception's message.
        /// </summary>
        public async Task<CredReturn> GetCredentialsFromKeeper(KeeperSyncProperties props, string id)
        {
            CredReturn ret = new CredReturn { Result = "?", CredProps = new CredentialsProperties() };

            try
            {
                LocalConfigStorage configStorage = new LocalConfigStorage(m_Settings.Path);
                SecretsManagerOptions options = new SecretsManagerOptions(configStorage);

                KeeperSecrets records = await SecretsManagerClient.GetSecrets(options, new[] { id });
                if (records != null && records.Records != null && records.Records.Length > 0)
                {
                    ret.CredProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(records.Records[0].FieldValue("login")?.ToString() ?? string.Empty);
                    ret.CredProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(records.Records[0].FieldValue("login")?.ToString() ?? string.Empty);
                    ret.CredProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(records.Records[0].FieldValue("password")?.ToString() ?? string.Empty);
                    ret.Result = "!";
                    return ret;
                }
                ret.ErrorMessage = "Secret record not found. uid = " + id;
            }
            catch (Exception ex)
            {
                ret.ErrorMessage = ex.Message;
            }
            return ret;
        }
        #endregion
    }
}
