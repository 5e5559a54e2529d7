/*
 * Talks to a Password Depot server's v1.0 REST API through RestSharp and turns its folder tree
 * into credential sync parameters for the host's sync engine. Login stores a client id and an
 * access token in fields that CreateRestRequest and Logout send as headers, so Login has to
 * succeed before the list and read calls work. SyncPasswordDepotCreds logs in and walks the tree
 * recursively into two instance lists, one of entries and one of their details. It then logs out,
 * rebuilds the tree from parent fingerprints into CredSyncParameter nodes and runs the sync inside
 * a transaction. The instance only ever adds to those two lists.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminResources;
using CommonHelper.Helper;
using Newtonsoft.Json;
using PlugInPasswordDepot.Dialogs;
using PlugInPasswordDepot.DataObjects;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using prileno.vSIT2;

namespace PlugInPasswordDepot.Helper
{

    // Main Helper class for calls to Password Depot Server.
    public class PasswordDepotApiHelper
    {
        /// <summary>
        /// The methods below may append a trailing slash to ServerUrl on this settings object.
        /// </summary>
        private readonly PasswordDepotSettings m_Settings;
        private string m_ClientId = string.Empty;
        /// <summary>
        /// Both stay empty until Login succeeds. CreateRestRequest sends both of them, while Logout
        /// sends only the client id.
        /// </summary>
        private string m_AccessToken = string.Empty;
        private IWin32Window m_Owner = null;

        // Progress Window
        private DialogProgress m_Progress = null;

        private JsonSerializerSettings JsonSettings = null;

        private List<EntryDetails> EntryDetailsList = new List<EntryDetails>();
        private List<Entry> EntriesList = new List<Entry>();

        public PasswordDepotApiHelper(IWin32Window owner)
        {
            m_Settings = PasswordDepotConfigDataAccessor.PasswordDepotSettings;
            m_Owner = owner;
            JsonSettings = new JsonSerializerSettings();
            // Nulls in the JSON leave properties unset, and JSON fields with no matching property
            // are skipped instead of throwing.
            JsonSettings.NullValueHandling = NullValueHandling.Ignore;
            JsonSettings.MissingMemberHandling = MissingMemberHandling.Ignore;
        }

        // Main function for Sync
        public async Task<bool> SyncPasswordDepotCreds(Guid startItemId, PasswordDepotSyncProperties props, bool showMessage = true)
        {
            // Without a server URL the method reports an error and returns false before it sends
            // any request.
            if (string.IsNullOrEmpty(m_Settings.ServerUrl))
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, Resources.Sync_SaveFailedTitle, Properties.Resources.SyncErrorEnvironmentDataMissing); return false;
            }

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);

                // Login
                if (!await Login(props.CredentialsId))
                    return false;

                // Get Entries
                bool entriesRead = await GetEntriesFromFolder(props, string.Empty);
                // Logout runs before the result is checked, so a failed walk still closes the
                // session.
                await Logout();
                if (!entriesRead)
                    return false;

                // Structure Sub-Folders
                List<CredSyncParameter> syncList = new List<CredSyncParameter>();
                // The empty parent id selects the top level, which matches the parentFingerprint
                // that GetEntriesFromFolder gives root entries.
                StructureSubFolders(props, EntriesList, syncList, string.Empty);

                SyncOptions syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                // External mode goes with StructureSubFolders clearing username, domain and
                // password from each credential.
                syncOptions.ResolveCredExternal = (props.SyncType == PasswordDepotSyncProperties.SyncTypes.External);

                // Do Sync
                DataAccessor.StartTransaction();
                Dictionary<Guid, string> extIdTable = null;
                // extIdTable starts as null and is passed by reference. "PasswordDepot" tags the
                // sync source.
                CredSyncHelper.SyncSubObjects(m_Owner, startItem, syncList, syncOptions, CredSyncColumns.GetSyncColumns(), ref extIdTable, "PasswordDepot", showMessage);
                DataAccessor.EndTransaction(true);

                // Set last sync date
                props.LastSync = DateTime.UtcNow;
                PropertiesItemData propsData = new PropertiesItemData();
                propsData.ItemId = startItemId;
                propsData.UserId = DataAccessor.UserId;
                propsData.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_PasswordDepot;
                propsData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PasswordDepotSyncProperties), props);
                DataAccessor.PropertiesSet(startItem, propsData);

                // The tree view is refreshed only in interactive mode.
                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception)
            {
                // Any exception rolls back the transaction and returns false without a message.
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

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

            return true;
        }

        // used to format parameters 
        private void StructureSubFolders(PasswordDepotSyncProperties props, List<Entry> EntryList, List<CredSyncParameter> syncList, string parentFolderId)
        {
            // add folders
            List<Entry> folders = EntryList.FindAll(cp => (cp.itemclass == (-1).ToString() && cp.parentfingerprint == parentFolderId));
            if (folders != null)
            {
                // Folders at this level are entries with itemclass "-1" whose parentfingerprint
                // equals parentFolderId. Credentials at the same level are added after all the
                // folders.
                foreach (Entry folder in folders)
                {
                    CredSyncParameter subFolder = new CredSyncParameter();
                    subFolder.NodeTypeId = NodeTypeIds.FolderCredentials;
                    subFolder.ExternalIdentifier = folder.fingerprint;
                    subFolder.Name = folder.name;
                    subFolder.Childs = new List<CredSyncParameter>();

                    // FlatSync builds the folder node but never adds it, and adds the folder's
                    // contents straight to the current list. Example for A/B/cred1: flat gives
                    // [cred1], nested gives [A{Childs=[B{Childs=[cred1]}]}].
                    if (props.FlatSync)
                        StructureSubFolders(props, EntryList, syncList, folder.fingerprint);
                    else
                    {
                        syncList.Add(subFolder);
                        StructureSubFolders(props, EntryList, subFolder.Childs, folder.fingerprint);
                    }
                }
            }

            // add entries
            List<Entry> entries = EntryList.FindAll(cp => (cp.itemclass == 0.ToString() && cp.parentfingerprint == parentFolderId));
            if (entries != null)
            {
                foreach (Entry entry in entries)
                {
                    // Looks up the details that the walk fetched for the same fingerprint.
                    EntryDetails details = EntryDetailsList.Find(cp => cp.fingerprint == entry.fingerprint);

                    CredSyncParameter cred = new CredSyncParameter();
                    cred.NodeTypeId = NodeTypeIds.Credential;
                    cred.ExternalIdentifier = entry.fingerprint;
                    cred.Name = entry.name;
                    cred.Description = details.comment;
                    cred.ImageId = ImageIds.Credential_Private;
                    // The server's single login value is split into a username and a domain.
                    cred.Username = DomainUserHelper.GetUsernameFromDomainUsername(details.login);
                    cred.Domain = DomainUserHelper.GetDomainFromDomainUsername(details.login);
                    cred.Password = vSecureIT2.SetClearTextPassword(details.pass);
                    // In external mode only the name, description and external id are kept for the
                    // credential.
                    if (props.SyncType == PasswordDepotSyncProperties.SyncTypes.External)
                    {
                        cred.Username = string.Empty;
                        cred.Domain = string.Empty;
                        cred.Password = null;
                    }
                    syncList.Add(cred);
                }
            }
        }

        // Function determins list of folders/entries recursivly.
        private async Task<bool> GetEntriesFromFolder(PasswordDepotSyncProperties props, string parentFingerprint)
        {
            // All selected database fingerprints are joined with ";" and sent as the db parameter
            // on every request of the walk.
            string databases = GetDbFingerprints(props.DatabaseFingerprints);

            // Get entry list
            RootEntry entryList = await GetEntryList(databases, parentFingerprint);
            // A failed list request fails this level, and a failed recursive call fails its
            // callers.
            if (entryList == null || entryList.entries == null)
                return false;

            // The walk is depth-first in server order, with one read request per entry. For a root
            // holding folder F and then entry E, it lists root, reads F, lists F's contents, then
            // reads E.
            foreach (Entry entry in entryList.entries)
            {
                entry.parentfingerprint = parentFingerprint;
                EntriesList.Add(entry);

                // Get Entrydetails
                EntryDetails details = await GetEntryDetails(databases, entry.fingerprint);
                // The details get the same parent as the list entry, so both lists describe the
                // same tree.
                details.parentfingerprint = parentFingerprint;
                EntryDetailsList.Add(details);

                // is folder -> recursive calls to get content
                if (entry.itemclass == (-1).ToString())
                {
                    // The recursion uses the fingerprint from the read reply, not the one from the
                    // list.
                    if (!await GetEntriesFromFolder(props, details.fingerprint))
                        return false;
                }
            }
            return true;
        }

        // Password Depot generic api-rest-call.
        private RestRequest CreateRestRequest(string appendurl, Method method)
        {
            // A trailing slash is added and kept on the settings object, so appendurl "list"
            // becomes ServerUrl + "/v1.0/list" whether or not the stored URL ended in "/".
            if (!m_Settings.ServerUrl.EndsWith("/"))
                m_Settings.ServerUrl += "/";

            RestRequest rr = new RestRequest(m_Settings.ServerUrl + "v1.0/" + appendurl, method);
            // Set Headers
            rr.AddHeader("accept", "application/json");
            // Before Login succeeds, both token headers are empty strings.
            rr.AddHeader("client_id", m_ClientId);
            rr.AddHeader("access_token", m_AccessToken);
            return rr;
        }

        private string GetDbFingerprints(List<string> fingerprints)
        {
            // Joins the fingerprints without a trailing separator. Example: [a, b, c] gives
            // "a;b;c", and an empty list gives an empty string.
            string items = string.Empty;
            foreach (string fingerprint in fingerprints)
            {
                if (!string.IsNullOrEmpty(items))
                    items += ";";
                items += fingerprint;
            }
            return items;
        }

        #region external functions

        // Login to Password Depot
        public async Task<bool> Login(Guid credId)
        {
            string password = string.Empty;
            string username = string.Empty;
            // Get password from credential helper
            CredentialsParameter param = StandardItemHelper.GetCredentials(credId);
            // If the credential cannot be read, an error is shown and no request is sent.
            if (param == null)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, Resources.Sync_SaveFailedTitle, Resources.SyncErrorReadingCreds);
                return false;
            }
            // Check if user wants to enter password
            if (param.CredentialsProperties.AlwaysPromptForPassword)
            {
                // A credential that needs a typed password cannot be used in silent mode or
                // without an owner window. It then returns false without a message.
                if (ConfigDataAccessor.RunInSilentMode || m_Owner == null)
                    return false;

                using (PasswordDialog pwdDialog = new PasswordDialog(false))
                {
                    pwdDialog.CustomTitle = string.Format(Resources.SyncEnterPwdForCred, param.BaseItem.Text);
                    // Cancelling the prompt returns false without a message.
                    if (pwdDialog.ShowDialog(m_Owner) != DialogResult.OK)
                        return false;

                    password = pwdDialog.Password;
                }
            }
            else
                password = vSecureIT2.GetClearTextPassword(param.CredentialsProperties.Password);

            username = param.CredentialsProperties.Username;

            // Login api-rest-call
            if (!m_Settings.ServerUrl.EndsWith("/"))
                m_Settings.ServerUrl += "/";

            // Create client and make call
            using (var client = new RestClient())
            {
                // The login request sends the username and password in the headers "user" and
                // "pass".
                RestRequest rr = new RestRequest(m_Settings.ServerUrl + "v1.0/login", Method.Post);
                // Set headers
                rr.AddHeader("accept", "application/json");
                rr.AddHeader("user", username);
                rr.AddHeader("pass", password);
                RestResponse restResponse = await client.ExecuteAsync(rr);

                // On HTTP 200 the reply is parsed and the two tokens are kept for later requests.
                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    // parse JSON response
                    LoginRoot root = JsonConvert.DeserializeObject<LoginRoot>(restResponse.Content, JsonSettings);

                    // save information from root
                    m_ClientId = root.client_id;
                    m_AccessToken = root.access_token;

                    return true;
                }
                else if (restResponse.StatusCode == (HttpStatusCode)460)
                {
                    // Add 2FA code
                    if (ConfigDataAccessor.RunInSilentMode || m_Owner == null)
                        return false;

                    // A 460 reply is treated as a request for a second factor. As with the
                    // password prompt, silent mode or a missing owner returns false above.
                    using (PasswordDialog pwdDialog = new PasswordDialog(false))
                    {
                        pwdDialog.CustomTitle = Properties.Resources.Enter2FaTitle;
                        pwdDialog.CustomPWLabel = Properties.Resources.Enter2Fa;
                        if (pwdDialog.ShowDialog(m_Owner) != DialogResult.OK)
                            return false;
                        // The code is added to the same request, whose user and pass headers are
                        // still set, so the resend below is a complete login.
                        rr.AddHeader("tfcode", pwdDialog.Password);
                    }
                    // Only one second-factor attempt is made, and any status other than 200 falls
                    // through to the error below.
                    restResponse = await client.ExecuteAsync(rr);
                    if (restResponse.StatusCode == HttpStatusCode.OK)
                    {
                        // parse JSON response
                        LoginRoot root = JsonConvert.DeserializeObject<LoginRoot>(restResponse.Content, JsonSettings);

                        // save information from root
                        m_ClientId = root.client_id;
                        m_AccessToken = root.access_token;

                        return true;
                    }
                }
            }


            // Reached on any non-200 login status or a failed second-factor attempt. Cancelled
            // prompts return before this and show no message.
            MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, Properties.Resources.LoginError_Title, Properties.Resources.LoginError_Details);
            return false;
        }

        // Logout from Password Depot
        public async Task<bool> Logout()
        {
            // Logout api-rest-call
            if (!m_Settings.ServerUrl.EndsWith("/"))
                m_Settings.ServerUrl += "/";

            // Logout sends only the client_id header. It returns true only for HTTP 200.
            using (var client = new RestClient())
            {
                RestRequest rr = new RestRequest(m_Settings.ServerUrl + "v1.0/logout", Method.Post);
                // Set headers
                rr.AddHeader("accept", "application/json");
                rr.AddHeader("client_id", m_ClientId);
                // Execute request
                RestResponse restResponse = await client.ExecuteAsync(rr);
                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
            }
            return false;
        }

        // Get databases (called for sync folder selection)
        public async Task<DatabaseEntries> GetDatabases()
        {
            using (var client = new RestClient())
            {
                // The list call without a db parameter returns the databases the login can see. A
                // non-200 reply gives null.
                RestRequest rr = CreateRestRequest("list", Method.Get);
                RestResponse restResponse = await client.ExecuteAsync(rr);

                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    // parse JSON response
                    return JsonConvert.DeserializeObject<DatabaseEntries>(restResponse.Content, JsonSettings);
                }
            }
            return null;
        }

        // Get object list of databases
        public async Task<RootEntry> GetEntryList(string databaseFingerprint, string parentFingerprint)
        {
            using (var client = new RestClient())
            {
                RestRequest rr = CreateRestRequest("list", Method.Get);
                // databaseFingerprint may hold several fingerprints joined with ";".
                rr.AddParameter("db", databaseFingerprint);
                // At the top level the folder parameter is left out, so the server lists the
                // database roots.
                if (!string.IsNullOrEmpty(parentFingerprint))
                    rr.AddParameter("folder", parentFingerprint);
                RestResponse restResponse = await client.ExecuteAsync(rr);

                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    // parse JSON response
                    return JsonConvert.DeserializeObject<RootEntry>(restResponse.Content, JsonSettings);
                }
            }
            return null;
        }

        // Get object list of entry
        public async Task<EntryDetails> GetEntryDetails(string databaseFingerprint, string entryFingerprint)
        {
            using (var client = new RestClient())
            {
                // The read call returns one entry's details, including its password. A non-200
                // reply gives null.
                RestRequest rr = CreateRestRequest("read", Method.Get);
                rr.AddParameter("db", databaseFingerprint);
                if (!string.IsNullOrEmpty(entryFingerprint))
                    rr.AddParameter("entry", entryFingerprint);
                RestResponse restResponse = await client.ExecuteAsync(rr);

                if (restResponse.StatusCode == HttpStatusCode.OK)
                {
                    // parse JSON response
                    return JsonConvert.DeserializeObject<EntryDetails>(restResponse.Content, JsonSettings);
                }
            }
            return null;
        }

        // Credential-Viewer call
        public async Task<CredReturn> GetCredentialsFromPasswordDepot(PasswordDepotSyncProperties props, string id)
        {
            // Result starts as "?" and becomes "!" only after the details have been copied. A
            // failed login returns "?" with no error message.
            CredReturn ret = new CredReturn { Result = "?", CredProps = new CredentialsProperties() };
            try
            {
                // Login
                if (!await Login(props.CredentialsId))
                    return ret;

                string databases = GetDbFingerprints(props.DatabaseFingerprints);

                // Get Entrydetails
                EntryDetails details = await GetEntryDetails(databases, id);

                // The session is closed before the details are used.
                await Logout();

                // If the read gave null, this line throws, and the catch returns Result "?" with
                // the exception message.
                ret.CredProps.Password = vSecureIT2.SetClearTextPassword(details.pass);
                ret.CredProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(details.login);
                ret.CredProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(details.login);
                ret.Result = "!";
            }
            catch (System.Exception ex)
            {
                ret.ErrorMessage = ex.Message;
            }
            return ret;
        }
        #endregion
    }
}
