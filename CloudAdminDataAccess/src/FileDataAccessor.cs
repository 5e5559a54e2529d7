/*
 * Keeps an environment's items, their properties, usage entries, roles, logs and user in one
 * in-memory XmlDataStruct. That data is loaded from a single settings file through SettingsHelper
 * and written back to it, optionally encrypted with a password. A constructor calls Init, which
 * reads the file (offering the .bak copy once if reading fails) or creates the folder and a new
 * empty file. After that, each mutating call edits xmlData and calls SaveXml, which rewrites the
 * whole file unless DoNotSaveFile is set or a transaction opened by StartTransaction is still
 * pending. Files with scheme versions 0 to 6 are brought to FileVersion by UpgradeFile, which
 * folds the old flat property, usage and role lists into the items. Several interface members,
 * such as the security-group and item-state calls, return fixed values and touch no data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using System.IO;
using CloudAdminAPI.Security;
using CloudAdminAPI.BaseIds;

namespace CloudAdminDataAccess
{
    public class FileDataAccessor :  IDataAccessor
    {
        /// <summary>
        /// Scheme version written into new or upgraded files. CheckVersion compares a file's
        /// version against it, and a file stored at an older value is reported NotSupported unless
        /// that value is in VersionUpdatePossible.
        /// </summary>
        public static int FileVersion = 7;
        /// <summary>
        /// Static, so shared by every instance. The first successful full read copies the file to a
        /// .bak beside it and clears the flag, so later reads in the same process make no further
        /// backup.
        /// </summary>
        public static bool CreateBackup = false;
        /// <summary>
        /// Scheme version the last read found in the file. It stays 0 for a newly created file,
        /// since only ReadXml sets it.
        /// </summary>
        private int m_EnvironmentVersion;
        /// <summary>
        /// Set once Init has copied the backup over the main file, so a second failed read ends
        /// with a message instead of offering the backup again.
        /// </summary>
        private bool m_TryBackup;

        /// <summary>
        /// The whole environment held in memory. Every getter and setter works on this object, and
        /// SaveXml writes all of it at once.
        /// </summary>
        private XmlDataStruct xmlData;
        /// <summary>
        /// File header saved with the data. It is created by the first SaveXml with the encryption
        /// flag and FileVersion, then updated by ChangeEnvironmentPassword and UpgradeFile.
        /// </summary>
        private SettingsData settingsData;
        /// <summary>
        /// This and m_FileError are set together when Init cannot create the file's folder;
        /// CheckDataSourceAvailable reports the flag.
        /// </summary>
        private Exception m_InitError;
        private bool m_FileError;
        
        /// <summary>
        /// Versions UpgradeFile can lift to FileVersion. CheckVersion answers UpdateNeeded for
        /// these and NotSupported for anything else other than FileVersion itself.
        /// </summary>
        private List<int> VersionUpdatePossible = new List<int> { 0,1,2,3,4,5,6 };

        private string m_FileLocation = string.Empty;
        /// <summary>
        /// While false, SaveXml does nothing. StartTransaction clears it, and EndTransaction or
        /// _SaveXml set it again and save.
        /// </summary>
        private bool m_SaveImmediately = true;
        /// <summary>
        /// Empty means the file is saved unencrypted; see SaveXml.
        /// </summary>
        private string m_EnvironmentPassword = string.Empty;

        public bool FileError
        {
            get { return m_FileError; }
            set { m_FileError = value; }
        }

        public Exception InitError
        {
            get { return m_InitError; }
            set {m_InitError = value; }
        }

        /// <summary>
        /// Cleared when the loader returns no data or the password is wrong, and when reading fails
        /// without any backup file. Callers check it after construction.
        /// </summary>
        public bool InitializedSuccessfully = true;

        /// <summary>
        /// When set, _PropertiesGet keeps each stored entry's own UserId instead of stamping the
        /// caller's.
        /// </summary>
        public bool OfflineMode = false;
        /// <summary>
        /// Suppresses every write from SaveXml, including the one Init makes for a new file.
        /// </summary>
        public bool DoNotSaveFile = false;

        public bool ExportImportData = false;

        /// <summary>
        /// All constructors store the location and password before calling Init, because Init reads
        /// or creates the file at once using both.
        /// </summary>
        public FileDataAccessor(string fileLocation)
        {
            m_FileLocation = fileLocation;
            m_EnvironmentPassword = string.Empty;

            Init(false);
        }

        /// <summary>
        /// With doNotReadContent true, only the header's scheme version is read, and xmlData stays
        /// unset for an existing file.
        /// </summary>
        public FileDataAccessor(string fileLocation, bool doNotReadContent)
        {
            m_FileLocation = fileLocation;
            m_EnvironmentPassword = string.Empty;

            Init(doNotReadContent);
        }

        /// <summary>
        /// The password is passed to the loader to decrypt the file, and later decides whether
        /// saves are encrypted.
        /// </summary>
        public FileDataAccessor(string fileLocation, string password)
        {
            m_FileLocation = fileLocation;
            m_EnvironmentPassword = password;

            Init(false);
        }

        public int EnvironmentVersion { get { return m_EnvironmentVersion; } }

        public BaseItem GlobalSecurityBaseItem { get { return xmlData.GlobalSecurityBaseItem;  } set { xmlData.GlobalSecurityBaseItem = value;  } }
        public void InitGlobalItems(Guid userId) { }//not in use

        /// <summary>
        /// The setter ignores the value; the global items are built from the file's own data.
        /// </summary>
        public List<Guid> GlobalItemIdList { set { } }

        public BaseItem GlobalSettingsBaseItem
        {
            get
            {
                // Built on first read from the flat Properties list when xmlData holds none, then
                // returned as stored, so edits on the result change the in-memory data.
                ReadGlobalItemProperties(ref xmlData.GlobalSettingsBaseItem, GlobalIds.ID_FOR_SETTINGS);
                return xmlData.GlobalSettingsBaseItem; 
            }
            set { xmlData.GlobalSettingsBaseItem = value; }
        }
        public BaseItem GlobalDefaultConnectionBaseItem
        {
            get
            {
                // The image is set only when the item was just built, so an image stored on an
                // existing item is kept. The node type below, by contrast, is forced on every
                // read.
                if (ReadGlobalItemProperties(ref xmlData.GlobalDefaultConnectionBaseItem, GlobalIds.ID_DEFAULT_CONNECTION))
                {
                    xmlData.GlobalDefaultConnectionBaseItem.ImageId = ImageIds.Connection;
                }
                xmlData.GlobalDefaultConnectionBaseItem.NodeTypeId = NodeTypeIds.Connection;              
                return xmlData.GlobalDefaultConnectionBaseItem; 
            }
            set { xmlData.GlobalDefaultConnectionBaseItem = value; }
        }

        public BaseItem GlobalQuickConnectBaseItem
        {
            get
            {
                // Same lazy build as GlobalSettingsBaseItem. BaseItemGet does not route this id
                // here, so the item is reached only through this property.
                ReadGlobalItemProperties(ref xmlData.GlobalQuickConnectBaseItem, GlobalIds.ID_FOR_QUICKCONNECT);
                return xmlData.GlobalQuickConnectBaseItem; 
            }
            set { xmlData.GlobalQuickConnectBaseItem = value; }
        }

        /// <summary>
        /// Replaces the in-memory data wholesale; nothing is written until the next SaveXml.
        /// </summary>
        public void SetXmlData(XmlDataStruct data)
        {
            xmlData = data;
        }

        /// <summary>
        /// Same as SetXmlData; the ref parameter is only read, so the caller's variable is not
        /// changed.
        /// </summary>
        public void SetXmlDataForUpgrade(ref XmlDataStruct data)
        {
            xmlData = data;
        }

        /// <summary>
        /// Returns true only when it built a new item. That item gets the given id, empty usage and
        /// role lists, and a clone of each flat Properties entry carrying that id. An existing item
        /// is left untouched and false is returned. xmlData.Properties must be non-null when an
        /// item is built.
        /// </summary>
        private bool ReadGlobalItemProperties(ref BaseItem item, Guid id)
        {
            if (item == null)
            {
                item = new BaseItem();
                item.ItemId = id;
                item.PropertiesData = new List<PropertiesItemData>();
                item.PropertiesUsage = new List<PropertiesItemUsage>();
                item.RoleIds = new List<Guid>();

                foreach (PropertiesItemData data in xmlData.Properties.FindAll(cp => cp.ItemId == id))
                {
                    item.PropertiesData.Add((PropertiesItemData)data.Clone());
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when the file cannot be read or created. A wrong password still returns
        /// true, with InitializedSuccessfully already cleared by ReadXml.
        /// </summary>
        private bool Init(bool doNotReadContent)
        {
            if (File.Exists(m_FileLocation))
            {
                if (!ReadXml(doNotReadContent))
                {
                    // With WrongPwd set, Init returns at once and no backup is offered.
                    if (WrongPwd)
                    {
                        return true;
                    }

                    if (!m_TryBackup)
                    {
                        //try backup file
                        string backupLocation = m_FileLocation + ".bak";
                        // The backup is offered only on the first failure. On Yes it overwrites
                        // the main file and Init runs again, where a second failure lands in the
                        // else branch below.
                        if (File.Exists(backupLocation))
                        {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.FileCouldNotBeRead_UseBackup,
                                "Rocket Remote Desktop", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                                DialogResult.Yes)
                            {
                                File.Copy(backupLocation, m_FileLocation, true);
                                m_TryBackup = true;
                                InitializedSuccessfully = true;
                                return Init(doNotReadContent);
                            }
                            // The user declined the backup. NoFileRead tells the caller nothing
                            // was loaded, and InitializedSuccessfully is left as it was.
                            NoFileRead = true;
                            return false;
                        }
                    }
                    else
                    {
                        // Reading failed even after restoring the backup, so the user is told and
                        // Init gives up.
                        DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.BackupCouldNotBeRead_Exit, "Rocket Remote Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Reading failed and no backup file exists.
                    InitializedSuccessfully = false;
                    return false;

                    
                }
                // Reached when the file was read.
                return true;
            }
            else
            {  //create new file
                try
                {
                    // The folder is created first so SaveXml can write the new file. Any exception
                    // here is recorded in m_InitError and m_FileError instead of being thrown.
                    string path = Path.GetDirectoryName(m_FileLocation);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch (Exception ex)
                {
                    m_InitError = ex;
                    m_FileError = true;

                    return false;
                }

                // A fresh empty data set is saved at once, so the file exists after construction
                // even if nothing is ever added; DoNotSaveFile still suppresses that write.
                xmlData = new XmlDataStruct();

                //save
                m_SaveImmediately = true;
                SaveXml();
            }

            return true;
        }

        /// <summary>
        /// Only changes what later saves use; the file is not rewritten here. When no header exists
        /// yet, SaveXml derives the encryption flag from this password when it creates one.
        /// </summary>
        public void ChangeEnvironmentPassword(string password)
        {
            m_EnvironmentPassword = password;

            if (settingsData != null)
            {
                settingsData.Encrypted = !string.IsNullOrEmpty(m_EnvironmentPassword);
            }
        }

        public bool OpenConnection()
        {
            return true;
        }

        private void UpdatePasswordEncryption()
        { }

        /// <summary>
        /// For every item carrying one of the password-manager sync properties listed below, adds
        /// the matching credential-folder role and a default usage entry for the empty user.
        /// Example: an item holding the KeePass sync property gets the KeePass credential-folder
        /// role, and only once, since BaseItemRolesAdd skips roles already present.
        /// </summary>
        private void AddCredFolderRoles() // v6 added the CredFolder RoleIds
        {
            Dictionary<Guid, Guid> credFolderPasswordManager = new Dictionary<Guid, Guid>()
            {
                {NodeRolePropertyIds.Sync_CredFolder_1Password, NodeRoleIds.CredFolder_OnePassword},
                {NodeRolePropertyIds.Sync_CredFolder_Beyond, NodeRoleIds.CredFolder_Beyond},
                {NodeRolePropertyIds.Sync_CredFolder_Bitwarden, NodeRoleIds.CredFolder_Bitwarden},
                {NodeRolePropertyIds.Sync_CredFolder_CyberArk, NodeRoleIds.CredFolder_Cyberark},
                {NodeRolePropertyIds.Sync_CredFolder_Delinea, NodeRoleIds.CredFolder_DelineaSecretServer},
                {NodeRolePropertyIds.Sync_CredFolder_Fortinet, NodeRoleIds.CredFolder_Fortinet},
                {NodeRolePropertyIds.Sync_CredFolder_KeePass, NodeRoleIds.CredFolder_KeePass },
                {NodeRolePropertyIds.Sync_CredFolder_Keeper, NodeRoleIds.CredFolder_Keeper},
                {NodeRolePropertyIds.Sync_CredFolder_Passbolt, NodeRoleIds.CredFolder_Passbolt },
                {NodeRolePropertyIds.Sync_CredFolder_PasswordDepot, NodeRoleIds.CredFolder_PasswordDepot },
                {NodeRolePropertyIds.Sync_CredFolder_PasswordManagerPro, NodeRoleIds.CredFolder_PasswordManagerPro},
                {NodeRolePropertyIds.Sync_CredFolder_PasswordSafe, NodeRoleIds.CredFolder_PasswordSafe},
                {NodeRolePropertyIds.Sync_CredFolder_Passwordstate, NodeRoleIds.CredFolder_PasswordState},
                {NodeRolePropertyIds.Sync_CredFolder_Pleasant,NodeRoleIds.CredFolder_Pleasant},
                {NodeRolePropertyIds.Sync_CredFolder_TeamPassword, NodeRoleIds.CredFolder_TeamPassword},
                {NodeRolePropertyIds.Sync_CredFolder_Topicus, NodeRoleIds.CredFolder_Topicus},
            };

            foreach (IBaseItem baseItem in xmlData.BaseItems)
            {
                // Each item is handled in its own try, so an exception on one item skips only that
                // item's remaining properties.
                try
                {
                    if (baseItem.PropertiesData == null) continue;

                    List<PropertiesItemData> properties = baseItem.PropertiesData.FindAll(cp => credFolderPasswordManager.ContainsKey(cp.PropertiesId));

                    if (properties == null) continue;

                    foreach (var property in properties)
                    {
                        // BaseItemRolesAdd saves on each call, while PropertiesUsageSet does not.
                        // The usage entry reaches the file with the next save, such as the one at
                        // the end of UpgradeFile.
                        BaseItemRolesAdd(property.ItemId, credFolderPasswordManager[property.PropertiesId]);
                        PropertiesItemUsage usageData = new PropertiesItemUsage
                        {
                            ItemId = property.ItemId,
                            PropertiesId = property.PropertiesId,
                            UserId = System.Guid.Empty, 
                            UsageType = PropertiesUsageTypes.Default
                        };
                        PropertiesUsageSet(usageData);
                    }
                }
                catch (Exception)
                {}
            }
        }

        /// <summary>
        /// Moves the flat lists into the items. Each item receives clones of the Properties and
        /// PropertiesUsage entries with its id, plus the role ids of its Roles entry; then the
        /// three flat lists are emptied. Entries whose item id matches no item are dropped by the
        /// clear. Afterwards, readers of xmlData.Properties such as _PropertiesGet see an empty
        /// list.
        /// </summary>
        private void UpdatePropertiesUsageRolesStructure()
        {
            List<PropertiesItemData> properties = xmlData.Properties;
            List<PropertiesItemUsage> propertyUsages = xmlData.PropertiesUsage;
            List<BaseItemRoleAssignments> assignments = xmlData.Roles;

            foreach (BaseItem baseItem in xmlData.BaseItems)
            {
                foreach (PropertiesItemData itemData in properties.FindAll(cp => cp.ItemId == baseItem.ItemId))
                {
                    if (baseItem.PropertiesData == null)
                    {
                        baseItem.PropertiesData = new List<PropertiesItemData>();
                    }
                    // Entries are appended as they are; nothing here checks whether the item
                    // already holds them.
                    baseItem.PropertiesData.Add((PropertiesItemData)itemData.Clone());
                }

                foreach (PropertiesItemUsage usageItem in propertyUsages.FindAll(cp => cp.ItemId == baseItem.ItemId))
                {
                    if (baseItem.PropertiesUsage == null)
                    {
                        baseItem.PropertiesUsage = new List<PropertiesItemUsage>();
                    }
                    baseItem.PropertiesUsage.Add((PropertiesItemUsage)usageItem.Clone());
                }

                BaseItemRoleAssignments assignment = assignments.Find(cp => cp.ItemId == baseItem.ItemId);
                if (assignment != null)
                {
                    foreach (Guid roleId in assignment.RoleIds)
                    {
                        if (baseItem.RoleIds == null)
                        {
                            baseItem.RoleIds = new List<Guid>();
                        }
                        baseItem.RoleIds.Add(roleId);
                    }
                }
            }

            xmlData.Properties.Clear();
            xmlData.PropertiesUsage.Clear();
            xmlData.Roles.Clear();
        }

        /// <summary>
        /// Applies every step whose threshold the file's version meets, in order, so a version 0
        /// file gets all three. Example: currentVersion 5 skips the private flag and the list
        /// restructure and only adds the credential-folder roles. It then stamps FileVersion into
        /// the header and saves.
        /// </summary>
        public bool UpgradeFile(int currentVersion)
        {
            if (currentVersion == 0)
            {
                foreach (BaseItem item in xmlData.BaseItems)
                {
                    if (!item.Private)
                    {
                        item.Private = true; // set all old elements to private
                    }
                }
            }

            //v4 globalItemsChanged
            if (currentVersion <= 4)
            {
                // Cleared so it is rebuilt from the flat Properties list; the other two are
                // rebuilt only if still null. These reads must come before
                // UpdatePropertiesUsageRolesStructure, which empties Properties.
                xmlData.GlobalSettingsBaseItem = null;

                ReadGlobalItemProperties(ref xmlData.GlobalSettingsBaseItem, GlobalIds.ID_FOR_SETTINGS);
                ReadGlobalItemProperties(ref xmlData.GlobalDefaultConnectionBaseItem, GlobalIds.ID_DEFAULT_CONNECTION);
                ReadGlobalItemProperties(ref xmlData.GlobalQuickConnectBaseItem, GlobalIds.ID_FOR_QUICKCONNECT);

                UpdatePropertiesUsageRolesStructure();
            }

            //v6 added cred folder role id
            if (currentVersion <= 6)
            {
                AddCredFolderRoles();
            }

            // The header is null here if this instance has not saved yet. In that case SaveXml
            // creates one that already carries FileVersion.
            if (settingsData != null)
            {
                //update version
                settingsData.SchemeVersion = FileVersion;
            }

            //save
            SaveXml();

            return true;
        }

        /// <summary>
        /// Example with FileVersion 7: version 7 gives Valid, 3 gives UpdateNeeded, and 8 or -1
        /// gives NotSupported. storedProcVersion is not consulted.
        /// </summary>
        public VersionCheck CheckVersion(int version, int storedProcVersion)
        {
            if (version == FileVersion)
            {
                return VersionCheck.Valid;
            }

            if (VersionUpdatePossible.Contains(version))
            {
                return VersionCheck.UpdateNeeded;
            }

            return VersionCheck.NotSupported;
        }

        /// <summary>
        /// Reports only whether Init failed to create the folder; ex is left unchanged.
        /// </summary>
        public bool CheckDataSourceAvailable(ref Exception ex)
        {
            return !m_FileError;
        }

        public DateTime GetCreateDate() { return DateTime.Now; }
        public DateTime GetCurrentDate() { return DateTime.Now; }
        public string GetLicenseText() { return string.Empty; }
        /// <summary>
        /// Forces a write even while a transaction is open, and leaves saving switched on
        /// afterward.
        /// </summary>
        public void _SaveXml()
        {
            m_SaveImmediately = true;
            SaveXml();
        }

        /// <summary>
        /// Writes all of xmlData together with the header through SettingsHelper, encrypting with
        /// the current environment password when the header says so. It returns without writing
        /// while DoNotSaveFile is set or a transaction is open; those changes stay in memory until
        /// the next save.
        /// </summary>
        private void SaveXml()
        {
            if (DoNotSaveFile)
                return;
            
            if (!m_SaveImmediately) return;

            if (settingsData == null)
            {
                settingsData = new SettingsData();
                settingsData.Encrypted = !string.IsNullOrEmpty(m_EnvironmentPassword);
                settingsData.SchemeVersion = FileVersion;
            }

            SettingsHelper.SaveDataToSettings(null, xmlData, settingsData, settingsData.Encrypted, m_EnvironmentPassword, m_FileLocation);
        }

        /// <summary>
        /// Set when the user declines the backup in Init.
        /// </summary>
        public bool NoFileRead = false;
        /// <summary>
        /// Copied from the loader's own password-error flag, and also set when a read throws while
        /// a password is given.
        /// </summary>
        public bool PwdReadError;
        /// <summary>
        /// The exception from the last failed read, kept for the caller.
        /// </summary>
        public Exception m_ReadXmlException;
        /// <summary>
        /// Set when the loader returned no data without reporting a password error. ReadXml then
        /// clears InitializedSuccessfully and still returns true, so Init offers no backup.
        /// </summary>
        private bool WrongPwd = false;
        
        /// <summary>
        /// Returns false only when loading throws or yields no data, which sends Init to the
        /// backup. A wrong password returns true with InitializedSuccessfully cleared.
        /// </summary>
        private bool ReadXml(bool doNotReadContent)
        {
            try
            {
                if (doNotReadContent)
                {
                    // Only the header is read here. Its scheme version is kept, while the header
                    // itself, held in a local, is dropped, so the settingsData field and xmlData
                    // are left untouched.
                    SettingsData settingsData = SettingsHelper.LoadSettingsData(null, m_FileLocation);
                    if (settingsData != null)
                    {
                        m_EnvironmentVersion = settingsData.SchemeVersion;
                    }
                }
                else
                {
                    int version = 0;
                    bool pwdReadError = false;
                    xmlData = SettingsHelper.LoadDataFromSettingsFile(null, m_FileLocation, m_EnvironmentPassword,
                        doNotReadContent, out version, out pwdReadError);
                    PwdReadError = pwdReadError;
                    if (!pwdReadError && xmlData == null) WrongPwd = true;

                    // The copy runs only after a load that returned data, so a file that could not
                    // be loaded does not replace the backup; a failing copy is ignored.
                    if (CreateBackup && xmlData != null)
                    {
                        CreateBackup = false;

                        try
                        {
                            File.Copy(m_FileLocation, m_FileLocation + ".bak", true);
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    m_EnvironmentVersion = version;
                }
            }
            catch (Exception ex)
            {
                // A throw with a password set is flagged as a password error for the caller, and
                // the read still counts as failed.
                if (!string.IsNullOrEmpty(m_EnvironmentPassword)) PwdReadError = true;
                m_ReadXmlException = ex;
                return false;
            }

            if (WrongPwd)
            {
                InitializedSuccessfully = false;
                return true;
            }

            // The loader returned nothing although content was asked for; Init then tries the
            // backup.
            if (xmlData == null && !doNotReadContent)
            {
                InitializedSuccessfully = false;
                return false;
            }
           
            if (CreateBackup && !doNotReadContent)
            {
                CreateBackup = false;

                try
                {
                    File.Copy(m_FileLocation, m_FileLocation + ".bak", true);
                }
                catch (Exception ex)
                {
                }
            }

            return true;
        }

        /// <summary>
        /// Defers saves from mutating calls until EndTransaction. Nesting is not counted, so the
        /// first EndTransaction saves and ends the transaction.
        /// </summary>
        public void StartTransaction()
        {
            m_SaveImmediately = false;
        }

        /// <summary>
        /// commit is not consulted. Changes made during the transaction are already in xmlData and
        /// are saved either way.
        /// </summary>
        public void EndTransaction(bool commit)
        {
            m_SaveImmediately = true;

            SaveXml();            
        }

        /// <summary>
        /// Removes the stored item with that id, if any, and saves. Items whose ParentItemId is
        /// this id, and its log entries, stay in place. Returns true whether or not an item was
        /// found.
        /// </summary>
        public bool BaseItemRemove(Guid itemId)
        {
            IBaseItem baseItem = xmlData.BaseItems.Find(cp => cp.ItemId == itemId);

            if (baseItem != null) xmlData.BaseItems.Remove((BaseItem)baseItem);
            
            SaveXml();
            
            return true;
        }

        /// <summary>
        /// Replaces by id. A stored item with the same id is removed and the result of Clone on the
        /// given one appended, so the stored entry moves to the end of the list. Returns true
        /// without change for null.
        /// </summary>
        public bool BaseItemSet(IBaseItem baseItem)
        {
            if (baseItem == null) return true;

            BaseItem existingItem = xmlData.BaseItems.Find(cp => cp.ItemId == baseItem.ItemId);

            if (existingItem != null) xmlData.BaseItems.Remove(existingItem);

            //Clone
            xmlData.BaseItems.Add((BaseItem)((BaseItem)baseItem).Clone());
            
            SaveXml();

            return true;
        }

        /// <summary>
        /// Copies only Sort and ParentSort onto the stored item and does not save; the change
        /// reaches the file with the next SaveXml. userId is not used.
        /// </summary>
        public bool BaseItemSortSet(IBaseItem baseItem, Guid userId)
        {
            IBaseItem existingItem = xmlData.BaseItems.Find(cp => cp.ItemId == baseItem.ItemId);

            if (existingItem != null)
            {
                ((BaseItem)existingItem).Sort = baseItem.Sort;
                ((BaseItem)existingItem).ParentSort = baseItem.ParentSort;
            }
            
            return true;
        }

        /// <summary>
        /// Copies only Sequence onto the stored item, without saving; userId is not used.
        /// </summary>
        public bool BaseItemSequenceSet(IBaseItem baseItem, Guid userId)
        {
            IBaseItem existingItem = xmlData.BaseItems.Find(cp => cp.ItemId == baseItem.ItemId);

            if (existingItem != null)
            {
                ((BaseItem)existingItem).Sequence = baseItem.Sequence;
            }

            return true;
        }

        /// <summary>
        /// Returns the stored object, not a clone, so the role and property methods below edit
        /// xmlData through it. The two global ids are routed to their lazily built properties; any
        /// other id is looked up in BaseItems, giving null when absent. userId is not used.
        /// </summary>
        public IBaseItem BaseItemGet(Guid itemId, Guid userId)
        {
             if (itemId == GlobalIds.ID_FOR_SETTINGS) return GlobalSettingsBaseItem;
             if (itemId == GlobalIds.ID_DEFAULT_CONNECTION) return GlobalDefaultConnectionBaseItem;
                
             return xmlData.BaseItems.Find(cp => cp.ItemId == itemId);            
        }

        /// <summary>
        /// The five fixed root folders are created on first access and saved right away. Sequence 0
        /// to 4 sets their order.
        /// </summary>
        public List<IBaseItem> BaseItemGetAll(Guid userId)
        {
            // Each missing root is added through BaseItemSet, which saves unless a transaction is
            // open, so a new file can be written up to five times on its first listing.
            if (BaseItemGet(new Guid("16C28A47-16AD-42B9-85BA-9DE886E1A1C9"), Guid.Empty) == null)
            {
                BaseItem baseItem = new BaseItem();
                baseItem.ItemId = new Guid("16C28A47-16AD-42B9-85BA-9DE886E1A1C9");
                baseItem.NodeTypeId = NodeTypeIds.FolderCredentials;
                baseItem.Text = "Credentials";
                baseItem.Private = true;
                baseItem.Sequence = 0;
                baseItem.ParentSort = false;
                baseItem.ImageId = ImageIds.RootCredentials;
                BaseItemSet(baseItem);                
            }

            if (BaseItemGet(new Guid("A49EC8A7-829D-4F7B-93CC-45212E2C2A0C"), Guid.Empty) == null)
            {
                BaseItem baseItem = new BaseItem();
                baseItem.ItemId = new Guid("A49EC8A7-829D-4F7B-93CC-45212E2C2A0C");
                baseItem.NodeTypeId = NodeTypeIds.FolderConnections;
                baseItem.Text = "Connections";
                baseItem.Private = true;
                baseItem.Sequence = 1;
                baseItem.ParentSort = false;
                baseItem.ImageId = ImageIds.RootConnections;

                BaseItemSet(baseItem);
            }

            if (BaseItemGet(new Guid("547F8066-BB00-45C0-85B7-98B4F73B9477"), Guid.Empty) == null)
            {
                BaseItem baseItem = new BaseItem();
                baseItem.ItemId = new Guid("547F8066-BB00-45C0-85B7-98B4F73B9477");
                baseItem.NodeTypeId = NodeTypeIds.FolderApplications;
                baseItem.Text = "Applications";
                baseItem.Private = true;
                baseItem.Sequence = 2;
                baseItem.ParentSort = false;
                baseItem.ImageId = ImageIds.RootApplications;

                BaseItemSet(baseItem);
            }

            if (BaseItemGet(new Guid("DD8F83D8-5F59-4F4D-A164-71D47FD8ABF2"), Guid.Empty) == null)
            {
                BaseItem baseItem = new BaseItem();
                baseItem.ItemId = new Guid("DD8F83D8-5F59-4F4D-A164-71D47FD8ABF2");
                baseItem.NodeTypeId = NodeTypeIds.FolderFavorites;
                baseItem.Text = "Favorites";
                baseItem.Private = true;
                baseItem.Sequence = 3;
                baseItem.ParentSort = false;
                baseItem.ImageId = ImageIds.RootFavorites;

                BaseItemSet(baseItem);
            }

            // The layouts root (the id ConnectionManager.ID_LAYOUTS_ROOT) holds the saved window layouts.
            if (BaseItemGet(new Guid("6EA85799-307E-47EA-8150-D9ADDF5FBFA4"), Guid.Empty) == null)
            {
                BaseItem baseItem = new BaseItem();
                baseItem.ItemId = new Guid("6EA85799-307E-47EA-8150-D9ADDF5FBFA4");
                baseItem.NodeTypeId = NodeTypeIds.FolderLayouts;
                baseItem.Text = "Layouts";
                baseItem.Private = true;
                baseItem.Sequence = 4;
                baseItem.ParentSort = false;
                baseItem.ImageId = ImageIds.RootLayouts;

                BaseItemSet(baseItem);
            }

            List<IBaseItem> result = new List<IBaseItem>();
            // The ParentSort reset is made on the stored objects before cloning, so it also lands
            // in xmlData.
            foreach (BaseItem item in xmlData.BaseItems)
            {
                if (item.ParentItemId == System.Guid.Empty) //parents always have parentsort = false
                    item.ParentSort = false;

                // Callers get clones, so editing the returned items changes nothing stored until
                // they are passed back through BaseItemSet.
                result.Add((IBaseItem)item.Clone());
            }

            // Sorts by BaseItem's own comparison. If the sort throws, the list is returned in
            // whatever order it then holds.
            try { result.Sort(); } catch (Exception ex) { }

            return result;           
        }

        /// <summary>
        /// Unlike BaseItemGetAll, this returns the stored objects themselves, so edits on them
        /// change xmlData. Guid.Empty as parentId yields the root items.
        /// </summary>
        public List<IBaseItem> BaseItemGetChilds(Guid parentId, Guid userId)
        {            
            List<BaseItem> list = xmlData.BaseItems.FindAll(cp => cp.ParentItemId == parentId);

            List<IBaseItem> result = new List<IBaseItem>();
            foreach (BaseItem item in list)
            {
                result.Add(item);
            }
            
            return result;            
        }

        /// <summary>
        /// Adds a clone under the new ids and rewrites ItemId on the properties and usages the
        /// clone carries, so they point at the copy. Children are not copied. Returns false only
        /// for a null item.
        /// </summary>
        public bool ItemCopy(IBaseItem item, Guid copyItemId, Guid parentCopyItemId)
        {
            if (item == null) return false;

            Guid itemId = item.ItemId;

            BaseItem copyItem = (BaseItem)((BaseItem)item).Clone();
            copyItem.ItemId = copyItemId;
            copyItem.ParentItemId = parentCopyItemId;
            
            xmlData.BaseItems.Add(copyItem);

            if (copyItem.PropertiesData != null)
            {
                foreach (PropertiesItemData pid in copyItem.PropertiesData)
                {
                    pid.ItemId = copyItemId;
                }
            }

            if (copyItem.PropertiesUsage != null)
            {
                foreach (PropertiesItemUsage piu in copyItem.PropertiesUsage)
                {
                    piu.ItemId = copyItemId;
                }
            }

            SaveXml();

            return true;
        }

        /// <summary>
        /// Returns every entry of the flat Roles list; itemId does not filter it. After an upgrade
        /// from version 4 or below that list is empty, because the roles live on the items.
        /// </summary>
        public List<IBaseItemRoleAssignments> BaseItemRolesGet(Guid itemId)
        {
            List<BaseItemRoleAssignments> roles = xmlData.Roles;
            List<IBaseItemRoleAssignments> result = new List<IBaseItemRoleAssignments>();
            foreach (BaseItemRoleAssignments item in roles)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Adds the role to the item's own RoleIds once, creating the list if needed, and saves.
        /// The item must exist, since the lookup result is used directly.
        /// </summary>
        public bool BaseItemRolesAdd(Guid itemId, Guid roleId)
        {
            IBaseItem baseItem = BaseItemGet(itemId, Guid.Empty);
            
            if (baseItem.RoleIds == null)
            {
                baseItem.RoleIds = new List<Guid>();
            }

            if (!baseItem.RoleIds.Contains(roleId))
            {
                baseItem.RoleIds.Add(roleId);
            }

            SaveXml();

            return true;
        }

        /// <summary>
        /// Empties the item's RoleIds and saves; the item must exist, as in BaseItemRolesAdd.
        /// </summary>
        public bool BaseItemRolesRemove(Guid itemId)
        {
            IBaseItem baseItem = BaseItemGet(itemId, Guid.Empty);

            if (baseItem.RoleIds != null)
            {
                baseItem.RoleIds.Clear();
            }

            SaveXml();

            return true;
        }

        /// <summary>
        /// Removes one role id if present, then saves either way.
        /// </summary>
        public bool BaseItemRolesRemove(Guid itemId, Guid roleId)
        {
            IBaseItem baseItem = BaseItemGet(itemId, Guid.Empty);

            if (baseItem.RoleIds != null && baseItem.RoleIds.Contains(roleId))
            {
                baseItem.RoleIds.Remove(roleId);
            }

            SaveXml();

            return true;
        }

        
        /// <summary>
        /// Empties the item's PropertiesData in memory only; the item and its list must exist.
        /// </summary>
        private bool PropertiesRemove(Guid itemId)
        {
                BaseItemGet(itemId, Guid.Empty).PropertiesData.Clear();

            return true;
        }

        /// <summary>
        /// Removes the single entry matching both property id and user, without saving. The lookup
        /// passes userId, which BaseItemGet ignores.
        /// </summary>
        public bool PropertiesRemove(Guid itemId, Guid rolePropertyId, Guid userId)
        {
            IBaseItem bi = BaseItemGet(itemId, userId);

            PropertiesItemData pidr = bi.PropertiesData.Find(cp => cp.PropertiesId == rolePropertyId && cp.UserId == userId);
            if (pidr != null)
            {
                bi.PropertiesData.Remove(pidr);
            }

            return true;
        }

        /// <summary>
        /// Upserts by property id and user: any stored entry with the same pair is removed, a new
        /// entry holding the four fields is appended, and the file is saved. Example: setting
        /// property P for user U twice leaves one entry with the second XmlData, while P for
        /// another user stays a separate entry. An unknown item id is ignored and still returns
        /// true.
        /// </summary>
        public bool PropertiesSet(PropertiesItemData data)
        {
            IBaseItem bi = BaseItemGet(data.ItemId, data.UserId);
            
            if (bi == null) return true;

            if (bi.PropertiesData == null)
            {
                bi.PropertiesData = new List<PropertiesItemData>();
            }

            PropertiesItemData pid = bi.PropertiesData.Find(cp => cp.PropertiesId == data.PropertiesId && cp.UserId == data.UserId);
            if (pid != null)
            {
                bi.PropertiesData.Remove(pid);
            }
            
            PropertiesItemData pidr = new PropertiesItemData();
            pidr.ItemId = data.ItemId;
            pidr.UserId = data.UserId;
            pidr.PropertiesId = data.PropertiesId;
            pidr.XmlData = data.XmlData;
            

            bi.PropertiesData.Add(pidr);

            SaveXml();

            return true;
        }


        /// <summary>
        /// Empties the item's usage list without saving; the item and its list must exist.
        /// </summary>
        public bool PropertiesUsageRemove(Guid itemId)
        {
            BaseItemGet(itemId, Guid.Empty).PropertiesUsage.Clear();
            
            return true;            
        }

        /// <summary>
        /// Same upsert by property id and user as PropertiesSet, copying UsageType as well, but it
        /// does not save; the entry reaches the file with the next SaveXml.
        /// </summary>
        public bool PropertiesUsageSet(PropertiesItemUsage data)
        {
            IBaseItem bi = BaseItemGet(data.ItemId, Guid.Empty);

            if (bi == null) return true;

            if (bi.PropertiesUsage == null)
            {
                bi.PropertiesUsage = new List<PropertiesItemUsage>();
            }

            PropertiesItemUsage piu = bi.PropertiesUsage.Find(cp => cp.PropertiesId == data.PropertiesId && cp.UserId == data.UserId);
            if (piu != null)
            {
                bi.PropertiesUsage.Remove(piu);
            }
            
            PropertiesItemUsage piur = new PropertiesItemUsage();
            piur.ItemId = data.ItemId; 
            piur.UserId = data.UserId; 
            piur.PropertiesId = data.PropertiesId; 
            piur.UsageType = data.UsageType;

            bi.PropertiesUsage.Add(piur);

            return true;
        }

        /// <summary>
        /// Removes the matching usage entry without saving; the item and its usage list must exist.
        /// </summary>
        public bool PropertiesUsageRemove(PropertiesItemUsage data)
        {
            IBaseItem bi = BaseItemGet(data.ItemId, Guid.Empty);

            PropertiesItemUsage piur = bi.PropertiesUsage.Find(cp => cp.PropertiesId == data.PropertiesId && cp.UserId == data.UserId);
            if (piur != null)
            {
                bi.PropertiesUsage.Remove(piur);
            }

            return true;
        }

        /// <summary>
        /// Returns null while the flat Properties list is empty. Otherwise it returns the entries
        /// of the flat PropertiesUsage list whose item id is in baseItemIds. userId is not used.
        /// </summary>
        public List<PropertiesItemUsage> PropertiesUsageGetByList(Guid userId, List<Guid> baseItemIds)
        {
            if (xmlData.Properties.Count > 0)
            {
                List<PropertiesItemData> list = new List<PropertiesItemData>();

                return xmlData.PropertiesUsage.FindAll(cp => baseItemIds.Contains(cp.ItemId));
            }
            else { return null; }
        }

        /// <summary>
        /// Reads the flat Properties list, not the items' own lists, and returns null rather than
        /// an empty list when that list is null or empty.
        /// </summary>
        public List<PropertiesItemData> PropertiesGetByList(Guid userId, List<Guid> baseItemIds)
        {
            if (xmlData.Properties != null && xmlData.Properties.Count > 0)
            {
                List<PropertiesItemData> list = new List<PropertiesItemData>();

                return xmlData.Properties.FindAll(cp => baseItemIds.Contains(cp.ItemId));
            }
            else
            {
                return null;
            }
        }

        public List<PropertiesItemData> PropertiesGet(Guid userId)
        {
            return null;
        }

        public List<PropertiesItemData> PropertiesGet(Guid userId, Guid itemId)
        {
            return _PropertiesGet(userId, itemId, Guid.Empty);
        }

        public PropertiesItemData PropertiesGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            return null;
        }

        /// <summary>
        /// Builds new entries from the flat Properties list. An empty itemId takes all of it;
        /// otherwise only that item's entries, narrowed to one property when rolePropertyId is set.
        /// Each result carries the caller's userId unless OfflineMode keeps the stored one. An
        /// exception ends the loop and returns what was gathered so far.
        /// </summary>
        public List<PropertiesItemData> _PropertiesGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemData> result = new List<PropertiesItemData>();

            string transactCode = string.Empty;
            try
            {
                Guid lastItem = Guid.Empty;
                Guid lastProp = Guid.Empty;

                PropertiesItemData data = null;

                List<PropertiesItemData> properties;
                
                if (itemId.Equals(System.Guid.Empty))
                {
                    properties = xmlData.Properties;
                }
                else if (!rolePropertyId.Equals(System.Guid.Empty))
                {
                    properties = xmlData.Properties.FindAll(cp => cp.ItemId == itemId && cp.PropertiesId == rolePropertyId);
                }
                else
                {
                    properties = xmlData.Properties.FindAll(cp => cp.ItemId == itemId);
                }

                foreach (PropertiesItemData property in properties)
                {
                    // lastItem and lastProp stay Guid.Empty, so each entry whose item or property
                    // id is non-empty is copied.
                    if (lastItem != property.ItemId || lastProp != property.PropertiesId)
                    {
                        data = new PropertiesItemData();
                        data.ItemId = property.ItemId;
                        data.PropertiesId = property.PropertiesId;
                        if (OfflineMode)
                        {
                            data.UserId = property.UserId;
                        }
                        else
                        {
                            data.UserId = userId;    
                        }
                        
                        data.XmlData = property.XmlData;

                        result.Add(data);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// Like _PropertiesGet, but it matches one property id, across all items when itemId is
        /// empty, and leaves UserId unset on the copies.
        /// </summary>
        public List<PropertiesItemData> PropertiesGetAllUsers(Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemData> result = new List<PropertiesItemData>();

            string transactCode = string.Empty;
            try
            {
                Guid userId = System.Guid.Empty;
                Guid lastItem = Guid.Empty;
                Guid lastProp = Guid.Empty;

                PropertiesItemData data = null;

                List<PropertiesItemData> properties;

                if (!itemId.Equals(System.Guid.Empty))
                {
                    properties = xmlData.Properties.FindAll(cp => cp.ItemId == itemId && cp.PropertiesId == rolePropertyId);
                }
                else
                {
                    properties = xmlData.Properties.FindAll(cp => cp.PropertiesId == rolePropertyId);
                }

                foreach (PropertiesItemData property in properties)
                {
                    data = new PropertiesItemData();
                    data.ItemId = property.ItemId;
                    data.PropertiesId = property.PropertiesId;
                    data.XmlData = property.XmlData;

                    result.Add(data);
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        public List<PropertiesItemUsage> PropertiesUsageGet(Guid userId)
        {
            return null;
        }

        public List<PropertiesItemUsage> PropertiesUsageGet(Guid userId, Guid itemId)
        {
            return null;
        }

        public PropertiesItemUsage PropertiesUsageGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            return null;
        }

        /// <summary>
        /// Selects from the flat PropertiesUsage list by the same rules as _PropertiesGet, but
        /// returns the stored entries themselves, so changes to them alter xmlData. If selection
        /// throws, an empty list is returned.
        /// </summary>
        public List<PropertiesItemUsage> _PropertiesUsageGet(Guid userId, Guid itemId, Guid rolePropertyId)
        {
            List<PropertiesItemUsage> result = new List<PropertiesItemUsage>();
            List<PropertiesItemUsage> usages = null;

            string transactCode = string.Empty;
            try
            {
                Guid lastItem = Guid.Empty;
                Guid lastProp = Guid.Empty;

                if (itemId.Equals(System.Guid.Empty))
                {
                    usages = xmlData.PropertiesUsage;
                }
                else if (!rolePropertyId.Equals(System.Guid.Empty))
                {
                    usages = xmlData.PropertiesUsage.FindAll(cp => cp.ItemId == itemId && cp.PropertiesId == rolePropertyId);
                }
                else
                {
                    usages = xmlData.PropertiesUsage.FindAll(cp => cp.ItemId == itemId);
                }
            }
            catch (Exception ex)
            {
            }

            if (usages != null)
            {
                foreach (PropertiesItemUsage usage in usages)
                {
                    result.Add(usage);
                }
            }

            return result;
        }

        public void ConsoleUserAdd(ConsoleUser user) { }
        /// <summary>
        /// Returns the user stored in the file when there is one, ignoring the arguments. Otherwise
        /// it returns a new user built from the arguments, which is not stored. type is not used.
        /// </summary>
        public ConsoleUser InitializeUser(string username, string domain, string sid, EnvironmentProtectionTypes type, string extraTag)
        {
            ConsoleUser user = null;

            if (xmlData.User != null)
            {
                user = xmlData.User;
            }
            
            if (user == null)
            {
                user = new ConsoleUser();
                user.Username = username;
                user.Domain = domain;
                user.Sid = sid;
                user.ExtraTag = extraTag;               
            }

            return user;
        }
        public void InitializeUser(Guid userId, string username, string domain, string sid, int type) { }

        public List<ConsoleUser> ConsoleUserGetAll()
        {
            return null;
        }

        public bool UserSet2FA(ConsoleUser user)
        {
            // The file keeps its user from the first second-factor setting on.
            if (xmlData.User == null)
                xmlData.User = user;
            // The given user's Extension is copied onto the stored user on every call; it is
            // written only by a later SaveXml.
            xmlData.User.Extension = user.Extension;
            return true;
        }
        

        /// <summary>
        /// Returns the stored list itself, so callers editing it change xmlData; the same holds for
        /// SecurityAssignmentsAllGet and GetAssignedGroups.
        /// </summary>
        public List<SecurityGroup> SecurityGroupGetAll()
        {
            return xmlData.SecurityGroups;
        }

        /// <summary>
        /// This and the group and assignment setters below accept their input and return true
        /// without storing anything.
        /// </summary>
        public bool SecurityGroupRemove(Guid groupId)
        {
            return true;
        }

        public bool SecurityGroupSet(SecurityGroup group)
        {
            return true;
        }

        public List<SecurityGroupUsers> SecurityGroupUsersInvalidGroupGet()
        {
            return new List<SecurityGroupUsers>();
        }

        public bool SecurityGroupUsersRemove(SecurityGroupUsers groupUsers)
        {
            return true;
        }

        public bool SecurityGroupUsersAdd(SecurityGroupUsers groupUsers)
        {
            return true;
        }

        public bool SecurityIdentsOfGroupSet(CloudAdminAPI.Security.SecurityGroupAssignments assignments)
        {
            return true;
        }

        public List<string> SecurityAssignmentsGroupItemGet(Guid groupId, Guid itemId)
        {           
            return null;
        }

        public List<SecurityGroupAssignments> SecurityAssignmentsAllGet()
        {
            return xmlData.SecurityGroupAssignments;
        }

        public bool SecurityAssignmentsGroupItemRemoveAll(Guid itemId)
        {
            return true;
        }

        public bool SecurityAssignmentsGroupItemRemove(Guid groupId, Guid itemId)
        {
            return true;
        }
        
        /// <summary>
        /// Stamps the current time unless the caller set the timestamp, gives a new LogId in every
        /// case (replacing any set by the caller), and saves at once.
        /// </summary>
        public bool LogsAdd(LogItem item)
        {
            if (!item.SetTimestampByCode)
            {
                item.Timestamp = DateTime.Now;
            }

            item.LogId = Guid.NewGuid();

            if (xmlData.Logs == null)
            {
                xmlData.Logs = new List<LogItem>();
            }

            xmlData.Logs.Add(item);

            SaveXml();

            return true;
        }

        /// <summary>
        /// itemId Guid.Empty means any item, and null logIds means any id. So type T with an empty
        /// item and null ids removes every log of type T, while a given item with an id list
        /// removes only those ids on that item.
        /// </summary>
        public bool LogsRemove(LogTypes logType, Guid itemId, List<Guid> logIds)
        {
            if (xmlData.Logs == null)
            {
                xmlData.Logs = new List<LogItem>();
            }

            Guid emptyId = Guid.Empty;

            if (!emptyId.Equals(itemId))
            {
                if (logIds == null)
                {
                    xmlData.Logs.RemoveAll(cp => cp.ItemId == itemId && cp.LogType == logType);
                }
                else
                {
                    xmlData.Logs.RemoveAll(cp => cp.ItemId == itemId && cp.LogType == logType && logIds.Contains(cp.LogId));
                }
            }
            else
            {
                if (logIds == null)
                {
                    xmlData.Logs.RemoveAll(cp => cp.LogType == logType);
                }
                else
                {
                    xmlData.Logs.RemoveAll(cp => cp.LogType == logType && logIds.Contains(cp.LogId));
                }
            }

            xmlData.Logs.RemoveAll(cp => cp.ItemId == itemId && cp.LogType == logType && logIds != null && logIds.Contains(cp.LogId));

            SaveXml();

            return true;
        }

        /// <summary>
        /// Removes logs of the type whose timestamp plus days is before now. Example: days 30
        /// removes entries more than 30 days old, and days 0 removes each entry timestamped before
        /// now.
        /// </summary>
        public void LogsRemoveByDays(LogTypes logType, int days)
        {
            if (xmlData.Logs == null)
            {
                xmlData.Logs = new List<LogItem>();
            }

            xmlData.Logs.RemoveAll(cp => cp.LogType == logType && cp.Timestamp.AddDays(days) < DateTime.Now);

            SaveXml();
        }

        /// <summary>
        /// Sorts the logs of the type with LogItem's own comparison, keeps the first count of them,
        /// removes the rest and saves. Example: 10 logs with count 3 keeps 3 and removes 7. A count
        /// of zero or less, or more than the logs of that type, changes nothing.
        /// </summary>
        public void LogsRemoveByCount(LogTypes logType, int count)
        {
            if (count <= 0) return;
            if (xmlData.Logs == null)
            {
                xmlData.Logs = new List<LogItem>();
            }

            List<LogItem> tempList = xmlData.Logs.FindAll(cp => cp.LogType == logType);

            if (count > tempList.Count) return;

            tempList.Sort();
            tempList.RemoveRange(0, count);
            
            foreach (LogItem item in tempList)
            {
                xmlData.Logs.Remove(item);
            }

            SaveXml();
        }

        /// <summary>
        /// Filters the logs of one type step by step and returns the stored entries. Guid.Empty as
        /// item id and DateTime.MaxValue for either date mean no filter; both date bounds are
        /// exclusive. The text filters are case-sensitive substring matches on ItemName, Username
        /// and Computername.
        /// </summary>
        public List<LogItem> LogsGet(LogTypes logType, Guid itemId, DateTime startDate, DateTime endDate, string itemName, string username, string computer)
        {
            if (xmlData.Logs == null)
            {
                xmlData.Logs = new List<LogItem>();
            }

            List<LogItem> tempList = xmlData.Logs.FindAll(cp => cp.LogType == logType);
            
            //remove none-relevant logs

            Guid emptyId = Guid.Empty;
            if (!emptyId.Equals(itemId))
            {
                tempList = tempList.FindAll(cp => cp.ItemId == itemId);
            }

            if (!startDate.Equals(DateTime.MaxValue))
            {                
                tempList = tempList.FindAll(cp => cp.Timestamp > startDate);
            }

             if (!endDate.Equals(DateTime.MaxValue))
            {                
                tempList = tempList.FindAll(cp => cp.Timestamp < endDate);
            }

            if (!string.IsNullOrEmpty(itemName))
            {
                tempList = tempList.FindAll(cp => cp.ItemName.Contains(itemName));
            }

            if (!string.IsNullOrEmpty(username))
            {
                tempList = tempList.FindAll(cp => cp.Username.Contains(username));
            }

            if (!string.IsNullOrEmpty(computer))
            {
                tempList = tempList.FindAll(cp => cp.Computername.Contains(computer));
            }

            return tempList;
        }

        /// <summary>
        /// Empties the items, logs and flat lists in memory without saving; the user, security
        /// groups and header stay. Logs must be non-null here.
        /// </summary>
        public void ClearAll(Guid currentUserId)
        {
            xmlData.BaseItems.Clear();
            xmlData.Logs.Clear();
            xmlData.Properties.Clear();
            xmlData.PropertiesUsage.Clear();
            xmlData.Roles.Clear();
        }

        public void UserDelete(Guid userId)
        {           
        }

        public List<Guid> GetAssignedGroups()
        {
            return xmlData.AssignedGroups;
        }

        public List<ItemStateProperties> ItemStateGet(Guid itemId)
        {
            return null;
        }

        public bool ItemStateRemove(Guid itemId)
        {
            return true;
        }

        public bool ItemStateSet(ItemStateProperties props)
        {
            return true;
        }
    }
}
