/*
 * Imports a Passwordstate server's folders, password lists and passwords over its REST API as
 * credential folders and credentials under a chosen start item. SyncPasswordstate checks the
 * settings and login data and builds a RestClient. It then reads all folders and all password
 * lists into one FolderItem tree and walks that tree into a nested CredSyncParameter list, which
 * CredSyncHelper.SyncSubObjects applies inside a transaction. The sync properties, owner window
 * and progress dialog are kept in fields, so ReadPasswords and OrganizeFoldersAndReadCreds rely on
 * SyncPasswordstate having set m_Props first. GetCredentialsFromPasswordstate reads a single
 * password entry by id.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using Newtonsoft.Json;
using RestSharp;
using DevExpress.XtraEditors;
using PlugInPasswordstate.DataObjects;
using PlugInPasswordstate.Properties;

namespace PlugInPasswordstate.Helper
{
    /// <summary>
    /// Synchronization procedure for PlugInPasswordstate
    /// </summary>
    public class PasswordstateSync
    {
        /// <summary>
        /// Static environment settings for PlugInPasswordstate
        /// </summary>
        private readonly PasswordstateSettings m_Settings;

        /// <summary>
        /// The parameters for the sync session.
        /// </summary>
        private PasswordstateSyncProperties m_Props;

        /// <summary>
        /// The parent window for user interaction.
        /// </summary>
        private IWin32Window m_Owner;

        /// <summary>
        /// The progress window.
        /// </summary>
        private DialogSimpleProgress m_Progress;

        /// <summary>
        /// Settings are read once, here, so settings saved after construction are not seen by this
        /// instance.
        /// </summary>
        public PasswordstateSync()
        {
            m_Settings = PasswordstateConfigDataAccessor.PasswordstateSettings;
        }

        /// <summary>
        /// Syncronice Folder with Credentials for PlugInPasswordstate (Passwordstate)
        /// </summary>
        /// <param name="owner">The parent window for user interaction.</param>
        /// <param name="startItemId">The start folder.</param>
        /// <param name="props">The parameters for the sync session.</param>
        /// <param name="showMessage"></param>
        /// <returns>True, if success, otherwise false.</returns>
        public bool SyncPasswordstate(IWin32Window owner, Guid startItemId, PasswordstateSyncProperties props, bool showMessage = true)
        {
            // Stored before anything else because ReadPasswords and OrganizeFoldersAndReadCreds
            // read SyncType and FlatSync from this field, and the same object later receives
            // LastSync and is saved.
            m_Props = props;

            // Without a server URL no client can be built, so the sync fails before any prompt,
            // dialog or network call.
            if (string.IsNullOrEmpty(m_Settings.ServerUrl))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, Resources.SyncErrorEnvironmentDataMissing);
                return false;
            }

            CredentialsParameter creds = null;
            // Only Windows authentication needs a stored credential item; with API key
            // authentication creds stays null and the key comes from props.
            if (props.AuthType == PasswordstateAuthTypes.Windows)
            {
                creds = StandardItemHelper.GetCredentials(props.CredentialsId);
                if (creds == null)
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                    return false;
                }

                if (creds.CredentialsProperties.AlwaysPromptForPassword)
                {
                    // A password prompt needs a window, so silent runs or a missing owner abort
                    // without a message.
                    if (ConfigDataAccessor.RunInSilentMode || owner == null)
                    {
                        //Never handle this credentials in silent mode
                        return false;
                    }
                    using (var pwdDialog = new PasswordDialog(false))
                    {
                        pwdDialog.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, creds.BaseItem.Text);
                        if (pwdDialog.ShowDialog(owner) != DialogResult.OK)
                        {
                            return false;
                        }
                        // The typed password is kept in props.CredPwd, where CreateRestClient uses
                        // it in place of the stored password.
                        props.CredPwd = pwdDialog.Password;
                    }
                }
            }

            m_Owner = owner;
            // The progress dialog exists only when there is an owner window, which is why every
            // later progress call checks m_Progress for null.
            if (m_Owner != null)
            {
                m_Progress = new DialogSimpleProgress();
                m_Progress.Show(m_Owner);
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var startItem = DataAccessor.BaseItemGet(startItemId);
                List<CredSyncParameter> syncList = null;

                var client = CreateRestClient(m_Settings.ServerUrl, props, creds);
                var folders = new List<FolderItem>();
                if (m_Progress != null) { m_Progress.SetProgress("Reading folder structure"); }
                // Folders are read before password lists because AddFolderToList nests a list
                // under the top-level entry whose Text matches the first segment of its tree path,
                // so the folders must already be in the tree.
                ReadAllFolders(client, ref folders);
                if (m_Progress != null) { m_Progress.SetProgress("Reading password lists"); }
                ReadAllPasswordLists(client, ref folders);

                //Organize the folders and passwordlists and add them to the folder
                OrganizeFoldersAndReadCreds(client, folders, ref syncList, props.SyncFolderIds);

                // The dialog is closed once reading is finished; setting the field to null keeps
                // the finally block from closing it a second time.
                if (m_Progress != null)
                {
                    m_Progress.Close();
                    m_Progress = null;
                }

                // syncList stays null when no item passed the folder selection or nothing was
                // read, for example because the folders request did not return 200 OK.
                if (syncList == null)
                {
                    return false;
                }
                // ResolveCredExternal is true for every sync type except PasswordCreateCredential,
                // the only type for which ReadPasswords copies username, domain and password.
                var syncOptions = new SyncOptions
                {
                    DeleteOption = props.DeleteOption,
                    ImportOnly = false,
                    ResolveCredExternal = props.SyncType != PasswordstateSyncTypes.PasswordCreateCredential //only when we use credential switch
                };

                // The transaction is ended with true after a successful sync; an exception
                // anywhere in the try block ends it with false and the method returns false.
                DataAccessor.StartTransaction();
                Dictionary<Guid, string> extIdTable = null;
                CredSyncHelper.SyncSubObjects(owner, startItem, syncList, syncOptions,
                    CredSyncColumns.GetSyncColumns(), ref extIdTable, "Passwordstate", showMessage);
                DataAccessor.EndTransaction(true);

                //Set the last sync time
                props.LastSync = DateTime.UtcNow;
                // The updated props, including the new LastSync time, are saved as XML on the
                // start item under Sync_CredFolder_Passwordstate.
                var propsItemData = new PropertiesItemData
                {
                    ItemId = startItemId,
                    PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Passwordstate,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PasswordstateSyncProperties), props)
                };
                DataAccessor.PropertiesSet(startItem, propsItemData);

                //Refresh the desktop to show the new icons.
                if (!ConfigDataAccessor.RunInSilentMode)
                {
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
                }
            }
            catch (Exception)
            {
                // The exception is discarded, and no message is shown from this block.
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                if (m_Progress != null)
                {
                    m_Progress.Close();
                    m_Progress = null;
                }
                // Runs on every exit from the try block, so the wait cursor is reset even after a
                // failure.
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Create Restclient with key or customers
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="props"></param>
        /// <returns></returns>
        public static RestClient CreateRestClient(string baseUrl, PasswordstateSyncProperties props, CredentialsParameter creds)
        {
            var options = new RestClientOptions();
            var baseUrlTmp = baseUrl;
            if (!baseUrlTmp.EndsWith("/"))
            {
                baseUrlTmp += "/";
            }
            // Windows authentication uses the winapi/ endpoint with a NetworkCredential, so creds
            // must be non-null here. The password is props.CredPwd when the credential always
            // prompts, and otherwise the stored password passed through
            // prileno.vSIT2.vSecureIT2.GetClearTextPassword.
            if (props.AuthType == PasswordstateAuthTypes.Windows)
            {
                var sCreds = new NetworkCredential(
                  creds.CredentialsProperties.Username,
                  creds.CredentialsProperties.AlwaysPromptForPassword
                    ? props.CredPwd
                    : prileno.vSIT2.vSecureIT2.GetClearTextPassword(creds.CredentialsProperties.Password),
                  creds.CredentialsProperties.Domain);
                options.Credentials = sCreds;

                options.BaseUrl = new UriBuilder(baseUrlTmp + "winapi/").Uri;
            }
            else
            {
                options.BaseUrl = new UriBuilder(baseUrlTmp + "api/").Uri;
            }

            var client = new RestClient(options);
            // The API key is sent as a default APIKey header on every request; any other
            // non-Windows auth type gets the api/ base URL without a header.
            if (props.AuthType == PasswordstateAuthTypes.APIKey)
            {
                client.AddDefaultHeader("APIKey", "'" + props.APIKey + "'");
            }

            return client;
        }

        /// <summary>
        /// Places folder in the tree by the first segment of its TreePath after currentPath. For
        /// example, at top level a list with TreePath "\A\B\List" has first segment "A". If an item
        /// with Text "A" already exists at this level, the call recurses into that item's
        /// SubFolders with currentPath set to its Path; otherwise the item is added at this level.
        /// The first entry with matching Text wins.
        /// </summary>
        private void AddFolderToList(RestClient client, List<FolderItem> folders, FolderItem folder, string currentPath)
        {
            var displayPath = string.Empty;
            //Check folder
            var passwordstateFolder = folder.Tag as PasswordstateFolder;
            if (passwordstateFolder != null)
            {
                // Cuts the already matched prefix off the tree path so that the next segment can
                // be matched at the current level.
                displayPath = passwordstateFolder.TreePath.Substring(currentPath.Length);
            }
            //Check passwordlist
            var passwordlist = folder.Tag as PasswordstatePasswordlist;
            if (passwordlist != null)
            {
                displayPath = passwordlist.TreePath.Substring(currentPath.Length);
            }
            var pathElements = displayPath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            // RemoveEmptyEntries drops the empty segment in front of a leading backslash; a path
            // that leaves no segments makes this index throw.
            var firstName = pathElements[0];
            var existing = folders.Find(cp => cp.Text == firstName);
            //Add Child
            if (existing != null)
            {
                if (existing.SubFolders == null)
                {
                    existing.SubFolders = new List<FolderItem>();
                }
                // The recursion ends at the first level where the leading segment matches no
                // existing entry.
                AddFolderToList(client, existing.SubFolders, folder, existing.Path);
            }
            else
            {
                folders.Add(folder);
            }
        }

        /// <summary>
        /// Read all Passwordlists viy rest api
        /// </summary>
        /// <param name="client"></param>
        /// <param name="startFolders"></param>
        public void ReadAllPasswordLists(RestClient client, ref List<FolderItem> startFolders)
        {
            // Any status other than 200 OK leaves the tree unchanged and reports nothing.
            var request = new RestRequest("passwordlists/", Method.Get);
            var response = client.Execute(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var listOfPasswordlist = JsonConvert.DeserializeObject<List<PasswordstatePasswordlist>>(response.Content);
                foreach (var pPasswordlist in listOfPasswordlist)
                {
                    // The list object is kept in Tag, which OrganizeFoldersAndReadCreds later uses
                    // to tell password lists from folders.
                    var folder = new FolderItem()
                    {
                        Id = pPasswordlist.PasswordListID,
                        Tag = pPasswordlist,
                        Text = pPasswordlist.PasswordList,
                        Path = pPasswordlist.TreePath
                    };
                    AddFolderToList(client, startFolders, folder, string.Empty);
                }
            }
        }

        /// <summary>
        /// Read all Folders
        /// </summary>
        /// <param name="client"></param>
        /// <param name="startFolders"></param>
        public void ReadAllFolders(RestClient client, ref List<FolderItem> startFolders)
        {
            var request = new RestRequest("folders/", Method.Get);
            var response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                var lFolders = JsonConvert.DeserializeObject<List<PasswordstateFolder>>(response.Content);
                // Sorting uses PasswordstateFolder's own comparison. The resulting order decides
                // nesting, because a folder is only placed under a parent that is already in the
                // tree.
                lFolders.Sort();
                foreach (var pFolder in lFolders)
                {
                    var folder = new FolderItem()
                    {
                        Id = pFolder.FolderID,
                        Tag = pFolder,
                        Text = pFolder.FolderName,
                        Path = pFolder.TreePath
                    };
                    AddFolderToList(client, startFolders, folder, string.Empty);
                }
            }
        }

        /// <summary>
        /// Read the passwordlist for each Passwordlist
        /// </summary>
        /// <param name="client"></param>
        /// <param name="syncList"></param>
        /// <param name="passwordListID"></param>
        public void ReadPasswords(RestClient client, ref List<CredSyncParameter> syncList, int passwordListID)
        {
            // One request per password list; a non-200 response adds nothing and leaves syncList
            // as it was, possibly null.
            var request = new RestRequest($"searchpasswords/{passwordListID}", Method.Get);
            var response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                var listOfPasswords = JsonConvert.DeserializeObject<List<PasswordstatePassword>>(response.Content);
                foreach (var pPWD in listOfPasswords)
                {
                    // ExternalIdentifier carries the Passwordstate PasswordID as text.
                    var credSyncInfo = new CredSyncParameter
                    {
                        NodeTypeId = NodeTypeIds.Credential,
                        ExternalIdentifier = pPWD.PasswordID.ToString(),
                        Description = pPWD.Description,
                        Name = pPWD.Title
                    };

                    // Only PasswordCreateCredential copies account data. A Domain set in
                    // Passwordstate wins, and only when it is empty is the domain taken from
                    // UserName through DomainUserHelper.
                    if (m_Props.SyncType == PasswordstateSyncTypes.PasswordCreateCredential)
                    {
                        credSyncInfo.Username = DomainUserHelper.GetUsernameFromDomainUsername(pPWD.UserName);
                        //Domain from Passwordstate
                        credSyncInfo.Domain = !string.IsNullOrEmpty(pPWD.Domain) ? pPWD.Domain : DomainUserHelper.GetDomainFromDomainUsername(pPWD.UserName);
                        //Passwortsate Password to variable
                        credSyncInfo.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(pPWD.Password);
                    }
                    else
                    {
                        // Other sync types store empty username and domain and an empty password
                        // passed through SetClearTextPassword.
                        credSyncInfo.Username = string.Empty;
                        credSyncInfo.Domain = string.Empty;
                        credSyncInfo.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(string.Empty);
                    }

                    // The list is created lazily, so a password list without passwords leaves the
                    // parent's Childs null.
                    if (syncList == null)
                    {
                        syncList = new List<CredSyncParameter>();
                    }
                    syncList.Add(credSyncInfo);
                }
            }
        }

        /// <summary>
        /// Read passwords and move them to the parent folder.
        /// This function also removes folders that doesn't contain a password
        /// </summary>
        /// <param name="client"></param>
        /// <param name="folderItems">The folder to organize.</param>
        /// <param name="syncList">The current running sync item</param>
        private void OrganizeFoldersAndReadCreds(RestClient client, List<FolderItem> folderItems, ref List<CredSyncParameter> syncList, SerializableDictionary<int, CheckState> syncFolderIds)
        {
            // SubFolders is null for leaf items, which ends the recursion.
            if (folderItems == null)
            {
                return;
            }

            foreach (var item in folderItems)
            {
                // An item tagged with neither a folder nor a password list keeps id 0 and empty
                // texts.
                var id = 0;
                var description = string.Empty;
                var name = string.Empty;
                var folder = item.Tag as PasswordstateFolder;
                if (folder != null)
                {
                    id = folder.FolderID;
                    description = folder.Description;
                    name = folder.FolderName;
                }
                else
                {
                    var passwList = item.Tag as PasswordstatePasswordlist;
                    if (passwList != null)
                    {
                        id = passwList.PasswordListID;
                        description = passwList.Description;
                        name = passwList.PasswordList;
                    }
                }
                //Limit synchronisation to the selected folders or passwordlist
                if (syncFolderIds.Count == 0 || (syncFolderIds.ContainsKey(id) && syncFolderIds[id] != CheckState.Unchecked))
                {
                    var credSyncInfo = new CredSyncParameter
                    {
                        NodeTypeId = NodeTypeIds.FolderCredentials,
                        ExternalIdentifier = id.ToString(),
                        Description = description,
                        Name = name,
                    };

                    if (syncList == null)
                    {
                        syncList = new List<CredSyncParameter>();
                    }
                    syncList.Add(credSyncInfo);

                    //Try to read passwords if exists
                    var list = item.Tag as PasswordstatePasswordlist;
                    if (list != null)
                    {
                        if (m_Progress != null) { m_Progress.SetProgress("Reading passwords from passwordlist: " + list.PasswordList); }
                        // The passwords become children of this list's entry, through one request
                        // per selected list.
                        ReadPasswords(client, ref credSyncInfo.Childs, list.PasswordListID);
                    }
                    else 
                    {
                        //Fetch subfolders only if this is not a Passwordlist
                        if (m_Props.FlatSync)
                        {
                            // With FlatSync, sub-folders are appended to the same list as their
                            // parent, so all folders end up side by side. Otherwise they become
                            // children of this entry and the tree is kept.
                            OrganizeFoldersAndReadCreds(client, item.SubFolders, ref syncList, syncFolderIds);
                        }
                        else
                        {
                            OrganizeFoldersAndReadCreds(client, item.SubFolders, ref credSyncInfo.Childs, syncFolderIds);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the credentials from Passwordstate
        /// </summary>
        /// <param name="props"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public CredReturn GetCredentialsFromPasswordstate(PasswordstateSyncProperties props, string id)
        {
            // Result starts as "?" and becomes "!" only when a password was read. A request error
            // leaves "?" and fills ErrorMessage. A missing Windows credential, or a prompt that
            // cannot be shown or is cancelled, returns null instead.
            var cReturn = new CredReturn
            {
                Result = "?",
                CredProps = new CredentialsProperties()
            };

            var creds = StandardItemHelper.GetCredentials(props.CredentialsId);
            // With API key authentication creds may be null, which CreateRestClient accepts
            // because it reads creds only for Windows authentication.
            if (creds == null && props.AuthType == PasswordstateAuthTypes.Windows)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                return null;
            }

            if (creds != null && creds.CredentialsProperties.AlwaysPromptForPassword)
            {
                // m_Owner is set only by SyncPasswordstate; on an instance that has not synced it
                // is null, so a prompting credential returns null.
                if (ConfigDataAccessor.RunInSilentMode || m_Owner == null)
                {
                    //Never handle this credentials in silent mode
                    return null;
                }
                using (var pwdDialog = new PasswordDialog(false))
                {
                    pwdDialog.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, creds.BaseItem.Text);
                    if (pwdDialog.ShowDialog(m_Owner) != DialogResult.OK)
                    {
                        return null;
                    }
                    props.CredPwd = pwdDialog.Password;
                }
            }

            try
            {
                var client = CreateRestClient(m_Settings.ServerUrl, props, creds);
                // Only the first entry returned for this id is used.
                var request = new RestRequest($"passwords/{id}", Method.Get);
                var response = client.Execute(request);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var listOfPassword = JsonConvert.DeserializeObject<List<PasswordstatePassword>>(response.Content);
                    if (listOfPassword != null && listOfPassword.Count > 0)
                    {
                        // Domain and username are both split from the entry's UserName here.
                        cReturn.CredProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(listOfPassword[0].UserName);
                        cReturn.CredProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(listOfPassword[0].UserName);
                        cReturn.CredProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(listOfPassword[0].Password);
                        cReturn.Result = "!";
                    }
                }
            }
            catch (Exception ex)
            {
                cReturn.ErrorMessage = ex.Message;
            }
            return cReturn;
        }
    }
}
