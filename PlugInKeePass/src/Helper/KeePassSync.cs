/*
 * Opens a KeePass database, reads its group tree into a list of CredSyncParameter items and merges
 * that list into the credential folder under a start item inside a data transaction. SyncKeePass
 * drives the flow: it checks the file, gets the database from GetKeePassPwDatabase, has
 * CreateKeePassSourceStructureList fill the list through the recursive ReadGroupFromKeePass and
 * close the database, hands the list to CredSyncHelper, then stores the updated properties.
 * GetCredentialsFromKeePass opens the database again for each lookup and fills one credential
 * found by entry UUID. The static SessionCompKey is shared by calls that pass useSessionLogin, so
 * a key entered once can serve later lookups.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using PlugInKeePass.Properties;
using CommonHelper.Helper;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;
using prileno.vSIT2;
using PlugInKeePass.DataObjects;
using KeePass.Forms;
using KeePassLib.Keys;

namespace PlugInKeePass.Helper
{
    /// <summary>
    /// Helper class for sync with KeePass files
    /// </summary>
    public class KeePassSync
    {
        /// <summary>
        /// Perform the sync with KeePass file
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <param name="startItemId">Start item id</param>
        /// <param name="props">KeePasS sync properties</param>
        public static bool SyncKeePass(IWin32Window owner, Guid startItemId, KeePassSyncProperties props, bool showMessage = true)
        {
            // An empty or missing path is reported as an error and returns false before any
            // database or transaction work; this message appears even when showMessage is false.
            if (string.IsNullOrEmpty(props.Filename) || !File.Exists(props.Filename))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.FileNotSpecifiedFound);
                return false;
            }

            // Session login is off here, so a prompted key is not cached; null means a cancelled
            // prompt, silent mode without a key, or a failed open, and any message has already
            // been shown inside.
            var database = GetKeePassPwDatabase(owner, props, false);
            if (database == null)
                return false;

            // The settings are passed on only when UseForPassManSync is on; otherwise null tells
            // ReadGroupFromKeePass to skip the custom field mappings.
            var customFields = ConfigDataAccessor.CustomFieldsSettings;
            if (customFields == null || !customFields.UseForPassManSync)
                customFields = null;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                var syncList = new List<CredSyncParameter>();
                // No transaction is open yet, so this early return only runs the finally block; on
                // success the database has already been closed.
                if (!CreateKeePassSourceStructureList(props, database, customFields, ref syncList))
                    return false;

                var syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                // True for every SyncType except Import, which matches ReadGroupFromKeePass
                // leaving username, domain and password blank in those modes.
                syncOptions.ResolveCredExternal = (props.SyncType != (int)SyncOptions.SyncTypes.Import);

                var startItem = DataAccessor.BaseItemGet(startItemId);

                // The transaction covers the sync and the properties update; any exception in the
                // try reaches the catch, which ends it with false.
                DataAccessor.StartTransaction();

                // Starts as null and is passed by ref for SyncSubObjects to fill; nothing here
                // reads it afterwards.
                Dictionary<Guid, string> credsSynced = null;
                CredSyncHelper.SyncSubObjects(owner, startItem, syncList, syncOptions, CredSyncColumns.GetSyncColumns(), ref credsSynced, "KeePass", showMessage);

                DataAccessor.EndTransaction(true);

                // LastSync is stamped in UTC and CredPwd is cleared so a prompted master password
                // is not carried into the XML stored below.
                props.LastSync = DateTime.UtcNow;
                props.CredPwd = null;
                var pid = new PropertiesItemData();
                pid.ItemId = startItemId;
                pid.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_KeePass;
                pid.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(KeePassSyncProperties), props);
                DataAccessor.PropertiesSet(startItem, pid);

                // The tree refresh is skipped in silent mode, where no desktop is shown.
                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception)
            {
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                // Runs on every path, including the early return false, so the wait cursor never
                // stays set.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Collector function to read the Group structure from KeePass, recursive called
        /// </summary>
        /// <param name="props">KeePass sync properties</param>
        /// <param name="syncList">List to fill the structure</param>
        /// <param name="group">Group which should be processed</param>
        /// <param name="rootGroup">If true, this is the root group of the database</param>
        /// <param name="customFields">custom fields settings</param>
        private static void ReadGroupFromKeePass(KeePassSyncProperties props, ref List<CredSyncParameter> syncList, KeePassLib.PwGroup group, bool rootGroup, ConnectionCustomFieldsSettings customFields)
        {
            //groups
            if (ConfigDataAccessor.ActiveLogging)
                TraceHelper.LogTraceEntry("KeePass - Sync folder " + group.Name);

            // Every group gets a folder item whose ExternalIdentifier is the group UUID in hex.
            var sItem = new CredSyncParameter();
            sItem.NodeTypeId = NodeTypeIds.FolderCredentials;
            sItem.Name = group.Name;
            sItem.Description = group.Notes;
            sItem.ExternalIdentifier = group.Uuid.ToHexString();

            if (syncList == null)
                syncList = new List<CredSyncParameter>();

            // The folder item is kept only in nested mode and never for the root group. For a root
            // holding entry A and subgroup G with entry B and subgroup H, nested mode yields [A,
            // G{B, H}], while flat mode yields [A, B] with no folders.
            if (!props.FlatSync && !rootGroup)
                syncList.Add(sItem);

            //entries
            var entries = group.GetEntries(false);
            if (ConfigDataAccessor.ActiveLogging)
                TraceHelper.LogTraceEntry(string.Format("KeePass - Found {0} entries", entries.UCount));
            if (entries != null)
            {
                foreach (var e in entries)
                {
                    var cItem = new CredSyncParameter();

                    cItem.Description = e.Strings.ReadSafe("Notes");
                    cItem.Name = e.Strings.ReadSafe("Title");
                    cItem.NodeTypeId = NodeTypeIds.Credential;
                    // Only Import mode copies the secret; the KeePass UserName is split into
                    // separate username and domain parts.
                    if (props.SyncType == (int)SyncOptions.SyncTypes.Import)
                    {
                        cItem.Password = vSecureIT2.SetClearTextPassword(e.Strings.ReadSafe("Password"));
                        cItem.Username = DomainUserHelper.GetUsernameFromDomainUsername(e.Strings.ReadSafe("UserName"));
                        cItem.Domain = DomainUserHelper.GetDomainFromDomainUsername(e.Strings.ReadSafe("UserName"));
                    }
                    else
                    {
                        // Other modes store an empty password, still wrapped by vSecureIT2, and
                        // leave username and domain blank.
                        cItem.Password = vSecureIT2.SetClearTextPassword(string.Empty);
                        cItem.Username = string.Empty;
                        cItem.Domain = string.Empty;
                    }
                    // The entry UUID in hex is the entry's identifier; GetCredentialsFromKeePass
                    // looks entries up by the same UUID as bytes.
                    cItem.ExternalIdentifier = e.Uuid.ToHexString();

                    if (customFields != null && customFields.UseForPassManSync)
                    {
                        // Each custom field is read only when both a KeePass field name is mapped
                        // and the target custom field has a caption; otherwise it stays unset.
                        if (!string.IsNullOrEmpty(props.Custom1Mapping) && !string.IsNullOrEmpty(customFields.CustomCred1Text))
                            cItem.Custom1 = e.Strings.ReadSafe(props.Custom1Mapping);
                        if (!string.IsNullOrEmpty(props.Custom2Mapping) && !string.IsNullOrEmpty(customFields.CustomCred2Text))
                            cItem.Custom2 = e.Strings.ReadSafe(props.Custom2Mapping);
                        if (!string.IsNullOrEmpty(props.Custom3Mapping) && !string.IsNullOrEmpty(customFields.CustomCred3Text))
                            cItem.Custom3 = e.Strings.ReadSafe(props.Custom3Mapping);
                    }

                    // Childs is created even in flat or root mode, so the ref argument passed in
                    // the nested branch below is never null.
                    if (sItem.Childs == null)
                        sItem.Childs = new List<CredSyncParameter>();

                    // The non-short-circuit | on two bools gives the same result as ||.
                    if (props.FlatSync | rootGroup)
                        syncList.Add(cItem);
                    else
                        sItem.Childs.Add(cItem);
                }
            }

            //we will run recursive through the subgroup
            var groups = group.GetGroups(false);
            if (groups != null)
            {
                foreach (var g in groups)
                {
                    // In flat or root mode, subgroups add straight into the same list; otherwise
                    // they add into this folder's children, which builds the nested tree.
                    if (props.FlatSync | rootGroup)
                        ReadGroupFromKeePass(props, ref syncList, g, false, customFields);
                    else
                        ReadGroupFromKeePass(props, ref sItem.Childs, g, false, customFields);
                }
            }

        }

        /// <summary>
        /// Set after a prompt in a session-login call and cleared when opening fails, so a wrong
        /// key is asked for again; it lives for the whole process.
        /// </summary>
        private static CompositeKey SessionCompKey; //only use this variable, when the user wants to use the login window for more than one actions

        /// <summary>
        /// Helper function to generate a KeePass object
        /// </summary>
        /// <param name="owner">Windows owner</param>
        /// <param name="props">KeePass sync properties</param>
        /// <param name="useSessionLogin">If true, the entered credential during a connection are used, if there are to more actions needed</param>
        /// <returns></returns>
        private static KeePassLib.PwDatabase GetKeePassPwDatabase(IWin32Window owner, KeePassSyncProperties props, bool useSessionLogin)
        {
            // Key parts are added in the order password, key file, Windows account, and every
            // configured one is combined into the same key.
            var pwdatabase = new KeePassLib.PwDatabase();
            var compositeKey = new CompositeKey();
            if (props.SetMasterPassword)
            {
                var credentials = StandardItemHelper.GetCredentials(props.CredentialsId);
                if (credentials == null)
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                    return null;
                }
                // With AlwaysPromptForPassword, the password is asked for on each call; silent
                // mode or a missing owner window returns null with no message.
                if (credentials.CredentialsProperties.AlwaysPromptForPassword)
                {
                    if (ConfigDataAccessor.RunInSilentMode || owner == null)
                        return null;

                    using (var dlg = new PasswordDialog(false))
                    {
                        dlg.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, credentials.BaseItem.Text);
                        if (dlg.ShowDialog(owner) != DialogResult.OK)
                            return null;
                        // The entered password is held on props only to build the key; SyncKeePass
                        // clears it before saving.
                        props.CredPwd = dlg.Password;
                    }
                }
                compositeKey.AddUserKey(new KeePassLib.Keys.KcpPassword(credentials.CredentialsProperties.AlwaysPromptForPassword ? props.CredPwd : vSecureIT2.GetClearTextPassword(credentials.CredentialsProperties.Password)));
            }
            if (props.UseKeyFile)
            {
                try
                {
                    // An unreadable key file throws here; the error is reported except in silent
                    // mode and the database is not opened.
                    compositeKey.AddUserKey(new KeePassLib.Keys.KcpKeyFile(props.KeyFile));
                }
                catch (Exception e)
                {
                    if (!ConfigDataAccessor.RunInSilentMode)
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Warning, Resources.ErrorOpeningDatabase, e);
                    return null;
                }
            }
            if (props.UseWindowsAccount)
                compositeKey.AddUserKey(new KeePassLib.Keys.KcpUserAccount());

            // With no configured key parts, the key comes from the cached session key or from an
            // interactive KeyPromptForm. GetCredentialsFromKeePass passes a null owner with
            // session login, so it can reach the prompt without an owner window.
            if (compositeKey.UserKeyCount < 1)
            {
                if (ConfigDataAccessor.RunInSilentMode || (owner == null && !useSessionLogin))
                    return null;

                if (useSessionLogin && SessionCompKey != null)
                    compositeKey = SessionCompKey;
                else
                {
                    using (var keyPromptForm = new KeyPromptForm())
                    {
                        if (keyPromptForm.ShowDialog(owner) != DialogResult.OK)
                            return null;
                        compositeKey = keyPromptForm.CompositeKey;
                    }
                    if (useSessionLogin)
                        SessionCompKey = compositeKey;
                }
            }

            // Also rejects a prompted key that has no parts.
            if (compositeKey == null || (compositeKey != null && compositeKey.UserKeyCount < 1))
                return null;

            var connectionInfo = new KeePassLib.Serialization.IOConnectionInfo();
            connectionInfo.Path = props.Filename;
            try
            {
                // A wrong key or a damaged file throws; the session key is then dropped so the
                // next session call prompts again.
                pwdatabase.Open(connectionInfo, compositeKey, null);
            }
            catch (Exception e)
            {
                if (!ConfigDataAccessor.RunInSilentMode)
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Warning, Resources.ErrorOpeningDatabase, e);
                if (useSessionLogin)
                    SessionCompKey = null;
                return null;
            }
            return pwdatabase;
        }

        /// <summary>
        /// Helper function to start reading the KeePass structure
        /// </summary>
        /// <param name="props">KeePass sync properties</param>
        /// <param name="syncList">List to fill</param>
        /// <param name="customFields">custom fields settings</param>
        public static bool CreateKeePassSourceStructureList(KeePassSyncProperties props, KeePassLib.PwDatabase database, ConnectionCustomFieldsSettings customFields, ref List<CredSyncParameter> syncList)
        {
            try
            {
                // The root group is read with rootGroup true, so it never becomes a folder item
                // itself.
                ReadGroupFromKeePass(props, ref syncList, database.RootGroup, true, customFields);
                database.Close();
            }
            catch (Exception e)
            {
                // Reported with no owner window, because none is passed in.
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Warning, Resources.SyncErrorReadingFromKeePass, e);
                return false;
            }

            return true;
        }

        public static string GetCredentialsFromKeePass(KeePassSyncProperties props, ref CredentialsProperties credProps, byte[] uuid, ref string errorMessage)
        {
            // Returns "!" when the entry was found and "?" when the database could not be opened
            // or the entry is missing; errorMessage is set only on an exception.
            var retVal = "?";
            var database = GetKeePassPwDatabase(null, props, true);
            if (database == null)
                return "?";
            try
            {
                //find entry with uuid
                var e = database.RootGroup.FindEntry(new KeePassLib.PwUuid(uuid), true);
                // FindEntry with true searches every subgroup, so the entry's folder position does
                // not matter.
                if (e != null)
                {
                    // credProps is filled in place through the ref; if no entry is found it is
                    // left unchanged.
                    credProps.Password = vSecureIT2.SetClearTextPassword(e.Strings.ReadSafe("Password"));
                    credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(e.Strings.ReadSafe("UserName"));
                    credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(e.Strings.ReadSafe("UserName"));
                    retVal = "!";
                }
                database.Close();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
            return retVal;
        }
    }
}
