/*
 * Pulls credentials from the vault server and merges them into a folder of the local item tree; it
 * also writes a rotating password into stored credentials. SyncTopicus drives a sync. First,
 * CreateTopicusSourceStructureList logs in through a fresh OAuth2Connector built by
 * AuthenticateKeyHub and looks up the account id, and ReadCredsFromKeyHub builds a tree of
 * CredSyncParameter folders and credentials. CredSyncHelper then applies that tree inside a data
 * transaction, and the sync settings are saved back on the target item. The settings read at
 * construction supply the host address for every URL and the client credentials. The Authenticated
 * flag and the connector left in OAuth2Connection let GetRotatingPwd skip a second browser login
 * after a sync.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using PlugInTopicus.Access;
using PlugInTopicus.DataObjects;
using PlugInTopicus.DataObjects.ResponseJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using prileno.vSIT2;

namespace PlugInTopicus.Helper
{
    public class TopicusSync
    {
        #region Members

        /// <summary>
        /// Read once in the constructor; it supplies the host address in every endpoint URL and the
        /// client id and secret for each login.
        /// </summary>
        TopicusSettings m_TopicusSettings;

        #endregion Members

        #region Properties

        /// <summary>
        /// Replaced with a new connector on each AuthenticateKeyHub call; each KeyHubClient built
        /// afterwards uses that connector's tokens.
        /// </summary>
        public OAuth2Connector OAuth2Connection { get; set; }
        /// <summary>
        /// Set at the start of each SyncTopicus call to the properties being synced.
        /// </summary>
        public TopicusSyncProperties SyncProperties { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// The owner window is the parent for every message raised here and is also passed to the
        /// sync helper.
        /// </summary>
        public TopicusSync(IWin32Window owner)
        {
            m_TopicusSettings = TopicusConfigDataAccessor.TopicusSettings;
            m_Owner = owner;
        }

        #endregion Constructor


        #region Methods
        /// <summary>
        /// Sync topicus folder
        /// </summary>
        /// <param name="startItemId"></param>
        /// <returns></returns>
        public bool SyncTopicus(Guid startItemId, TopicusSyncProperties props, bool showMessage = true)
        {
            try
            {
                // The wait cursor is restored in the finally block on every exit, including the
                // early return.
                Cursor.Current = Cursors.WaitCursor;

                SyncProperties = props;
                // Each sync starts with an empty list of record names whose password could not be
                // read, so names from an earlier sync are not reported again.
                m_SecretsWithoutPassword?.Clear();
                m_SecretsWithoutPassword = new List<string>();

                List<CredSyncParameter> syncList = new List<CredSyncParameter>();
                // Returns false before any transaction is opened when the login fails, the account
                // id is missing or reading throws; any message is added inside that call.
                if (!CreateTopicusSourceStructureList(props, ref syncList))
                {
                    return false;
                }

                SyncOptions options = new SyncOptions();
                options.DeleteOption = props.DeleteOption;
                options.ImportOnly = false;
                options.ResolveCredExternal = false;
                // The folder exclusions mirror the same props flags that decide which branches
                // ReadCredsFromKeyHub fetched.
                options.ExcludePersonalFolder = !props.SyncPrivateObjects;
                options.ExcludePublicFolders = !props.SyncPublicObjects;
                // This is the same value as the ExternalIdentifier given to the personal folder in
                // ReadCredsFromKeyHub, which ties this option to that folder.
                options.PersonalFolderExternalIdentifier = "PERSONAL-ROOT-FOLDER";

                // The target item is loaded before the transaction starts; it is used both for the
                // sync and for saving the properties.
                var targetItem = DataAccessor.BaseItemGet(startItemId);

                // Start transaction
                DataAccessor.StartTransaction();
                // Passed by reference, so the sync helper may fill it; it is not read afterwards
                // here.
                Dictionary<Guid, string> extIdTable = null;

                // Applies syncList under targetItem with the chosen options while the transaction
                // is open.
                CredSyncHelper.SyncSubObjects(this.m_Owner, targetItem, syncList, options, CredSyncColumns.GetSyncColumns(), ref extIdTable, "Topicus", showMessage);

                // Commits the synced items; an exception raised before this point reaches the
                // catch block, which ends the transaction with false instead.
                DataAccessor.EndTransaction(true);

                // The UTC sync time is written into the caller's props object, which is serialized
                // right after, so the caller also sees the new value.
                props.LastSync = DateTime.UtcNow;

                PropertiesItemData propsData = new PropertiesItemData();
                propsData.ItemId = startItemId;
                propsData.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Topicus;
                propsData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(TopicusSyncProperties), props);
                // In a shared environment, the saved properties also carry the current user's id.
                if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.Shared)
                {
                    // set user id
                    propsData.UserId = DataAccessor.UserId;
                }
                DataAccessor.PropertiesSet(targetItem, propsData);

                // The tree view is refreshed only when the application is not running in silent
                // mode.
                if (!ConfigDataAccessor.RunInSilentMode)
                {
                    // Update tree
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(targetItem);
                }
            }
            catch (Exception)
            {
                // Error occurred --> rollback changes
                DataAccessor.EndTransaction(false);
                // The exception is not reported here; callers only see false.
                return false;
            }
            finally
            {
                // Set cursor back to default
                Cursor.Current = Cursors.Default;
            }

            // Everything is fine
            return true;
        }
        /// <summary>
        /// This class only ever sets this to true, in CreateTopicusSourceStructureList right after
        /// a successful login; once it is set, GetRotatingPwd reuses OAuth2Connection without
        /// logging in again.
        /// </summary>
        public bool Authenticated = false;
        private IWin32Window m_Owner;
        /// <summary>
        /// Collects the names of records whose password could not be read during one sync;
        /// ReadCredsFromKeyHub joins them into a single warning at its end, and SyncTopicus creates
        /// the list anew for each run.
        /// </summary>
        private List<string> m_SecretsWithoutPassword;

        /// <summary>
        /// Always builds a new connector with a fresh random state and endpoint URLs taken from the
        /// settings. When alreadyAuthenticated is true, the browser login is skipped and true is
        /// returned, which leaves the new connector without any tokens.
        /// </summary>
        public bool AuthenticateKeyHub(bool alreadyAuthenticated = false)
        {
            OAuth2Connection = new OAuth2Connector();
            OAuth2Connection.ClientId = m_TopicusSettings.ClientId;
            OAuth2Connection.ClientSecret = m_TopicusSettings.ClientSecret;
            OAuth2Connection.AppCallbackUrl = @"http://localhost:3017";
            // A new random state for every login; Authenticate compares it with the state returned
            // in the redirect.
            OAuth2Connection.State = CreateState();

            // Placeholder {3} takes the state and {2} the callback URL, following the order of the
            // arguments that come after the format string.
            OAuth2Connection.AuthorizationEndpoint = string.Format("{0}/login/oauth2/authorize?response_type=code&client_id={1}&state={3}&redirect_uri={2}&scope=profile+access_vault+provisioning&authVault=access"
                , m_TopicusSettings.HostIp, m_TopicusSettings.ClientId, OAuth2Connection.AppCallbackUrl, OAuth2Connection.State);
            OAuth2Connection.TokenEndpoint = string.Format("{0}/login/oauth2/token"
                , m_TopicusSettings.HostIp);

            // Short-circuits, so Authenticate and its browser login run only when
            // alreadyAuthenticated is false.
            return alreadyAuthenticated || OAuth2Connection.Authenticate();
        }

        /// <summary>
        /// Draws 32 bytes from the cryptographic generator and renders them as upper-case hex with
        /// the dashes removed. For example, bytes 0A 1B become "0A-1B" from BitConverter and then
        /// "0A1B", so the result is always 64 characters long.
        /// </summary>
        private static string CreateState()
        {
            byte[] bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        /// <summary>
        /// Returns true only when the login succeeds and an account id is found, in which case
        /// syncList has been filled by ReadCredsFromKeyHub. A failed login returns false with no
        /// message, a missing account id adds an error message, and any exception is reported as an
        /// error message and also returns false.
        /// </summary>
        public bool CreateTopicusSourceStructureList(TopicusSyncProperties props, ref List<CredSyncParameter> syncList)
        {
            try
            {
                if (AuthenticateKeyHub(false))
                {
                    // Set before the account lookup, so a later GetRotatingPwd reuses this login
                    // even if the lookup below fails.
                    Authenticated = true;
                    // get account
                    string accountId = GetAccountId();
                    if (string.IsNullOrEmpty(accountId))
                    {
                        MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error,
                        Properties.Resources.NodeRole_Topicus, Properties.Resources.SyncErrorReadingAccountId);
                        return false;
                    }

                    // read credentials from KeyHub
                    ReadCredsFromKeyHub(props, accountId, ref syncList);

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error,
                    Properties.Resources.SyncErrorReadingFromTopicus, ex);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Takes the id of the first link on the account returned by the account/me endpoint; an
        /// empty string means that no links came back.
        /// </summary>
        private string GetAccountId()
        {
            KeyHubClient keyHubClient = new KeyHubClient(OAuth2Connection);
            Account myAccount = keyHubClient.GetMyAccount(string.Format("{0}/keyhub/rest/v1/account/me", m_TopicusSettings.HostIp));

            if (myAccount != null && myAccount.Links != null && myAccount.Links.Count > 0)
            {
                return myAccount.Links[0].Id.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the sync tree. When private objects are enabled, it adds a personal folder
        /// holding the account vault's records. When public objects are enabled, it adds one folder
        /// per group with that group's vault records. Each record's password is fetched with a
        /// separate request; a record without one is still added, and its name goes into a single
        /// warning at the end.
        /// </summary>
        private void ReadCredsFromKeyHub(TopicusSyncProperties props, string accountId, ref List<CredSyncParameter> syncList)
        {
            if (syncList == null) syncList = new List<CredSyncParameter>();

            // Created lazily by whichever branch runs first and then shared by both branches.
            KeyHubClient keyHubClient = null;

            Vault myVaults = null;
            if (props.SyncPrivateObjects)
            {
                CredSyncParameter privateFolder = new CredSyncParameter();
                privateFolder.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials;
                privateFolder.Name = "Personal";
                privateFolder.Personal = true;
                privateFolder.ExternalIdentifier = "PERSONAL-ROOT-FOLDER";


                if (keyHubClient == null) keyHubClient = new KeyHubClient(OAuth2Connection);

                //Get Vault
                myVaults = keyHubClient.GetMyVaults(string.Format("{0}/keyhub/rest/v1/account/{1}/vault", m_TopicusSettings.HostIp, accountId));

                if (myVaults != null && myVaults.Records != null)
                {
                    // The personal folder is added only when the vault reply has a Records list,
                    // even an empty one, so an unreadable vault leaves the folder out.
                    syncList.Add(privateFolder);

                    foreach (Record item in myVaults.Records)
                    {
                        CredSyncParameter cred = new CredSyncParameter();
                        cred.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Credential;
                        // The first link's id serves as the record's external identifier and also
                        // selects the record in the password request below.
                        cred.ExternalIdentifier = item.Links[0].Id.ToString();
                        cred.Name = item.Name;
                        cred.Personal = true;
                        // The record's user name is split by the helper into separate user and
                        // domain parts.
                        cred.Username = DomainUserHelper.GetUsernameFromDomainUsername(item.Username);
                        cred.Domain = DomainUserHelper.GetDomainFromDomainUsername(item.Username);

                        VaultRecord secret = keyHubClient.GetMyVaultPassword(string.Format("{0}/keyhub/rest/v1/account/{1}/vault/record/{2}?additional=secret", m_TopicusSettings.HostIp, accountId, item.Links[0].Id));
                        // A password is stored only when every level of the secret reply is
                        // present; otherwise the credential keeps no password and its name is
                        // queued for the warning.
                        if (secret != null && secret.AdditionalObjects != null && secret.AdditionalObjects.Secret != null && secret.AdditionalObjects.Secret.Password != null)
                        {
                            cred.Password = vSecureIT2.SetClearTextPassword(secret.AdditionalObjects.Secret.Password);
                        }
                        else
                        {
                            m_SecretsWithoutPassword.Add(item.Name);
                        }


                        // The child list is created on the first record, so a folder with no
                        // records keeps Childs null.
                        if (privateFolder.Childs == null)
                        {
                            privateFolder.Childs = new List<CredSyncParameter>();
                        }
                        privateFolder.Childs.Add(cred);
                    }
                }
            }

            if (props.SyncPublicObjects)
            {
                if (keyHubClient == null) keyHubClient = new KeyHubClient(OAuth2Connection);
                // The group listing is filtered by containsAccount and requests additional vault
                // data; both 200 and 206 replies are used.
                Groups myGroups = keyHubClient.GetMyGroups(string.Format("{0}/keyhub/rest/v1/group?containsAccount={1}&additional=vault", m_TopicusSettings.HostIp, accountId));
                if (myGroups != null)
                {
                    foreach (var group in myGroups.Items)
                    {
                        // Groups with Admin set are skipped, with no folder and no records.
                        if (!group.Admin)
                        {
                            var grp = new CredSyncParameter();
                            grp.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials;
                            grp.ExternalIdentifier = group.Links[0].Id.ToString();
                            grp.Name = group.Name;
                            grp.Personal = false;
                            // The group folder is added before its vault is read, so a group whose
                            // vault cannot be read still appears as an empty folder.
                            syncList.Add(grp);

                            //Get Vault
                            myVaults = keyHubClient.GetMyVaults(string.Format("{0}/keyhub/rest/v1/group/{1}/vault", m_TopicusSettings.HostIp, group.Links[0].Id));
                            if (myVaults != null && myVaults.Records != null)
                            {
                                foreach (Record item in myVaults.Records)
                                {
                                    // Null records, or records whose link list is null, are
                                    // skipped.
                                    if (item != null && item.Links != null)
                                    {
                                        var cred = new CredSyncParameter();
                                        cred.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Credential;
                                        cred.ExternalIdentifier = item.Links[0].Id.ToString();
                                        cred.Name = item.Name;
                                        cred.Personal = false;
                                        cred.Username = DomainUserHelper.GetUsernameFromDomainUsername(item.Username);
                                        cred.Domain = DomainUserHelper.GetDomainFromDomainUsername(item.Username);

                                        // The password is read through the group's vault path,
                                        // keyed by the group id and the record id.
                                        VaultRecord secret = keyHubClient.GetMyVaultPassword(string.Format("{0}/keyhub/rest/v1/group/{1}/vault/record/{2}?additional=secret", m_TopicusSettings.HostIp, group.Links[0].Id, item.Links[0].Id));
                                        if (secret != null && secret.AdditionalObjects != null && secret.AdditionalObjects.Secret != null && secret.AdditionalObjects.Secret.Password != null)
                                        {
                                            cred.Password = vSecureIT2.SetClearTextPassword(secret.AdditionalObjects.Secret.Password);
                                        }
                                        else
                                        {
                                            m_SecretsWithoutPassword.Add(item.Name);
                                        }

                                        if (grp.Childs == null)
                                        {
                                            grp.Childs = new List<CredSyncParameter>();
                                        }
                                        grp.Childs.Add(cred);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Names are joined with commas into one text; for example, "A" and "B" give "A, B".
            // The count and that text fill the SecretCouldNotBeRead resource for a single warning.
            if (m_SecretsWithoutPassword != null && m_SecretsWithoutPassword.Count > 0)
            {
                string pwdNames = string.Empty;
                foreach (var item in m_SecretsWithoutPassword)
                {
                    if (!string.IsNullOrEmpty(pwdNames)) pwdNames += ", ";
                    pwdNames += item;
                }
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Warning,
                        "No secret password found",
                        string.Format(Properties.Resources.SecretCouldNotBeRead, m_SecretsWithoutPassword.Count, pwdNames), false);
            }
        }

        /// <summary>
        /// Read vault record for specified id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        private CredentialsProperties ReadCredFromKeyHub(string id, string accountId)
        {
            // Each record overwrites the same credProps. The user name and domain therefore come
            // from the last record, and the password from the last record that had one. With no
            // records, the result stays a new, empty object.
            CredentialsProperties credProps = new CredentialsProperties();

            KeyHubClient keyHubClient = new KeyHubClient(OAuth2Connection);
            // Requests a single vault by id under the account.
            Vault myVaults = keyHubClient.GetMyVaults(string.Format("{0}/keyhub/rest/v1/account/{1}/vault/{2}", m_TopicusSettings.HostIp, accountId, id));
            if (myVaults != null && myVaults.Records != null)
            {
                foreach (Record item in myVaults.Records)
                {
                    credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(item.Username);
                    credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(item.Username);

                    VaultRecord secret = keyHubClient.GetMyVaultPassword(string.Format("{0}/keyhub/rest/v1/account/{1}/vault/record/{2}?additional=secret", m_TopicusSettings.HostIp, accountId, item.Links[0].Id));
                    if (secret != null && secret.AdditionalObjects != null && secret.AdditionalObjects.Secret != null && secret.AdditionalObjects.Secret.Password != null)
                    {
                        credProps.Password = vSecureIT2.SetClearTextPassword(secret.AdditionalObjects.Secret.Password);
                    }
                    else
                    {
                        // Each record without a password raises its own warning with a count of 1.
                        MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Warning,
                        "No secret password found",
                        string.Format(Properties.Resources.SecretCouldNotBeRead, 1, item.Name), true);
                    }
                }
            }

            return credProps;
        }

        /// <summary>
        /// AuthenticateKeyHub & Read KeyHub Rotating Password.
        /// </summary>
        /// <returns>rotatingPwd</returns>
        public string GetRotatingPwd()
        {
            // Returns the rotating password, or null when the client returns null. It returns an
            // empty string when no login is possible or an exception occurs. When Authenticated is
            // set, the existing connector is reused and the browser login is skipped.
            try
            {
                if (Authenticated || AuthenticateKeyHub(false))
                {
                    KeyHubClient keyHubClient = new KeyHubClient(OAuth2Connection);
                    TokenPassword rotatingPwd = keyHubClient.GetMyRotatingPwd(string.Format("{0}/keyhub/rest/v1/account/provisioning/tokenpwd", m_TopicusSettings.HostIp));
                    if (rotatingPwd == null)
                    {
                        return null;
                    }
                    return rotatingPwd.Password;
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error,
                    Properties.Resources.SyncErrorReadingFromTopicus, ex);
                return string.Empty;
            }

            return string.Empty;
        }


        /// <summary>
        ///  Save the Rotating Password in the cloud.
        /// </summary>
        /// <param name="rotatingPwd"></param>
        public void SaveRotatingPwdinCreds(string rotatingPwd)
        {
            try
            {
                // Finds every stored credential properties entry of the vault type and uses those
                // with UseRotatingPwd set.
                List<PropertiesItemData> topicusCredPropsList = DataAccessor.PropertiesGetAllByType(NodeRolePropertyIds.TopicusCredentialProperties);
                if (topicusCredPropsList != null)
                {
                    foreach (var topicusCredProp in topicusCredPropsList)
                    {
                        if (((TopicusCredentialProperties)SerializerFunctions.GetObjectFromXmlString(typeof(TopicusCredentialProperties), topicusCredProp.XmlData)).UseRotatingPwd)
                        {
                            var topicusItem = DataAccessor.BaseItemGet(topicusCredProp.ItemId);
                            var topicusProps = topicusItem.PropertiesData;
                            foreach (var prop in topicusProps)
                            {
                                if (prop.PropertiesId == NodeRolePropertyIds.CredentialProperties)
                                {
                                    var cred = (CredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), prop.XmlData);
                                    if (cred != null)
                                    {
                                        // An empty or null password clears the stored password and
                                        // sets AlwaysPromptForPassword; any other value replaces
                                        // the password and clears that flag.
                                        if (string.IsNullOrEmpty(rotatingPwd))
                                        {
                                            cred.AlwaysPromptForPassword = true;
                                            cred.Password = null;
                                        }
                                        else
                                        {
                                            cred.AlwaysPromptForPassword = false;
                                            cred.Password = vSecureIT2.SetClearTextPassword(rotatingPwd);
                                        }
                                        prop.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties), cred);
                                        // Reloads the item by the property's ItemId to save it;
                                        // the break stops after the first credential entry written
                                        // on each item.
                                        DataAccessor.PropertiesSet(DataAccessor.BaseItemGet(prop.ItemId), prop);
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown as a message; the method returns normally.
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error,
                    Properties.Resources.Error_SaveRotatingPwd, ex);
            }

        }

        /// <summary>
        /// Connect to topicus and get the sensitive credentials.
        /// </summary>
        /// <param name="credProps"></param>
        /// <param name="ident"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public string GetCredentialsFromTopicus(ref CredentialsProperties credProps, string ident, ref string errorMessage)
        {
            // Returns "!" when the login succeeded and credProps was replaced by the record read,
            // and "?" otherwise. Every call starts a new browser login. On an exception, its
            // message goes into errorMessage and credProps keeps its previous value.
            string result = "?";
            try
            {
                if (AuthenticateKeyHub(false))
                {
                    // get account
                    string accountId = GetAccountId();
                    // read credentials from KeyHub
                    credProps = ReadCredFromKeyHub(ident, accountId);
                    result = "!";
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return result;
        }
        #endregion Methods
    }
}
