/*
 * Connects a desktop admin tool to a password vault's REST API. It logs on with a stored or
 * prompted credential and keeps the session token in CyberArkCacheAccessor.Token, where every
 * later request reads it. SyncCyberArkCreds drives a credential-folder sync: it logs on, pages
 * through the vault's accounts into CredSyncParameter items, hands them to CredSyncHelper inside a
 * transaction, then saves the folder properties with a new LastSync. GetConnectionProperties runs
 * at connect time: for RDP it rewrites destination, port and special parameters or launches a
 * published application, and for SSH it fills a destination template and attaches a cached or
 * fresh key file. Most read methods answer a 401 by asking the user to log on again and then
 * calling themselves once more.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Properties;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using prileno.vSIT2;


namespace PlugInCyberArk.Helper
{
    /// <summary>
    /// Holds per-instance logon settings and the prompted password. The session token is not a
    /// field here: it sits in CyberArkCacheAccessor.Token, so every instance shares it, and a logon
    /// by one instance replaces the token the others use.
    /// </summary>
    public class CyberArkSync
    {
        /// <summary>
        /// Parent window for dialogs and messages. When it is null, password prompts are refused
        /// rather than shown.
        /// </summary>
        private IWin32Window m_Owner;
        /// <summary>
        /// The initializer reads the environment settings, and Init reads them again. The values in
        /// force are therefore those present when the object is constructed.
        /// </summary>
        private CyberArkEnvSettings EnvSettings = CyberArkConfigDataAccessor.CyberArkEnvSettings;
        /// <summary>
        /// Set in Init to EnvSettings.Url plus "/PasswordVault/API". The connector, account, key
        /// and RDP requests append their own paths to it. A Url that ends in a slash gives a
        /// doubled slash, because the parts are joined by plain concatenation.
        /// </summary>
        private string BaseUrl = String.Empty;
        /// <summary>
        /// Credential item used for logon. LogonStandard reads this field rather than its own
        /// credId argument.
        /// </summary>
        private Guid AccessCredId = Guid.Empty;
        /// <summary>
        /// Set up in Init to ignore nulls and unknown members, so replies that carry extra fields
        /// still deserialize into the smaller data objects.
        /// </summary>
        private JsonSerializerSettings JsonSettings;
        /// <summary>
        /// Password typed at a prompt. It lives as long as the instance, so once it is filled, a
        /// later LogonStandard does not prompt a second time. It stays empty until a prompt is
        /// answered with OK.
        /// </summary>
        private string CredPwd = String.Empty;


        /// <summary>
        /// Uses the access credential from the global CyberArkAccessSettings.
        /// </summary>
        public CyberArkSync(IWin32Window owner)
        {
            Init(owner, CyberArkConfigDataAccessor.CyberArkAccessSettings.CredentialsId);
        }

        /// <summary>
        /// Uses the given credential item for logon instead of the global access credential.
        /// </summary>
        public CyberArkSync(IWin32Window owner, Guid accessCredId)
        {
            Init(owner, accessCredId);
        }

        private void Init(IWin32Window owner, Guid accessCredId)
        {
            // Each Init adds one more delegate to the process-wide ServicePointManager callback.
            // This delegate accepts a server certificate only when no SSL policy errors were
            // reported.
            ServicePointManager.ServerCertificateValidationCallback += (
                    Object sender,
                    X509Certificate certificate,
                    X509Chain chain,
                    SslPolicyErrors sslPolicyErrors
                    ) => { return sslPolicyErrors == SslPolicyErrors.None; };

            this.EnvSettings = CyberArkConfigDataAccessor.CyberArkEnvSettings;
            // Logon and the folder read build their URLs separately, from EnvSettings.Url and
            // props.HostIp. Only the request methods that follow use this base.
            this.BaseUrl = this.EnvSettings.Url + "/PasswordVault/API";
            AccessCredId = accessCredId;
            m_Owner = owner;

            JsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
        }

        public bool SyncCyberArkConnections(IWin32Window owner, Guid startItemId, CyberArkConnFolderProperties props)
        {

            return true;
        }

        /// <summary>
        /// Syncs the credential folder startItemId against the vault's accounts. It returns false
        /// when the folder credential is missing, when a needed prompt cannot be shown or is
        /// cancelled, when the account list cannot be built, or when any later step throws. props
        /// is changed in place, getting CredPwd and LastSync, and is then saved back onto the
        /// folder.
        /// </summary>
        public bool SyncCyberArkCreds(Guid startItemId, CyberArkCredSyncProperties props)
        {

            // This credential decides only whether to prompt and supplies the dialog title. The
            // logon itself uses AccessCredId.
            var xCred = StandardItemHelper.GetCredentials(props.CredentialsId);
            if (xCred == null)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                return false;
            }

            if (xCred.CredentialsProperties.AlwaysPromptForPassword)
            {
                // In silent mode, or with no owner window, no dialog can be shown, so the sync
                // stops before any network call.
                if (ConfigDataAccessor.RunInSilentMode || this.m_Owner == null)
                    return false;

                using (PasswordDialog passwDialog = new PasswordDialog(false))
                {
                    passwDialog.CustomTitle = String.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, xCred.BaseItem.Text);

                    // On OK, the password goes into both props.CredPwd and this.CredPwd.
                    // LogonStandard then finds CredPwd filled and does not ask again.
                    if (passwDialog.ShowDialog(this.m_Owner) != DialogResult.OK)
                        return false;
                    else
                        props.CredPwd = this.CredPwd = passwDialog.Password;
                }
            }

            try
            {
                // The finally block puts the default cursor back on every exit path, including the
                // early return false below.
                Cursor.Current = Cursors.WaitCursor;

                List<CloudAdminCommon.Helper.CredSyncParameter> sourceList = new List<CloudAdminCommon.Helper.CredSyncParameter>();

                // Logs on, reads every account page, and logs off. A false result means no token
                // was obtained, or that a read error was already reported.
                if (!this.CreateCyberArkSourceStructureList(props, ref sourceList))
                    return false;

                var syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                // ResolveCredExternal is true for every sync type except Manually.
                syncOptions.ResolveCredExternal = props.SyncType != CyberArkSyncTypes.Manually;

                var item = DataAccessor.BaseItemGet(startItemId);

                // The transaction spans only the SyncSubObjects call. If anything in the try block
                // throws, the catch ends it with false.
                DataAccessor.StartTransaction();
                Dictionary<Guid, string> extIdTable = null;
                CredSyncHelper.SyncSubObjects(this.m_Owner, item, sourceList, syncOptions, CredSyncColumns.GetSyncColumns(), ref extIdTable, "CyberArk", true);
                DataAccessor.EndTransaction(true);

                // Stamped in UTC, only after the transaction has been committed.
                props.LastSync = DateTime.UtcNow;
                PropertiesItemData xPropData = new PropertiesItemData();
                xPropData.ItemId = startItemId;
                xPropData.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_CyberArk;
                // The whole props object, including the new LastSync, is stored as XML under the
                // folder's Sync_CredFolder_CyberArk property.
                xPropData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CyberArkCredSyncProperties), props);
                DataAccessor.PropertiesSet(item, xPropData);

                // The tree refreshes only when a desktop is present, so silent runs skip the UI
                // call.
                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(item);
            }
            catch (Exception)
            {
                // Ends the open transaction with false, and the method reports failure without a
                // message of its own.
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
        /// Logs on to CyberArk and stores the session token in the cache
        /// </summary>
        public void LogonCyberArk()
        {
            // Both identity-based logon types go through the challenge form, and every other type
            // goes through LogonStandard. The cached token is overwritten even by an empty failure
            // result, so callers check it for emptiness.
            if (this.EnvSettings.LogonMethod == CyberArkAuthTypes.IdentityProvider || this.EnvSettings.LogonMethod == CyberArkAuthTypes.CyberArkIdentity)
            {
                CyberArkCacheAccessor.Token = this.LogonIdentityProvider(this.m_Owner, AccessCredId);
            }
            else
            {
                CyberArkCacheAccessor.Token = this.LogonStandard(this.m_Owner, AccessCredId);
            }
        }

        /// <summary>
        ///  Log off the CyberArk session
        /// </summary>
        /// <param name="token">Session token returned from Logon</param>
        /// <returns>True on successful log off session</returns>
        private bool LogoffCyberArk(CyberArkCredSyncProperties props, string token)
        {
            // Builds the URL from props.HostIp, not from EnvSettings.Url, and returns true only on
            // HTTP 200. Its single caller ignores the result, so a failed logoff does not fail the
            // sync.
            var client = new RestSharp.RestClient();
            var request = new RestSharp.RestRequest(props.HostIp + "/PasswordVault/api/Auth/Logoff", RestSharp.Method.Post);
            request.AlwaysMultipartFormData = true;
            var logoffResponse = client.Execute(request);
            return logoffResponse.StatusCode == System.Net.HttpStatusCode.OK;
        }

        /// <summary>
        /// Returns the identity-provider token, or an empty string when there is no credential,
        /// when a prompt would be needed in silent mode, or when the form does not end with OK.
        /// </summary>
        private string LogonIdentityProvider(IWin32Window owner, Guid credId) 
        {
            string token = String.Empty;

            var cred = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(credId);
            if (cred == null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, Resources.LoginFailedTitle, Resources.LoginFailedNoCreds);
                return String.Empty;
            }

            // A credential that requires a prompt cannot be answered in silent mode, so no logon
            // is attempted.
            if (cred.CredentialsProperties.AlwaysPromptForPassword && ConfigDataAccessor.RunInSilentMode)
                return String.Empty;


            // The challenge form performs the identity provider logon itself and hands back the
            // token only when it closes with OK; a form whose start failed is not shown.
            var challengeForm = new global::PlugInCyberArk.Dialogs.ChallengeForm(this.EnvSettings, cred);
            if (challengeForm.DialogResult != DialogResult.Cancel && challengeForm.ShowDialog() == DialogResult.OK)
            {
                token = challengeForm.Token;
            }

            return token;
        }

        /// <summary>
        /// Posts the credential to the logon endpoint for the configured method. It returns the
        /// session token, or an empty string on a missing credential, a refused prompt or a non-200
        /// reply.
        /// </summary>
        private string LogonStandard(IWin32Window owner, Guid credId)
        {
            string token = String.Empty;
            string authType = String.Empty;

            // Maps the logon method to its endpoint path. Methods not listed leave authType empty;
            // the identity types are routed to LogonIdentityProvider by LogonCyberArk and do not
            // come here.
            switch (this.EnvSettings.LogonMethod)
            {
                case CyberArkAuthTypes.CyberArk:
                    authType = "/PasswordVault/API/Auth/CyberArk/Logon";
                    break;
                case CyberArkAuthTypes.Windows:
                    authType = "/PasswordVault/API/auth/Windows/Logon";
                    break;
                case CyberArkAuthTypes.Radius:
                    authType = "/PasswordVault/API/Auth/radius/Logon";
                    break;
                case CyberArkAuthTypes.LDAP:
                    authType = "/PasswordVault/API/Auth/LDAP/Logon";
                    break;
                case CyberArkAuthTypes.SAML:
                    // The SAML path carries its own query string, so it is appended to the URL as
                    // a whole.
                    authType = "/PasswordVault/API/auth/SAML/Logon?concurrentSession=true&apiUse=true&SAMLResponse=";
                    break;
            }

            var serializer = new JavaScriptSerializer();
            var client = new RestClient();

            // Built from EnvSettings.Url rather than BaseUrl, because each path above already
            // begins with /PasswordVault/API.
            var request = new RestRequest(this.EnvSettings.Url + authType, RestSharp.Method.Post);

            // Logon to configured RestAPI
            var cred = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(this.AccessCredId);
            // A missing credential is reported to the user, and the empty token makes the caller
            // stop.
            if (cred == null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                return String.Empty;
            }

            // Prompts only when the credential asks for it and no earlier prompt in this instance
            // has filled CredPwd, for example one from SyncCyberArkCreds.
            if (cred.CredentialsProperties.AlwaysPromptForPassword && string.IsNullOrEmpty(this.CredPwd))
            {
                if (ConfigDataAccessor.RunInSilentMode || owner == null)
                    return String.Empty;

                using (PasswordDialog passwDialog = new PasswordDialog(false))
                {
                    passwDialog.CustomTitle = String.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, cred.BaseItem.Text);

                    if (passwDialog.ShowDialog(owner) != DialogResult.OK)
                        return String.Empty;
                    else
                        this.CredPwd = passwDialog.Password;
                }
            }

            // With a POST request, these plain parameters are sent by RestSharp as form fields in
            // the request body.
            request.AddParameter("username", cred.CredentialsProperties.Username);
            // A prompted password comes from CredPwd, set just above or by the folder sync; otherwise the stored
            // password is decrypted for the request.
            request.AddParameter("password", (cred.CredentialsProperties.AlwaysPromptForPassword ? this.CredPwd : vSecureIT2.GetClearTextPassword(cred.CredentialsProperties.Password)));
            // concurrentSession is true for CyberArk, LDAP and Radius, and false for Windows. SAML
            // already sets it in its URL query.
            if (this.EnvSettings.LogonMethod == CyberArkAuthTypes.CyberArk || this.EnvSettings.LogonMethod == CyberArkAuthTypes.LDAP || this.EnvSettings.LogonMethod == CyberArkAuthTypes.Radius)
            {
                request.AddParameter("concurrentSession", "true");
            }
            else if (this.EnvSettings.LogonMethod == CyberArkAuthTypes.Windows)
            {
                request.AddParameter("concurrentSession", "false");
            }
            var logonResponse = client.Execute(request);
            if (logonResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // The session token is the value of the sessdata cookie; without that cookie it is
                // the token the response body holds as a JSON string.
                token = logonResponse.Cookies?["sessdata"]?.Value ?? logonResponse.Content?.Trim('"') ?? String.Empty;
            }
            else
            {
                // A non-200 reply shows its status description as a warning and leaves the token
                // empty.
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Warning, CloudAdminResources.Resources.Sync_SaveFailedTitle, logonResponse.StatusDescription);
            }
            return token;
        }


        /// <summary>
        /// Create structured list of CredSyncParameter from the CyberArk Base url
        /// </summary>
        /// <param name="props">Properties, defined on Cloudadmin node</param>
        /// <param name="syncList">Returned list of CredSyncParameter</param>
        /// <returns>true on success</returns>
        public bool CreateCyberArkSourceStructureList(CyberArkCredSyncProperties props, ref List<CloudAdminCommon.Helper.CredSyncParameter> syncList)
        {
            // Success needs a non-empty token after LogonCyberArk. A refused account page makes
            // ReadFolderFromCyberArk throw; the catch reports that as an error message and returns
            // false, and the caller leaves the local credentials untouched.
            try
            {
                LogonCyberArk();
                if (!string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                {
                    this.ReadFolderFromCyberArk(props, CyberArkCacheAccessor.Token, ref syncList);
                    // Logs off straight after reading, so the session lasts only for the folder
                    // read.
                    this.LogoffCyberArk(props, CyberArkCacheAccessor.Token);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Error, Resources.SyncErrorReadingFromCyberArk, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the user agrees and the new logon yields a non-empty token. In
        /// silent mode it returns false without asking, so the retrying callers give up.
        /// </summary>
        public bool AskForLogonAgain()
        {
            if (ConfigDataAccessor.RunInSilentMode)
                return false;

            // Asks in a DevExpress message box parented to m_Owner. Any answer other than Yes
            // counts as no.
            if (XtraMessageBox.Show(this.m_Owner, "Token expired - do you want to authenticate again?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.LogonCyberArk();
                if (!string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// lists all availible PSM-Connectors configured on tenant
        /// </summary>
        /// <returns></returns>
        //GET /PasswordVault/API/PSM/Connectors
        public List<PSMConnector> GetPSMConnectors()
        {
            // Returns the connector list on 200. It returns null on any other status, and also on
            // a 401 the user declines to fix.
            string url = this.BaseUrl + "/PSM/Connectors";

            RestClient client = new RestClient();
            RestRequest request = new RestRequest(url, RestSharp.Method.Get);
            // Requests under BaseUrl send the token with the Bearer scheme. The folder read in
            // ReadFolderFromCyberArk sends the raw token instead.
            request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);

            RestResponse response = client.Execute(request);
            if ((response.StatusCode == System.Net.HttpStatusCode.OK))
            {
                return JsonConvert.DeserializeObject<ConnectionComponentsRoot>(response.Content).PSMConnectors;
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // The retry is a recursive call. Each further 401 asks again, so the chain ends
                // when the user declines or a logon fails.
                if (this.AskForLogonAgain())
                {
                    return this.GetPSMConnectors();
                }
            }

            return null;
        }

        /// <summary>
        /// Read extended account properties
        /// </summary>
        /// <param name="accountId">account id</param>
        /// <returns>ExtendedAccountProps object or null on error</returns>
        public ExtendedAccountProps GetExtendedAccountProperties(string accountId)
        {
            // Returns the hand-parsed properties on 200. It returns null on other statuses or a
            // declined re-logon.
            string url = this.BaseUrl + $"/ExtendedAccounts/{accountId}";

            RestClient client = new RestClient();
            RestRequest request = new RestRequest(url, RestSharp.Method.Get);
            request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);

            RestResponse response = client.Execute(request);
            if ((response.StatusCode == System.Net.HttpStatusCode.OK))
            {
                // The raw reply body goes to the hand parser, not to JsonConvert.
                return this.GetCustomComponentsFromAccount(response.Content);
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                if (this.AskForLogonAgain())
                {
                    return this.GetExtendedAccountProperties(accountId);
                }
            }

            return null;
        }
        // use custom method to parse because c# serializer doesnt allow values like "PSM-SSH"
        private ExtendedAccountProps GetCustomComponentsFromAccount(string jsonString)
        {
            // Trace for a body containing "DefaultConnectionComponent":"PSM-SSH" and then
            // "ConnectionComponents" with {"PSM-SSH":"SSH"}. Cutting after the key name and three
            // more characters leaves PSM-SSH", so the default is the text up to the next quote,
            // PSM-SSH. The text between the next braces, with backslashes removed, splits on
            // commas and colons into ID PSM-SSH and DisplayName SSH.
            ExtendedAccountProps props = new ExtendedAccountProps();
            props.ConnectionComponents = new List<PSMConnector>();
            try
            {
                // If the key is absent, IndexOf returns -1 and Substring throws. The catch below
                // then returns props with a null default and an empty list.
                var remainingJson = jsonString.Substring(jsonString.IndexOf("DefaultConnectionComponent"));
                remainingJson = remainingJson.Substring("DefaultConnectionComponent".Length);
                // Assumes exactly three characters, a quote, a colon and a quote, sit between the
                // key name and its value. Whitespace there would shift the cut.
                remainingJson = remainingJson.Substring(3);
                props.DefaultConnectionComponent = remainingJson.Substring(0, remainingJson.IndexOf("\""));

                remainingJson = remainingJson.Substring(remainingJson.IndexOf("ConnectionComponents"));
                remainingJson = remainingJson.Substring(remainingJson.IndexOf("{") + 1);
                string cleanedString = remainingJson.Substring(0, remainingJson.IndexOf("}")).Replace(@"\", string.Empty);

                // Component entries are split on commas and then on colons. A name or display
                // value that contains either character ends up in the wrong fields.
                string[] cmps = cleanedString.Split(',');
                foreach (var itm in cmps)
                {
                    string[] defStrings = itm.Split(':');
                    PSMConnector connector = new PSMConnector();
                    if (defStrings.Length > 0)
                        connector.ID = defStrings[0].Replace("\"", string.Empty);
                    if (defStrings.Length > 1)
                        connector.DisplayName = defStrings[1].Replace("\"", string.Empty);
                    // Entries whose ID comes out empty are dropped. For example, an empty
                    // component object splits into one blank entry, which is dropped.
                    if (!string.IsNullOrEmpty(connector.ID))
                        props.ConnectionComponents.Add(connector);
                }
            }
            catch (Exception ex)
            {
                // add error message to log
                if (ConfigDataAccessor.ActiveLogging)
                {
                    // With ActiveLogging on, the message holds the exception text and the whole
                    // reply body. Otherwise it passes the exception object with the flag false.
                    MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Warning, "Error on parsing JSON string for extended account properties", ex.Message + Environment.NewLine + jsonString);
                }
                else
                {
                    MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Warning, "Error on parsing JSON string for extended account properties", ex, false);
                }

            }
            // Returned even after a parse error, holding whatever was filled before the failure.
            return props;
        }

        /// <summary>
        /// Read all accounts at PSW vault
        /// </summary>
        /// <returns>list of accounts</returns>
        public List<AccountValue> GetAccounts(string filter = "")
        {
            // Stays null until a page with a value list arrives. A first-page error or declined
            // re-logon therefore returns null, while an empty but valid listing returns an empty
            // list.
            List<AccountValue> accountList = null;
            string url = this.BaseUrl + "/Accounts";

            bool morePages = true;
            int readItems = 0;

            RestClient client = new RestClient();
            do
            {
                // Pages of 50, with the filter URL-escaped. For example, a count of 120 gives
                // requests at offsets 0, 50 and 100. After the third page readItems reaches 120,
                // which is not below the count, so the loop stops.
                RestRequest request = new RestRequest(url + $"?offset={readItems}&limit={50}" + (string.IsNullOrEmpty(filter) ? string.Empty : "&filter=" + Uri.EscapeDataString(filter)), RestSharp.Method.Get);
                request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    // Logs a masked placeholder in place of the token value.
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Authorization Token", "***", false);
                }

                RestResponse response = client.Execute(request);

                if ((response.StatusCode == System.Net.HttpStatusCode.OK))
                {
                    var accounts = JsonConvert.DeserializeObject<AccountsRoot>(response.Content, JsonSettings);

                    // When a page has no value list, readItems does not grow and morePages stays true,
                    // so the same offset is requested again.
                    if (accounts.value != null)
                    {
                        readItems = readItems + accounts.value.Count;
                        if (readItems >= accounts.count)    // avoid endless loop caused by wrong registered items count
                            morePages = false;

                        if (accountList == null)
                        {
                            accountList = new List<AccountValue>();
                        }

                        foreach (var account in accounts.value)
                        {
                            accountList.Add(account);
                        }
                    }

                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get Accounts", $"Retrieved {accounts.count} accounts.", false);
                    }
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // On a 401 the loop is ended first. If the re-logon works, the listing starts
                    // again from offset 0 by recursion, and the pages gathered so far in this call
                    // are dropped in favour of the new result.
                    morePages = false;
                    if (this.AskForLogonAgain())
                    {
                        return GetAccounts(filter);
                    }
                }
                else
                {
                    // Any other status ends paging. Pages already read are still returned.
                    morePages = false;
                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get Accounts", response.StatusDescription, false);
                    }
                }
            }
            while (morePages);
            return accountList;
        }

        //get PSMP address
        public string GetPSMPAddress(CyberArkConnectionProperties connProps, CyberArkConnFolderProperties folderProps, string destination)
        {
            // Returns the fulladdress from a PSMConnect call for the given destination, or an
            // empty string on any non-200 reply. There is no re-logon on 401.
            string url = string.Format(this.BaseUrl + "/Accounts/{0}/PSMConnect", connProps.AccountId);

            string address = string.Empty;

            RestClient client = new RestClient();
            RestRequest request = new RestRequest(url, RestSharp.Method.Post);
            request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);
            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get SSH config", "PSMConnect", false);
            }

            // The body names the connection component and passes the destination as
            // PSMRemoteMachine with ShouldSave false, plus an empty readon field. The values are
            // concatenated into the JSON text as they are.
            var body = "{" +
                        "\"ConnectionComponent\":\"" + connProps.ConnectionComponent + "\", " +
                        "\"ConnectionParams\":{" +
                        "\"PSMRemoteMachine\":{\"ShouldSave\":false,\"value\":\"" + destination + "\"}" +
                        "},\"readon\":\"\"" +
                        "}";

            // Naming the parameter with a content type and using RequestBody makes RestSharp send
            // this string as the application/json body.
            request.AddParameter("application/json", body, ParameterType.RequestBody);

            RestResponse response = client.Execute(request);
            if ((response.StatusCode == System.Net.HttpStatusCode.OK))
            {
                var rdpProps = JsonConvert.DeserializeObject<RdpFileRoot>(response.Content, this.JsonSettings);
                address = rdpProps.fulladdress;
            }

            return address;
        }

        //get SSHKeys
        public SSHKeyInfo GetSSHKeyFile(CyberArkConnectionProperties connProps, CyberArkConnFolderProperties folderProps)
        {
            // Never returns null. Every exit returns keyInfo or the result of a retry, so callers
            // get an SSHKeyInfo with no file name when no key could be fetched.
            SSHKeyInfo keyInfo = new SSHKeyInfo();

            if (folderProps == null)
            {
                return keyInfo;
            }
            // The keyInfo already created is returned straight away when there are no folder
            // settings.
            string url = this.BaseUrl + "/Users/Secret/SSHKeys/Cache/";

            RestClient client = new RestClient();
            RestRequest request = new RestRequest(url, Method.Post);
            request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);

            // technical key options
            // Formats	1-Ppk, 2-openSsh, 0-default ppk
            string body = "{\"formats\":[0]" +
                ((string.IsNullOrEmpty(folderProps.Passphrase) ? string.Empty : ",\"keyPassword\":\"" + folderProps.Passphrase + "\"")) +
                "}";

            // The body requests format 0 and adds keyPassword only when the folder holds a
            // passphrase.
            request.AddParameter("application/json", body, ParameterType.RequestBody);

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "User Preferences", "Get SSH Cache Key File", false);
            }

            RestResponse response = client.Execute(request);
            if ((response.StatusCode == System.Net.HttpStatusCode.OK))
            {
                var keyProps = JsonConvert.DeserializeObject<SSHKeyRoot>(response.Content, this.JsonSettings);

                try
                {
                    // Create temp file path with our extension
                    keyInfo.ppkFilename = Path.ChangeExtension(Path.GetTempFileName(), "ppk"); // managed file

                    // Create tempfile
                    StreamWriter sw = new StreamWriter(keyInfo.ppkFilename);

                    // Only the first key in the reply is written. With no keys, the file is still
                    // created empty and its name is still returned.
                    if (keyProps.value != null && keyProps.value.Count > 0)
                    {
                        // Lines are rewritten with WriteLine. A key whose line breaks differ from
                        // Environment.NewLine is not split, and is written as one chunk followed
                        // by a newline.
                        foreach (string line in keyProps.value[0].privateKey.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                        {
                            sw.WriteLine(line);
                        }
                    }

                    sw.Close();
                    // The key's lifetime on the server is anchored at local receipt time. For
                    // example, creationTime 1000 and expirationTime 4600 give 3600 seconds, so the
                    // key expires one hour from now.
                    keyInfo.ExpirationTime = DateTime.Now.AddSeconds(keyProps.expirationTime - keyProps.creationTime);
                }
                catch (Exception ex)
                {
                    // A write failure is reported. keyInfo is returned with whatever was already
                    // set, which can include the file name.
                    MessagesAccessor.Messages.AddMessage(this.m_Owner, MessageTypes.Information, String.Empty, "Error on writing the ssh key file", ex);
                }
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                if (this.AskForLogonAgain())
                {
                    return this.GetSSHKeyFile(connProps, folderProps);
                }
            }

            return keyInfo;
        }

        public RdpFileRoot GetRdpFile(CyberArkConnectionProperties connProps, string destination)
        {
            // Makes three calls in order: a GET to Prerequisites, a POST to PSMConnect, then a
            // POST to the user's RemoteMachines. It returns the PSMConnect data only when all
            // three succeed, with the last one allowed to answer 200 or 201, and null otherwise.
            // Only the first call handles a 401.
            string url = string.Format(this.BaseUrl + "/Accounts/{0}/Prerequisites?connectionComponent={1}", connProps.AccountId, connProps.ConnectionComponent);

            RestClient client = new RestClient();
            RestRequest request = new RestRequest(url, Method.Get);
            request.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);
            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get RDP File", "Prerequisites", false);
            }

            RestResponse response = client.Execute(request);
            if ((response.StatusCode == System.Net.HttpStatusCode.OK))
            {
                var PrReq = JsonConvert.DeserializeObject<RequestPrerequisitesRoot>(response.Content, this.JsonSettings);

                url = string.Format(this.BaseUrl + "/Accounts/{0}/PSMConnect", connProps.AccountId);

                RestClient client2 = new RestClient();
                RestRequest request2 = new RestRequest(url, Method.Post);
                request2.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get RDP File", "PSMConnect", false);
                }

                // Allows local drive mapping, turns HTML5 off, sends an empty logon domain, and
                // passes the destination as PSMRemoteMachine. None of these values are saved on
                // the vault side.
                var body = "{" +
                            "\"ConnectionComponent\":\"" + connProps.ConnectionComponent + "\", " +
                            "\"ConnectionParams\":{" +
                            "\"AllowMappingLocalDrives\":{\"ShouldSave\":false,\"value\":\"Yes\"}," +
                            "\"AllowSelectHTML5\":{\"ShouldSave\":false,\"value\":\"No\"}," +
                            "\"LogonDomain\":{\"ShouldSave\":false,\"value\":\"\"}," +
                            "\"PSMRemoteMachine\":{\"ShouldSave\":false,\"value\":\"" + destination + "\"}" +
                            "}," +
                            "\"readon\":\"\"" +
                            "}";
                request2.AddParameter("application/json", body, ParameterType.RequestBody);

                RestResponse response2 = client2.Execute(request2);


                
                if ((response2.StatusCode == System.Net.HttpStatusCode.OK)) // PSM Connect
                {
                    var PSMRootInfo = JsonConvert.DeserializeObject<RdpFileRoot>(response2.Content, this.JsonSettings);

                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get RDP File", "GetRemoteMachines", false);
                    }

                    url = string.Format(this.BaseUrl + "/UserPreferences/Accounts/{0}/RemoteMachines", connProps.AccountId);

                    RestClient client3 = new RestClient();
                    RestRequest request3 = new RestRequest(url, Method.Post);
                    request3.AddHeader("Authorization", "Bearer " + CyberArkCacheAccessor.Token);

                    // Registers the destination as a remote machine for the account under the
                    // user's preferences, using the same component and destination as the
                    // PSMConnect call.
                    var body2 = "{" +
                        "\"ConnectionComponent\":\"" + connProps.ConnectionComponent + "\", " +
                        "\"ConnectionParams\":{" +
                        "\"PSMRemoteMachine\":{\"ShouldSave\":false,\"value\":\"" + destination + "\"}" +
                        "}" +
                        "}";

                    request3.AddParameter("application/json", body2, ParameterType.RequestBody);

                    RestResponse response3 = client3.Execute(request3);

                    if ((response3.StatusCode == System.Net.HttpStatusCode.OK) || response3.StatusCode == System.Net.HttpStatusCode.Created)
                    {
                        var RemMacInfo = JsonConvert.DeserializeObject<RdpRequestRemoteMachine>(response3.Content, this.JsonSettings);

                        // The object returned is the PSMConnect reply, not the RemoteMachines
                        // reply.
                        return PSMRootInfo;
                    }
                    else
                    {
                        if (ConfigDataAccessor.ActiveSyncLogging)
                        {
                            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get RDP File - GetRemoteMachines", response3.StatusDescription, false);
                        }
                    }

                }
                else
                {
                    // logging empty response
                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get RDP File - PSMConnect", response2.StatusDescription, false);
                    }
                }
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                if (this.AskForLogonAgain())
                {
                    return this.GetRdpFile(connProps, destination);
                }
            }
            else
            {
                // logging empty response
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Get RDP File - Prerequisites", response.StatusDescription, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the RDP properties as "name:type:value" lines, where s marks a string and i an
        /// integer, into a .rdp file in the temp folder, then opens it with mstsc. A null property
        /// becomes an empty value after the last colon. The file is not deleted afterwards.
        /// </summary>
        public void BuildAndExecuteRdpFileExternally(RdpFileRoot rdpProps)
        {
            try
            {
                // Create temp file path with our extension
                string sTempFileName = Path.ChangeExtension(Path.GetTempFileName(), "rdp"); // managed file
                // Create tempfile
                StreamWriter file = new StreamWriter(sTempFileName);

                // Write parameters to tempfile
                file.WriteLine(string.Format("full address:s:{0}", rdpProps.fulladdress));
                file.WriteLine(string.Format("server port:i:{0}", rdpProps.serverport));
                file.WriteLine(string.Format("username:s:{0}", rdpProps.username));
                file.WriteLine(string.Format("alternate shell:s:{0}", rdpProps.alternateshell));
                file.WriteLine(string.Format("desktopwidth:i:{0}", rdpProps.desktopwidth));
                file.WriteLine(string.Format("desktopheight:i:{0}", rdpProps.desktopheight));
                file.WriteLine(string.Format("screen mode id:i:{0}", rdpProps.screenmodeid));
                file.WriteLine(string.Format("redirectdrives:i:{0}", rdpProps.redirectdrives));
                file.WriteLine(string.Format("drivestoredirect:s:{0}", rdpProps.drivestoredirect));
                file.WriteLine(string.Format("redirectsmartcards:i:{0}", rdpProps.redirectsmartcards));
                file.WriteLine(string.Format("EnableCredSspSupport:i:{0}", rdpProps.EnableCredSspSupport));
                file.WriteLine(string.Format("redirectcomports:i:{0}", rdpProps.redirectcomports));
                file.WriteLine(string.Format("remoteapplicationmode:i:{0}", rdpProps.remoteapplicationmode));
                file.WriteLine(string.Format("remoteapplicationprogram:s:{0}", rdpProps.remoteapplicationprogram));
                file.WriteLine(string.Format("remoteapplicationname:s:{0}", rdpProps.remoteapplicationname));
                file.WriteLine(string.Format("disableconnectionsharing:i:{0}", rdpProps.disableconnectionsharing));
                file.WriteLine(string.Format("use multimon:i:{0}", rdpProps.usemultimon));
                file.WriteLine(string.Format("span monitors:i:{0}", rdpProps.spanmonitors));
                // The writer is closed before mstsc starts, so the file is complete when it is
                // read.
                file.Close();
                // Create process with path of the RDP file as argument
                var rdpProcess = new Process
                {
                    StartInfo =
                    {
                        FileName = "mstsc.exe",
                        Arguments = sTempFileName
                    }
                };
                // Start does not wait for mstsc to exit. A failure to start it, or to write the
                // file, ends up in the catch below.
                rdpProcess.Start();
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(this.m_Owner, MessageTypes.Information, String.Empty, "Error on starting the published remote application ", ex);
            }

        }

        /// <summary>
        /// Gets and rebuild the connection properties and write it in the SpecialParameters list that is given to the connection action
        /// </summary>
        /// <param name="connProps">Connection properties as CyberArkConnectionProperties objects</param>
        /// <param name="connParams">The current connection parameters</param>
        /// <returns>Gives back true if it was possible to rebuilt the properties for CyberArk</returns>
        public bool GetConnectionProperties(CyberArkConnectionProperties connProps,ref ConnectionParameter connParams)
        {
            // Returns false to cancel the connection: when RDP data cannot be fetched, when a
            // published application is launched separately, or when SSH has no folder settings.
            // Protocols other than RDP and SSH pass through unchanged with true.
            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, String.Empty, "Start getting Connection Properties from CyberArk.", false);
            }
            if (connParams.Protocol == ConnectionProtocols.RDP)
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, String.Empty, "Start overriding RDP properties", false);
                }
                RdpFileRoot rdpProps = GetRdpFile(connProps, connParams.ConnectionProperties.Destination);
                if (rdpProps != null)
                {
                    // A non-empty remoteapplicationmode other than "0" marks a published
                    // application. It is launched in its own mstsc, and the tool's own connection
                    // is cancelled.
                    if (!string.IsNullOrEmpty(rdpProps.remoteapplicationmode) && rdpProps.remoteapplicationmode != "0")
                    {
                        // it is a publish remote application
                        this.BuildAndExecuteRdpFileExternally(rdpProps);
                        return false; // Cancel the current connection
                    }
                    // The client connects to the address the vault returned instead of the stored
                    // target.
                    if (!string.IsNullOrEmpty(rdpProps.fulladdress))
                    {
                        connParams.ConnectionProperties.Destination = rdpProps.fulladdress;
                    }

                    // Old keys are removed first because Dictionary.Add throws on a duplicate key,
                    // which would happen on a reused parameter set.
                    if (connParams.SpecialParameters == null)
                    {
                        connParams.SpecialParameters = new Dictionary<string, object>();
                    }
                    else
                    {
                        // Clean old parameters if any
                        if (connParams.SpecialParameters.ContainsKey("RDP-Username"))
                        {
                            connParams.SpecialParameters.Remove("RDP-Username");
                        }
                        if (connParams.SpecialParameters.ContainsKey("RDP-AlternateShell"))
                        {
                            connParams.SpecialParameters.Remove("RDP-AlternateShell");
                        }
                        if (connParams.SpecialParameters.ContainsKey("RDP-EnableCredSspSupport"))
                        {
                            connParams.SpecialParameters.Remove("RDP-EnableCredSspSupport");
                        }
                        if (connParams.SpecialParameters.ContainsKey("RDP-RedirectDrives"))
                        {
                            connParams.SpecialParameters.Remove("RDP-RedirectDrives");
                        }
                    }
                    
                    if (!string.IsNullOrEmpty(rdpProps.username))
                    {
                        connParams.SpecialParameters.Add("RDP-Username", rdpProps.username);
                        // The username is set both as a special parameter and as the custom
                        // credential user name.
                        connParams.CustomCredsUserName = rdpProps.username;
                    }

                    if (!string.IsNullOrEmpty(rdpProps.serverport))
                    {
                        // A serverport that is not numeric makes Convert.ToInt32 throw, and the
                        // exception leaves this method.
                        connParams.Port = Convert.ToInt32(rdpProps.serverport);
                        connParams.CustomPort = Convert.ToInt32(rdpProps.serverport);
                    }
                    if (!string.IsNullOrEmpty(rdpProps.alternateshell))
                    {
                        connParams.SpecialParameters.Add("RDP-AlternateShell", rdpProps.alternateshell);
                    }
                    if (!string.IsNullOrEmpty(rdpProps.EnableCredSspSupport))
                    {
                        // "0" maps to "false"; any other non-empty value maps to "true". The same
                        // rule applies to redirectdrives below.
                        connParams.SpecialParameters.Add("RDP-EnableCredSspSupport", (rdpProps.EnableCredSspSupport == "0" ? "false" : "true"));
                    }
                    if (!string.IsNullOrEmpty(rdpProps.redirectdrives))
                    {
                        connParams.SpecialParameters.Add("RDP-RedirectDrives", (rdpProps.redirectdrives == "0" ? "false" : "true"));
                    }
                }
                else
                {
                    return false;
                }
            }

            if (connParams.Protocol == ConnectionProtocols.SSH)
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, String.Empty, "Start overriding SSH properties", false);
                }
                SSHKeyInfo keyInfo = null;

                // An item with no CyberArk folder settings cannot be connected, so the action is
                // cancelled with a visible message.
                CyberArkConnFolderProperties folderProps = CyberArkHelper.GetCyberArkFolderProps(connParams.BaseItem);
                if (folderProps == null)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, String.Empty, "No parent folder with Cyberark settings found - Terminate action", true);
                    return false; // Cancel the current connection
                }

                // A cached key entry is removed and then added back, either as it was or
                // refreshed. Removing it first keeps the later Add from throwing on the same item
                // id.
                if (folderProps.UseSSHCacheKey)
                {
                    if (CyberArkConfigDataAccessor.CyberArkSSHKeyList.ContainsKey(connParams.BaseItem.ItemId))
                    {
                        // cache contains the item id, thus, lookup the expiration time
                        if (ConfigDataAccessor.ActiveSyncLogging)
                        {
                            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, String.Empty, "SSH Key still valid - Key file from cache is used", false);
                        }
                        keyInfo = CyberArkConfigDataAccessor.CyberArkSSHKeyList[connParams.BaseItem.ItemId];
                        CyberArkConfigDataAccessor.CyberArkSSHKeyList.Remove(connParams.BaseItem.ItemId);
                    }
                    // A missing or expired entry is replaced by a freshly fetched key file. An
                    // entry still within its ExpirationTime is reused.
                    if ((keyInfo == null) || (keyInfo.ExpirationTime < DateTime.Now))
                    {
                        keyInfo = GetSSHKeyFile(connProps, folderProps);
                    }


                    // GetSSHKeyFile never returns null, so an entry is added back for the item
                    // whenever the cache is used.
                    if (keyInfo != null)
                        CyberArkConfigDataAccessor.CyberArkSSHKeyList.Add(connParams.BaseItem.ItemId, keyInfo);
                }

                // SSHConnectParams is a template with the placeholders <cyberarktarget>,
                // <psmpaddress>, <vaultusername>, <vaultdomain>, <domainusername> and
                // <domainaddress>, filled in the steps below.
                string TargetParams = connProps.SSHConnectParams;

                // replace variables
                TargetParams = VariableParser.ParseArgs(TargetParams, connParams.BaseItem.ItemId);
                // The template is lower-cased before each replacement, so placeholders match in
                // any case. Values already inserted get lower-cased by later steps too. In the end
                // only the value inserted by the last replacement, the domain address, keeps its
                // case.
                TargetParams = TargetParams.ToLower().Replace("<cyberarktarget>", connParams.ConnectionProperties.Destination);

                if (TargetParams.ToLower().IndexOf("<psmpaddress>") > -1)
                {
                    // The PSMP address is requested only when the template asks for it, which
                    // saves a request for other templates.
                    TargetParams = TargetParams.ToLower().Replace("<psmpaddress>", this.GetPSMPAddress(connProps, folderProps, connParams.ConnectionProperties.Destination));
                }

                CredentialsParameter credentials = StandardItemHelper.GetCredentials(folderProps.CredentialsId);
                TargetParams = TargetParams.ToLower().Replace("<vaultusername>", credentials.CredentialsProperties.Username);
                // The placeholder includes the @, so with no domain the separator is removed as
                // well. For example, user admin with domain corp gives admin@corp, and with no
                // domain just admin.
                TargetParams = TargetParams.ToLower().Replace("@<vaultdomain>", string.IsNullOrEmpty(credentials.CredentialsProperties.Domain) ? string.Empty : "@" + credentials.CredentialsProperties.Domain);

                string windowsUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                TargetParams = TargetParams.ToLower().Replace("<domainusername>", CommonHelper.Helper.DomainUserHelper.GetUsernameFromDomainUsername(windowsUser));
                TargetParams = TargetParams.ToLower().Replace("<domainaddress>", CommonHelper.Helper.DomainUserHelper.GetDomainFromDomainUsername(windowsUser));


                // The old SSH keys are cleared for the same reason as in the RDP branch, since Add
                // would throw on a duplicate.
                if (connParams.SpecialParameters == null)
                {
                    connParams.SpecialParameters = new Dictionary<string, object>();
                }
                else
                {
                    // Clean old parameters if any
                    if (connParams.SpecialParameters.ContainsKey("SSH-Destination"))
                    {
                        connParams.SpecialParameters.Remove("SSH-Destination");
                    }
                    if (connParams.SpecialParameters.ContainsKey("SSH-PkkKeyFile"))
                    {
                        connParams.SpecialParameters.Remove("SSH-PkkKeyFile");
                    }
                }

                // Each parameter is added only when it has a value. An SSHKeyInfo without a file
                // name adds no key file.
                if (!string.IsNullOrEmpty(TargetParams))
                    connParams.SpecialParameters.Add("SSH-Destination", TargetParams);
                if (keyInfo != null && !string.IsNullOrEmpty(keyInfo.ppkFilename))
                    connParams.SpecialParameters.Add("SSH-PkkKeyFile", keyInfo.ppkFilename);
            }
            return true;
        }

        /// <summary>
        /// Adds one sync item per vault account, reading page after page by recursion. For example,
        /// with a reported Count of 120 and pages of 50, the calls run at offsets 0, 50 and 100.
        /// After the third page, 100 + 20 is not below 120, so reading stops.
        /// </summary>
        private void ReadFolderFromCyberArk(CyberArkCredSyncProperties props, string token, ref List<CredSyncParameter> syncList, int offset = 0) 
        {
            var serializer = new JavaScriptSerializer();
            var client = new RestSharp.RestClient();
            // Built from props.HostIp rather than EnvSettings.Url, so the folder settings decide
            // which vault is read.
            var request = new RestSharp.RestRequest(props.HostIp + "/PasswordVault/api/Accounts", RestSharp.Method.Get);
            // The token is sent as the raw Authorization header value, without the Bearer scheme
            // used by the requests under BaseUrl.
            request.AddParameter("Authorization", token, ParameterType.HttpHeader);
            if (!string.IsNullOrEmpty(props.Filter))
                request.AddQueryParameter("filter", props.Filter);
            // No limit is sent, so the page size is the server's default.
            request.AddQueryParameter("offset", offset.ToString());
            var accResponse = client.Execute(request);
            if (accResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var accounts = JsonConvert.DeserializeObject<Accounts>(accResponse.Content, this.JsonSettings);
                // A reply that deserializes to null adds nothing and ends the paging without an
                // error.
                if (accounts != null)
                {
                    foreach (Value account in accounts.Value)
                    {
                        // Create sync item for each found username in pam
                        CredSyncParameter xParam = new CredSyncParameter();
                        xParam.NodeTypeId = NodeTypeIds.Credential;
                        // The vault's account Id becomes the external identifier that ties the
                        // local credential to its account.
                        xParam.ExternalIdentifier = account.Id;
                        xParam.Name = account.Name;
                        // The account's UserName is split into username and domain by the helper,
                        // so a domain-qualified name fills both fields.
                        xParam.Username = CommonHelper.Helper.DomainUserHelper.GetUsernameFromDomainUsername(account.UserName);
                        xParam.Domain = CommonHelper.Helper.DomainUserHelper.GetDomainFromDomainUsername(account.UserName);
                        syncList.Add(xParam);
                    }
                    // The vault answers a page of accounts at a time (50 by default), so the pages
                    // after this one are read until the reported count is reached.
                    if (accounts.Value.Length > 0 && offset + accounts.Value.Length < accounts.Count)
                        this.ReadFolderFromCyberArk(props, token, ref syncList, offset + accounts.Value.Length);
                }
            }
            else
            {
                // A refused read ends the sync, so the local credentials are not deleted as if the
                // vault held no accounts.
                throw new WebException(accResponse.StatusDescription ?? accResponse.ErrorMessage);
            }
        }



    }
}
