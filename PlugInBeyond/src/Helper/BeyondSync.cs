/*
 * Pulls managed accounts from the Beyond REST API and writes them into the local tree, either as
 * credential items in a credential folder or as connection items in a connection folder. The two
 * public sync entry points read every account page by page, reshape the records into sync
 * parameters, and then hand them to the shared sync helpers inside one data transaction. After the
 * helpers finish, the entry points store the sync properties back on the start item. The same
 * class also opens RDP and SSH sessions, fetches passwords, and checks them back in when a
 * connection is launched. Every HTTP call goes through one client kept in BeyondCacheAccessor,
 * which LogonBeyond creates and LogoffBeyond clears, and whose lifetime is stretched by the
 * RunInTransaction and UseCaching flags.
 */
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using PlugInBeyond.DataObjects;
using System.Text;
using System.Net.Http.Headers;
using System.Net;
using DevExpress.XtraEditors;
using CloudAdminResources;

namespace PlugInBeyond.Helper
{
	/// <summary>
	/// Class to read managed accounts from Beyond and synchronize them to cred tree into cred folders
	/// </summary>
	public class BeyondSync
	{
		/// <summary>
		/// Set by the credential sync and by GetAccountDetailsAsCredReturn;
		/// RequestCredentialPassword reads its ExecutePasswordCheckIn flag and GetManagedAccounts
		/// fills its AccountSystemList, so it must be assigned before either method runs.
		/// </summary>
		private BeyondSyncProperties m_SyncProperties = null;
		/// <summary>
		/// Set by SyncBeyondConnections before GetManagedSystems runs, because GetManagedSystems
		/// reads its Mapping to decide how the name, destination and description are built.
		/// </summary>
		private BeyondConnSyncProperties m_ConnSyncProperties = null;
        /// <summary>
        /// Holds the base URL, API key, session duration and SyncRdpApps, and every request URL is
        /// built from it; the constructor loads it and SyncBeyondConnections loads it again.
        /// </summary>
        private BeyondSettings m_Settings = null;

		/// <summary>
		/// Maps a connection external id, in the form "systemId" or "systemId;applicationId", to
		/// the ids of every account seen on that system; SetAccountIdsToConnections reads it to
		/// fill each connection's account list.
		/// </summary>
		private Dictionary<string, List<int>> systemAccounts = new Dictionary<string, List<int>>();
		/// <summary>
		/// Reverse index from account id to the external ids of its systems;
		/// GetSyncAccountDetailInfo counts its entries per account.
		/// </summary>
		private Dictionary<int, List<string>> accountSystems = new Dictionary<int, List<string>>();
		/// <summary>
		/// Display name per account id, taken from the first record seen for that account; the user
		/// principal name wins over the account name when it is present.
		/// </summary>
		private Dictionary<int, string> accountNames = new Dictionary<int, string>();

		/// <summary>
		/// Null fields and JSON members with no matching property are skipped, so extra or absent
		/// fields in an API response do not make deserialization fail.
		/// </summary>
		private JsonSerializerSettings settings = new JsonSerializerSettings
		{
			NullValueHandling = NullValueHandling.Ignore,
			MissingMemberHandling = MissingMemberHandling.Ignore,
		};

		/// <summary>
		/// Parent window for the password, PIN and re-authentication prompts; it is set at the
		/// start of each sync.
		/// </summary>
		private System.Windows.Forms.IWin32Window m_Owner = null;
		public int LastSuccessfulTotalCount = 0;

        /// <summary>
        /// Loads the settings up front because the session, detail and password calls use
        /// m_Settings without going through a sync entry point.
        /// </summary>
        public BeyondSync()
        {
            m_Settings = BeyondConfigDataAccessor.BeyondSettings;
        }
        /// <summary>
        /// Start writing sync cred store into cred tree
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <param name="startItemId">Starting element for sync</param>
        /// <param name="props">sync object with all necessary sync properties</param>
        /// <param name="showMessage">True if message should be shown to user</param>
        /// <returns>false if failed</returns>
        public async Task<bool> SyncBeyondCredentials(System.Windows.Forms.IWin32Window owner, Guid startItemId,
			BeyondSyncProperties props, bool showMessage = true)
		{
			// Must be set before SetLogonCredentials, which may show its password prompt with this
			// window as the parent.
			m_Owner = owner;

			// Stores the credential id in the cache and may prompt for a password; the later logon
			// reads both values from there.
			this.SetLogonCredentials(props.CredentialsId);

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				m_SyncProperties = props;

				// Reads every account from the server before the transaction opens; null means
				// reading failed and nothing in the tree is touched.
				List<CredSyncParameter> credList = await GetManagedAccounts(owner);

				if (credList == null)
					return false;

				SyncOptions syncMode = new SyncOptions();

				syncMode.DeleteOption = props.DeleteOption;
				syncMode.ImportOnly = false;
				// When the sync type is not CredStore, the credentials are written without
				// username or password and are resolved from the server later through
				// GetAccountDetailsAsCredReturn.
				syncMode.ResolveCredExternal = props.SyncType != BeyondSyncType.CredStore;

				// The sync helper fills extIdTable by reference; it starts null and is not read
				// again here.
				IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);
                Dictionary<Guid, string> extIdTable = null;

                // All created, changed or deleted credential items are written in one transaction,
                // so a throw inside the sync helper rolls them all back in the catch below.
                DataAccessor.StartTransaction();
				// The literal names the source of the sync, and showMessage controls whether the
				// helper reports its results.
				CredSyncHelper.SyncSubObjects(owner, startItem, credList, syncMode, CredSyncColumns.GetSyncColumns(), 
					ref extIdTable, "Beyond", showMessage);
				DataAccessor.EndTransaction(true);

				// Stored in UTC, and saved together with the account-system pairs that
				// GetManagedAccounts added to props.
				props.LastSync = System.DateTime.UtcNow;

				// The sync settings are stored as XML under the Beyond credential-folder property
				// id on the start item. This happens after the transaction has been committed.
				PropertiesItemData propItemData = new PropertiesItemData();
				propItemData.ItemId = startItemId;
				propItemData.PropertiesId = BaseIds.NodeRolePropertyIds.Sync_CredFolder_Beyond;
				propItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BeyondSyncProperties), props);
				DataAccessor.PropertiesSet(startItem, propItemData);

				// In silent mode there is no desktop to refresh.
				if (!ConfigDataAccessor.RunInSilentMode)
					DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
			}
			catch (Exception ex)
			{
                // Rolls back whatever the sync helper wrote; the caller gets false and no details.
                DataAccessor.EndTransaction(false);
                return false;
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

			return true;
		}

		/// <summary>
		/// Start writing managed systems into connection tree
		/// </summary>
		/// <param name="owner">Owner window</param>
		/// <param name="startItemId">Starting element for sync</param>
		/// <param name="props">Sync object with all necessary sync properties</param>
		/// <param name="showMessage">True if message should be shown to user</param>
		/// <returns>false in fail</returns>
		public async Task<bool> SyncBeyondConnections(System.Windows.Forms.IWin32Window owner, Guid startItemId,
			BeyondConnSyncProperties props, bool showMessage = true)
		{
			// Reset at the start of a connection sync; this method does not set it to any other
			// value.
			m_Owner = owner;
			LastSuccessfulTotalCount = 0;

			this.SetLogonCredentials(props.CredentialsId);

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Progress messages are written only when sync logging is turned on in the
				// configuration.
				if (ConfigDataAccessor.ActiveSyncLogging)
				{
					MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Start read sync source.", false);
				}

				// Reloaded so that setting changes made since construction, such as SyncRdpApps or
				// the platform list, apply to this run.
				m_Settings = BeyondConfigDataAccessor.BeyondSettings;
				// Must be assigned before GetManagedSystems, which reads Mapping from it for every
				// new system.
				m_ConnSyncProperties = props;

				// Also rebuilds the three account/system dictionaries that
				// SetAccountIdsToConnections and GetSyncAccountDetailInfo read below.
				List<SyncParameter> systemList = await GetManagedSystems(owner);

				if (systemList == null)
					return false;

				
				// IgnoreDestination is passed on to the connection sync helper; this class does
				// not read it.
				SyncOptions syncMode = new SyncOptions();

				syncMode.DeleteOption = props.DeleteOption;
				syncMode.IgnoreDestination = props.IgnoreDestination;

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Start writing sync connections.", false);
                }

                IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);
                // Filled by reference by the sync helper and not read again here.
                Dictionary<Guid, string> identifiers = null;

                DataAccessor.StartTransaction();
				// Uses the five columns from GetBeyondSyncColumns, so only external id, name,
				// destination, description and protocol are compared and written.
				ConnectionSyncHelper.SyncSubObjects(owner, startItem, systemList, syncMode, GetBeyondSyncColumns(), ref identifiers, showMessage);

				// Must follow the sync helper so the connection items for new systems already
				// exist when their account lists are attached.
				SetAccountIdsToConnections(startItem);

				props.LastSync = System.DateTime.UtcNow;
				// Counts distinct systems, not accounts. For example, 10 account records spread
				// over 4 systems give 4.
				props.LastSyncCount = systemList.Count;
				// Takes a text built from the per-account summary, one line per account, such as
				// "admin - 3".
				props.LastSyncAccountDetails = GetSyncAccountDetailInfo();

				// Unlike the credential sync, this property write happens inside the transaction,
				// so it is rolled back together with the connections if anything throws.
				PropertiesItemData propItemData = new PropertiesItemData();
				propItemData.ItemId = startItemId;
				propItemData.PropertiesId = BaseIds.NodeRolePropertyIds.Sync_ConnectionFolder_Beyond;
				propItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BeyondConnSyncProperties), props);
				DataAccessor.PropertiesSet(startItem, propItemData);

				DataAccessor.EndTransaction(true);

				// Refreshes every tree list rather than one node, because connections may have
				// been added or removed anywhere below the start item.
				if (!ConfigDataAccessor.RunInSilentMode)
					DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
			}
			catch (Exception ex)
			{
                DataAccessor.EndTransaction(false);
                return false;
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

			return true;
		}

		/// <summary>
		/// Set logon credentials and ask for password if needed
		/// </summary>
		/// <param name="credId">Credential ID of credential in credential store</param>
		/// <returns>false if not set</returns>
		private bool SetLogonCredentials(Guid credId)
		{
			// Set before the lookup, so the cache holds this id even when the credential cannot be
			// read and false is returned.
			BeyondCacheAccessor.AccessCredId = credId;

			CredentialsParameter credParam = StandardItemHelper.GetCredentials(credId);
			if (credParam == null)
			{
				MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Information, Resources.Sync_SaveFailedTitle, Resources.SyncErrorReadingCreds);
				return false;
			}

			// For a credential that always prompts, the password is not stored. It is asked for
			// here and kept in the cache, where LogonBeyond reads it in place of the stored
			// password.
			if (credParam.CredentialsProperties.AlwaysPromptForPassword)
			{
				// Returns false when no dialog can be shown: in silent mode, or when no owner
				// window has been set.
				if (ConfigDataAccessor.RunInSilentMode || m_Owner == null)
					return false;

				using (PasswordDialog pwdDlg = new PasswordDialog(false))
				{
					pwdDlg.CustomTitle = string.Format(Resources.SyncEnterPwdForCred, credParam.BaseItem.Text);

					if (pwdDlg.ShowDialog(m_Owner) != System.Windows.Forms.DialogResult.OK)
						return false;

					// Only a dialog closed with OK stores a password; a cancel leaves any earlier
					// cached password in place.
					BeyondCacheAccessor.AccessCredPwd = pwdDlg.Password;
				}
			}

			return true;
		}

		/// <summary>
		/// Lists the columns the connection sync helper may write for synced connections; any
		/// column left false is neither compared nor overwritten.
		/// </summary>
		private SyncColumns GetBeyondSyncColumns()
		{
			SyncColumns cols = new SyncColumns();

			cols.ConnectionExternalId = true;
			cols.ConnectionName = true;
			cols.ConnectionDestination = true;
			cols.ConnectionDescription = true;
			cols.ConnectionProtocol = true;

			return cols;
		}

		/// <summary>
		/// Returns an empty string for an account that GetManagedSystems has not recorded.
		/// </summary>
		private string GetAccountNameFromList(int accountId)
		{
			if (accountNames.ContainsKey(accountId))
			{
				return accountNames[accountId];
			}

			return string.Empty;
		}

		/// <summary>
		/// Builds one line per account in the form "name - count", joined by newlines. For example,
		/// an admin account on 3 systems and a svc account on 1 give "admin - 3" and "svc - 1" on
		/// two lines. No account seen gives an empty string.
		/// </summary>
		private string GetSyncAccountDetailInfo()
		{
			string info = string.Empty;

			foreach (int accountId in accountSystems.Keys)
			{
				if (!string.IsNullOrEmpty(info)) info += Environment.NewLine;

				info += GetAccountNameFromList(accountId) + " - " + accountSystems[accountId].Count.ToString();
			}

			return info;
		}

		/// <summary>
		/// Check if connected systems have valid account ids (for filtering purposes) and update connection properties
		/// </summary>
		/// <param name="startItem"></param>
		private void SetAccountIdsToConnections(IBaseItem startItem)
		{
			// Walks the direct children and recurses into connection subfolders, so every
			// connection below the start item is visited.
			List<IBaseItem> items = DataAccessor.BaseItemGetChilds(startItem.ItemId);

			foreach (IBaseItem item in items)
			{
				if (item.NodeTypeId == BaseIds.NodeTypeIds.FolderConnections)
				{
					SetAccountIdsToConnections(item);
				}
				else
				{
                    // A fresh object is built, so the stored account list is replaced as a whole
                    // rather than merged.
                    BeyondConnectionProperties connProps = new BeyondConnectionProperties();
                    // Items whose external id was not seen in this read keep their stored
                    // properties unchanged.
                    if (systemAccounts.ContainsKey(item.ExternalId))
					{
                        List<AccountInfo> accounts = new List<AccountInfo>();
                        // The accounts keep the order in which GetManagedSystems first met them
                        // for this system.
                        foreach (int accountId in systemAccounts[item.ExternalId])
						{
                            AccountInfo accountInfo = new AccountInfo() { AccountId = accountId, AccountName = GetAccountNameFromList(accountId) };
							accounts.Add(accountInfo);
						}
						connProps.Accounts = accounts;

                        // Reads the stored Beyond object properties so the new value can be
                        // compared with them.
                        PropertiesItemData storedPropItemData = item.PropertiesData.Find(cn => cn.PropertiesId == BaseIds.NodeRolePropertyIds.Sync_ConnectionBeyond_Object);
                        PropertiesItemData propItemData = new PropertiesItemData
                        {
                            ItemId = item.ItemId,
                            PropertiesId = BaseIds.NodeRolePropertyIds.Sync_ConnectionBeyond_Object,
                            XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BeyondConnectionProperties), connProps)
                        };

                        // Writes only when Equals reports that the new data differs from the
                        // stored entry, so unchanged connections are not written again.
                        if (!propItemData.Equals(storedPropItemData))
                        {
                            DataAccessor.PropertiesSet(item, propItemData);
                        }
					}
				}
			}
		}

		/// <summary>
		/// Update options for connection
		/// </summary>
		/// <param name="bsProps"></param>
		/// <param name="beyondConnProps"></param>
		/// <param name="connParams"></param>
		/// <param name="accountId"></param>
		/// <returns></returns>
		public async Task<ConnectionParameter> GetBeyondConnectionProperties(
			BeyondConnSyncProperties bsProps, BeyondConnectionProperties beyondConnProps,
			ConnectionParameter connParams, int accountId)
		{
            if (ConfigDataAccessor.ActiveSyncLogging)
            {
				MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Start getting Connection Properties from Beyond.", false);
            }

            // Each branch below uses the protocol that was stored on the connection; the method
            // does not detect it.
            ConnectionProtocols usedProt = connParams.Protocol;

			int systemId = 0;
			int applicationId = 0;

			// The external id is split the same way GetManagedSystems builds it. For example,
			// "12;3" gives system 12 and application 3, while "12" gives system 12 and application
			// 0, which later selects a plain RDP session instead of an application session.
			string[] extIds = connParams.BaseItem.ExternalId.Split(';');
			if (extIds.Length > 0)
				systemId = Convert.ToInt32(extIds[0]);

			if (extIds.Length > 1)
				applicationId = Convert.ToInt32(extIds[1]);

			// Prompts for a password if needed and points the cache at this sync's credential
			// before the logon.
			this.SetLogonCredentials(bsProps.CredentialsId);

			// If a session is already cached, LogonBeyond returns at once and the flag below still
			// holds the earlier result.
			await this.LogonBeyond();

			// On a failed logon, connParams is returned unchanged, so the connection opens with
			// its stored settings.
			if (!BeyondCacheAccessor.LogonSuccessful)
			{
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, Properties.Resources.SyncErrorReadingFromBeyond_LoginFailed, Properties.Resources.SyncErrorReadingFromBeyond);
				return connParams;
			}

			if (usedProt == ConnectionProtocols.RDP)
			{
                // Returns the RDP file content as text; an empty or null result leaves connParams
                // untouched.
                string rdpFileContent = await this.RequestRdpSession(systemId, accountId, applicationId);

                if (!string.IsNullOrEmpty(rdpFileContent))
                {
                    // Each field found in the file overrides the stored value; fields that are
                    // missing or empty keep the stored value.
                    ReadRdpFile rdpFileReader = new ReadRdpFile();
                    rdpFileReader.ReadFileContent(rdpFileContent);

                    if (!string.IsNullOrEmpty(rdpFileReader.Destination))
                    {
                        connParams.ConnectionProperties.Destination = rdpFileReader.Destination;
                    }

                    if (!string.IsNullOrEmpty(rdpFileReader.Username))
                    {
                        if (connParams.SpecialParameters == null)
                            connParams.SpecialParameters = new Dictionary<string, Object>();

                        // Dictionary.Add throws on an existing key, so the old entry is removed
                        // first. The pair of calls replaces the value whether or not the key was
                        // there.
                        connParams.SpecialParameters.Remove("RDP-Username");
                        connParams.SpecialParameters.Add("RDP-Username", rdpFileReader.Username);
                        connParams.CustomCredsUserName = rdpFileReader.Username;
                    }
                    // The port text is converted with Convert.ToInt32, which throws on text that
                    // is not a number. Both the port and the custom port get the same value.
                    if (!string.IsNullOrEmpty(rdpFileReader.Port))
                    {
                        connParams.Port = Convert.ToInt32(rdpFileReader.Port);
						connParams.CustomPort = Convert.ToInt32(rdpFileReader.Port);
                    }

                    // The load-balance info from the file is passed on under its own key, replaced
                    // the same way as the username.
                    if (!string.IsNullOrEmpty(rdpFileReader.LoadBalanceInfo))
                    {
                        if (connParams.SpecialParameters == null)
                            connParams.SpecialParameters = new Dictionary<string, Object>();

                        connParams.SpecialParameters.Remove("RDP-LoadBalanceInfo");
                        connParams.SpecialParameters.Add("RDP-LoadBalanceInfo", rdpFileReader.LoadBalanceInfo);
                    }
                }
			}
			else if (usedProt == ConnectionProtocols.SSH)
			{
				// Writes the session command into connParams.SpecialParameters; its bool result is
				// not used here.
				await this.RequestSshSession(systemId, accountId, connParams);
			}

			// Closes the session unless caching is enabled, in which case LogoffBeyond returns
			// without calling the server.
			await this.LogoffBeyond();

			return connParams;
		}

		/// <summary>
		/// Log on to Beyond via API Key with optional use of 2 factor auth
		/// </summary>
		/// <returns>false if logon could not be made</returns>
		public async Task<bool> LogonBeyond()
		{
			try
			{
				// Inside a multi-request run that has set RunInTransaction, an existing client is
				// reused, so a run of requests shares one sign-in.
				if (BeyondCacheAccessor.HttpClient != null && BeyondCacheAccessor.RunInTransaction)
					return true;

				// With caching enabled, the existing client is kept across operations until a
				// forced logoff clears it.
				if (BeyondCacheAccessor.HttpClient != null && BeyondConfigDataAccessor.BeyondSettings.UseCaching)
					return true;

				string username = string.Empty;
				// Reads the credential whose id SetLogonCredentials stored in the cache; a missing
				// credential or missing properties end the logon as failed without any request.
				CredentialsParameter credParams = StandardItemHelper.GetCredentials(BeyondCacheAccessor.AccessCredId);

				if (credParams == null || credParams.CredentialsProperties == null)
				{
					BeyondCacheAccessor.LogonSuccessful = false;
					return false;
				}

				if (!string.IsNullOrEmpty(credParams.CredentialsProperties.Domain))
				{
					username = credParams.CredentialsProperties.Domain + "\\" + credParams.CredentialsProperties.Username;
				}
				else
				{
					username = credParams.CredentialsProperties.Username;
				}

				// A credential set to always prompt uses the password typed into
				// SetLogonCredentials' dialog; any other credential is read from its stored form
				// through the helper.
				string password = credParams.CredentialsProperties.AlwaysPromptForPassword ? BeyondCacheAccessor.AccessCredPwd : prileno.vSIT2.vSecureIT2.GetClearTextPassword(credParams.CredentialsProperties.Password);

				// A new client is created for each sign-in and stays in the cache for all later
				// requests until logoff or a failure clears it.
				BeyondCacheAccessor.HttpClient = new HttpClient();

				// The header is built in the form "PS-Auth key=...; runas=...; pwd=[...]; " and
				// then sent as a default header on every request of this client.
				string authHeader = string.Format("PS-Auth key={0};", m_Settings.ApiKey);

				authHeader += " runas=" + username + "; pwd=[" + password + "]; ";
				BeyondCacheAccessor.HttpClient.DefaultRequestHeaders.Add("Authorization", authHeader);

				// The same header with key and password replaced by asterisks; only this copy goes
				// to the log.
				string maskedAuthHeader = "PS-Auth key=***; runas=" + username + "; pwd=[***]; ";

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Logon - Authorization Header", maskedAuthHeader, false);
                }

				// The sign-in body is the JSON literal null, which SerializeObject(null) produces.
				var signInContent = new StringContent(JsonConvert.SerializeObject(null));
				signInContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				// execute first post request (logon)
				HttpResponseMessage signInResponse = BeyondCacheAccessor.HttpClient.PostAsync(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Auth/SignAppin", signInContent).Result;

                // The server asks for a second factor by returning this header on the first
                // response. The PIN is then appended as a challenge field and the sign-in is
                // posted again.
                if (signInResponse.Headers.Contains("WWW-Authenticate-2FA"))
                {
                    // Two factor auth is enabled
                    using (PasswordDialog pwdDlg = new PasswordDialog(false))
                    {
                        pwdDlg.CustomTitle = "Two-Factor-Auth";
						pwdDlg.CustomPWLabel = "PIN:";
                    
						if (pwdDlg.ShowDialog(this.m_Owner) != System.Windows.Forms.DialogResult.OK)
                        {
                            BeyondCacheAccessor.LogonSuccessful = false;
                            return false;
                        }

                        // The earlier header text is kept and the challenge is appended, so the
                        // second sign-in carries key, user, password and PIN together.
                        authHeader = authHeader + " challenge=" + pwdDlg.Password + ";";
                        // Clear comes before Add because adding a second Authorization header
                        // would send both values.
                        BeyondCacheAccessor.HttpClient.DefaultRequestHeaders.Clear();
                        BeyondCacheAccessor.HttpClient.DefaultRequestHeaders.Add("Authorization", authHeader);

                        if (ConfigDataAccessor.ActiveSyncLogging)
                        {
                            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Login 2FA - Authorization Header", maskedAuthHeader + " challenge=***;", false);
                        }
                        // execute post request with pin (logon 2 factor auth requrired)
                        signInContent = new StringContent(JsonConvert.SerializeObject(null));
                        signInContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                        // The second response replaces the first, so the success check below
                        // judges the PIN attempt.
                        signInResponse = BeyondCacheAccessor.HttpClient.PostAsync(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Auth/SignAppin", signInContent).Result;
                    }
                }

				string result = await signInResponse.Content.ReadAsStringAsync();

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Signin - " + (signInResponse.StatusCode == HttpStatusCode.OK ? "Successful" : "Failed"), false);
                }

				// Any 2xx status counts as success, while the log line above reports success only
				// for 200.
				BeyondCacheAccessor.LogonSuccessful = signInResponse.IsSuccessStatusCode;
				// a refused sign-in leaves no client behind that later calls would take as signed in
				if (!BeyondCacheAccessor.LogonSuccessful)
					BeyondCacheAccessor.HttpClient = null;
			}
			catch (Exception ex)
			{
				// Any exception, including one from the synchronous wait on PostAsync, clears the
				// client so the next call starts a fresh sign-in.
				BeyondCacheAccessor.LogonSuccessful = false;
				BeyondCacheAccessor.HttpClient = null;
				MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, "Signin Failed", ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Pass ignoreCaching as true to force a sign-out even when caching is enabled or the last
		/// logon failed.
		/// </summary>
		public async Task<bool> LogoffBeyond(bool ignoreCaching = false)
		{
            // With caching enabled, the session is kept and true is returned without calling the
            // server.
            if (BeyondConfigDataAccessor.BeyondSettings.UseCaching && !ignoreCaching)
                return true;

			if (!BeyondCacheAccessor.LogonSuccessful && !ignoreCaching)
				return false;

			// Without a client there is nothing to sign out, so false is returned.
			if (BeyondCacheAccessor.HttpClient == null)
				return false;

			var signOutContent = new StringContent(JsonConvert.SerializeObject(null));
			signOutContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

			// execute logoff request
			var signOutResponse = await BeyondCacheAccessor.HttpClient.PostAsync(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Signout", signOutContent);
			
			// The client is cleared whatever status the sign-out returns, so the next request
			// signs in again.
			BeyondCacheAccessor.HttpClient = null;

			return signOutResponse.IsSuccessStatusCode;
		}

		/// <summary>
		/// Signs in first when needed and returns null if that fails. On a 401 the user can choose
		/// to sign in again, in which case the request is retried; a No returns the 401 response to
		/// the caller.
		/// </summary>
		public async Task<HttpResponseMessage> ExecuteGetRequest(string url)
		{
			// LogonBeyond returns true at once while a session is reused, so the flag is checked
			// as well to stop requests made after a failed sign-in.
			if (!await this.LogonBeyond() || !BeyondCacheAccessor.LogonSuccessful)
				return null;

			if (ConfigDataAccessor.ActiveSyncLogging)
			{
				MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Execute GET Request - " + url, false);
			}

			// execute get request
			var getResponse = await BeyondCacheAccessor.HttpClient.GetAsync(url);

			if (getResponse == null || getResponse.StatusCode == HttpStatusCode.Unauthorized)
			{
				// The Yes/No question is shown with m_Owner as its parent window.
				if (MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Information, "User not authenticated",
					"Try to Re-Authenticate?", false, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The cached state is cleared so that LogonBeyond creates a new client and
					// signs in again rather than reusing the rejected one.
					BeyondCacheAccessor.LogonSuccessful = false;
					BeyondCacheAccessor.HttpClient = null;
					await this.LogoffBeyond(true);
					await this.LogonBeyond();
					// The retry calls this method again, so a further 401 asks the user again; the
					// prompts end when the user answers No or the sign-in fails.
					if (BeyondCacheAccessor.LogonSuccessful)
						return await ExecuteGetRequest(url);
				}
			}

			return getResponse;
		}

		/// <summary>
		/// Same sign-in, 401 prompt and retry pattern as ExecuteGetRequest; the retry posts the
		/// same content object again.
		/// </summary>
		public async Task<HttpResponseMessage> ExecutePostRequest(string url, StringContent content)
		{
			if (!await this.LogonBeyond() || !BeyondCacheAccessor.LogonSuccessful)
				return null;

			if (ConfigDataAccessor.ActiveSyncLogging)
			{
				MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Execute POST Request - " + url, false);
			}

			// execute post request
			var postResponse =  await BeyondCacheAccessor.HttpClient.PostAsync(url, content);

			// A null response or a 401 asks the user whether to sign in again.
			if (postResponse == null || postResponse.StatusCode == HttpStatusCode.Unauthorized)
			{
				if (MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Information, "User not authenticated",
					"Try to Re-Authenticate?", false, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					BeyondCacheAccessor.LogonSuccessful = false;
					BeyondCacheAccessor.HttpClient = null;
					await this.LogoffBeyond(true);
					await this.LogonBeyond();
					if (BeyondCacheAccessor.LogonSuccessful)
						return await ExecutePostRequest(url, content);
				}
			}

			return postResponse;
		}

		/// <summary>
		/// Same sign-in, 401 prompt and retry pattern as ExecuteGetRequest, used for the password
		/// check-in.
		/// </summary>
		public async Task<HttpResponseMessage> ExecutePutRequest(string url, StringContent content)
		{
			if (!await this.LogonBeyond() || !BeyondCacheAccessor.LogonSuccessful)
				return null;

			if (ConfigDataAccessor.ActiveSyncLogging)
			{
				MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Execute PUT Request - " + url, false);
			}

			// execute put request
			var putResponse = await BeyondCacheAccessor.HttpClient.PutAsync(url, content);

			// Only the 401 status is checked here before the prompt.
			if (putResponse.StatusCode == HttpStatusCode.Unauthorized)
			{
				if (MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Information, "User not authenticated",
					"Try to Re-Authenticate?", false, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					BeyondCacheAccessor.LogonSuccessful = false;
					BeyondCacheAccessor.HttpClient = null;
					await this.LogoffBeyond(true);
					await this.LogonBeyond();
					if (BeyondCacheAccessor.LogonSuccessful)
						return await ExecutePutRequest(url, content);
				}
			}

			return putResponse;
		}

		/// <summary>
		/// Reads one account's detail record; it returns null for a failed sign-in or a non-success
		/// status.
		/// </summary>
		public async Task<ManagedAccountDetails> GetAccountDetails(int accountId)
		{
			// The account id becomes part of the URL path, for example .../ManagedAccounts/42.
			HttpResponseMessage getResponse = await this.ExecuteGetRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/ManagedAccounts/" + accountId.ToString());

			if (getResponse != null && getResponse.IsSuccessStatusCode)
			{
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Managed Account details {0} read successfully", accountId), false);
                }

				string result = await getResponse.Content.ReadAsStringAsync();

				return JsonConvert.DeserializeObject<ManagedAccountDetails>(result, settings);
			}
            else
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Managed Account details {0} failed", accountId), false);
                }
            }

            return null;
		}

        /// <summary>
        /// Read all managed accounts with objects ManagedAccount
        /// Will run the commands until it reached the read limit in the settings
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <returns>list of all accounts (even more than limit)</returns>
        private async Task<List<ManagedAccount>> ReadAllManagedAccounts(IWin32Window owner)
        {
            // Collects every page into one list; null is returned when any page request fails, and
            // an empty list when the server has no accounts.
            List<ManagedAccount> allAccounts = new List<ManagedAccount>();

			int readObjects = 0;

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty, "Start getting managed accounts.", false);
            }

			bool runAgain = true;
            // The page size comes from ReadLimit, and any value below 1 is replaced by 500.
            int limit = BeyondConfigDataAccessor.BeyondSettings.ReadLimit;
            if (limit < 1)
                limit = 500;

            // Keeps the same client for every page so the loop signs in once; it is reset after
            // the loop and followed by a logoff.
            BeyondCacheAccessor.RunInTransaction = true;
            while (runAgain)
			{
                // Offset paging. With a limit of 500 and 620 accounts, the first page asks for
                // offset 0 and gets 500, and the second asks for offset 500 and gets 120. Because
                // 120 is below the limit the loop stops with 620 accounts.
                HttpResponseMessage getResponse = await this.ExecuteGetRequest(m_Settings.BaseUrl + string.Format("/BeyondTrust/api/public/v3/ManagedAccounts?offset={0}&limit={1}", readObjects, limit));

				if (getResponse != null && getResponse.IsSuccessStatusCode)
				{
					string result = await getResponse.Content.ReadAsStringAsync();

					List<ManagedAccount> accounts = JsonConvert.DeserializeObject<List<ManagedAccount>>(result, settings);

					if (ConfigDataAccessor.ActiveSyncLogging)
					{
						MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty,
							string.Format("Managed Accounts / Systems count - Offset: {0}, Read Accounts: {1}", readObjects, accounts.Count), false);
					}

					// An empty page also ends the loop. This covers a total that is an exact
					// multiple of the limit, where the last full page is followed by one empty
					// request.
					if (accounts == null || accounts.Count == 0)
						break;

					allAccounts.AddRange(accounts);
					readObjects += accounts.Count;

					// A page shorter than the limit is taken as the last one, so no extra request
					// is sent.
					if(accounts.Count < limit)
						runAgain = false;
				}
				else
				{
					 if (ConfigDataAccessor.ActiveSyncLogging)
					{
						MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Read Managed Systems failed", false);
					}

					return null;
				}
			}
            BeyondCacheAccessor.RunInTransaction = false;
            await this.LogoffBeyond();

            return allAccounts;
        }

        /// <summary>
        /// Read all platforms
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <returns>list of all platforms</returns>
        private async Task<List<Platform>> ReadAllPlatforms(IWin32Window owner)
        {
            // Reads the platform list in one request with no paging and returns null when the
            // request fails.
            List<Platform> platforms = null;

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty, "Start getting platforms.", false);
            }

            // The format string has no placeholders, so the URL is the base URL plus the fixed
            // path.
            HttpResponseMessage getResponse = await this.ExecuteGetRequest(m_Settings.BaseUrl + string.Format("/BeyondTrust/api/public/v3/Platforms"));

            if (getResponse != null && getResponse.IsSuccessStatusCode)
            {
                string result = await getResponse.Content.ReadAsStringAsync();

                platforms = JsonConvert.DeserializeObject<List<Platform>>(result, settings);

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, string.Empty,
                        "Read Platforms successful", false);
                }

                return platforms;
            }

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, "Read Managed Systems failed", false);
            }
            // The logoff is reached only after a failed read; the success path returns above it.
            await this.LogoffBeyond();

            return platforms;
        }

        /// <summary>
        /// Parses the semicolon-separated PlatformIdsSSH setting. For example, "5;abc;0;7" gives
        /// [5, 7], because text that does not parse and values of 0 or less are dropped.
        /// </summary>
        private List<int> ReadSSHPlatforms()
        {
            string[] platformIdsAsStrings = BeyondConfigDataAccessor.BeyondSettings.PlatformIdsSSH.Split(';');

            List<int> platformIds = new List<int>();

            foreach (string idString in platformIdsAsStrings)
            {
                int id = 0;
                try
                {
                    // Convert.ToInt32 throws on text that is not a number; the empty catch leaves
                    // id at 0, so the check below skips the entry.
                    id = Convert.ToInt32(idString);
                }
                catch { }

                if (id > 0)
                {
                    platformIds.Add(id);
                }
            }

            return platformIds;
        }

        /// <summary>
        /// Chooses SSH for platforms listed in the SSH setting and RDP for every other platform.
        /// </summary>
        private ConnectionProtocols GetPlatformProtocol(int platformID, IWin32Window owner)
        {
            // The parsed list is kept in the cache after the first call, so later edits to the
            // setting apply only once the cached list is cleared.
            if (BeyondCacheAccessor.SSHPlatformIds == null)
            {
                BeyondCacheAccessor.SSHPlatformIds = ReadSSHPlatforms();
            }

            // With no SSH platforms configured, every system becomes an RDP connection.
            if (BeyondCacheAccessor.SSHPlatformIds.Count == 0)
            {
                return ConnectionProtocols.RDP;
            }

            if (BeyondCacheAccessor.SSHPlatformIds.Contains(platformID))
            {
				return ConnectionProtocols.SSH;
			}

            return ConnectionProtocols.RDP;
        }

        /// <summary>
        /// Turns the account list into one sync parameter per distinct system or application and
        /// records which accounts belong to which system. It returns null when reading fails or
        /// anything throws.
        /// </summary>
        public async Task<List<SyncParameter>> GetManagedSystems(IWin32Window owner)
		{
			List<SyncParameter> syncList = new List<SyncParameter>();
			// A sync on the same instance again reads every system anew.
			systemAccounts.Clear();
			accountSystems.Clear();
			accountNames.Clear();

			try
			{
				// A null result from a failed read makes the foreach throw, and the catch below
				// turns that into an error message and a null return.
				List<ManagedAccount> systems = await this.ReadAllManagedAccounts(owner);

				// Counters used only for the summary log line at the end.
				int ignoredAppEntries = 0;
				int duplicateSystemEntries = 0;
				int duplicateSystemAccountEntries = 0;

				foreach (ManagedAccount system in systems)
				{
					// skip application entries
					if (system.ApplicationID > 0 && !string.IsNullOrEmpty(system.ApplicationDisplayName) &&!m_Settings.SyncRdpApps)
					{
						// Application entries are dropped only when they have both an application
						// id and a display name and SyncRdpApps is off.
						ignoredAppEntries++;
						continue;
					}

					string extId = string.Empty;
					// combine system id + app id for extend identifier
					if (system.ApplicationID > 0)
					{
						// Builds the key used as the connection's external id. For example, system
						// 12 with application 3 gives "12;3", and system 12 alone gives "12".
						// GetBeyondConnectionProperties later splits it back on ";".
						extId = system.SystemId.ToString() + ";" + system.ApplicationID.ToString();
					}
					else
					{
						extId = system.SystemId.ToString();
					}

					// The first record seen for an account sets its name, and later records of the
					// same account do not change it.
					if (!accountNames.ContainsKey(system.AccountId))
					{
						accountNames.Add(system.AccountId, (!string.IsNullOrEmpty(system.UserPrincipalName) ? system.UserPrincipalName : system.AccountName));
					}

					// Each account's system list holds each external id once, even when records
					// repeat.
					if (accountSystems.ContainsKey(system.AccountId))
					{
						if (!accountSystems[system.AccountId].Contains(extId))
						{
							accountSystems[system.AccountId].Add(extId);
						}
					}
					else
					{
						accountSystems.Add(system.AccountId, new List<string>(new string[] { extId }));
					}

					// A system that is already known produces no new connection: a new account is
					// appended to its list, and a repeated account-system pair is only counted.
					if (systemAccounts.ContainsKey(extId))
					{
						if (!systemAccounts[extId].Contains(system.AccountId))
						{
							systemAccounts[extId].Add(system.AccountId);
							duplicateSystemEntries++;
						}
						else
						{
							duplicateSystemAccountEntries++;
						}
						// Stops here so that only the first record of each external id creates a
						// SyncParameter below.
						continue;
					}
					else
					{
						// The first account of a new system starts that system's account list.
						systemAccounts.Add(extId, new List<int>(new int[] { system.AccountId }));

						// The connection protocol comes from the platform id and the SSH platform
						// setting.
						SyncParameter param = new SyncParameter()
                        {
                            NodeTypeId = BaseIds.NodeTypeIds.Connection,
                            ExternalIdentifier = extId,
                            Protocol = GetPlatformProtocol(system.PlatformID, owner),
                        };

                        // Application entries use the application display name where system
                        // entries use the system name; the mapping rules below are the same for
                        // both.
                        if (system.ApplicationID > 0)
                        {
                            switch (m_ConnSyncProperties.Mapping)
                            {
                                case BeyondFieldMapping.NameName:
                                    param.ComputerName = system.ApplicationDisplayName;
                                    param.Name = system.ApplicationDisplayName;
                                    break;
                                // The domain is appended to the name only. For example, "srv01" in
                                // "corp.local" gives the name "srv01.corp.local" and the
                                // destination "srv01".
                                case BeyondFieldMapping.NameDomain_Name:
                                    param.ComputerName = system.ApplicationDisplayName;
                                    param.Name = system.ApplicationDisplayName;
                                    if (!string.IsNullOrEmpty(system.DomainName))
                                        param.Name += "." + system.DomainName;
                                    break;
                                // The domain is appended to the destination only, so the name
                                // stays "srv01" and the destination becomes "srv01.corp.local".
                                case BeyondFieldMapping.Name_DomainDestination:
                                    param.ComputerName = system.ApplicationDisplayName;
                                    param.Name = system.ApplicationDisplayName;
                                    if (!string.IsNullOrEmpty(system.DomainName))
                                        param.ComputerName += "." + system.DomainName;
                                    break;
                                // The domain goes into the description, and both name and
                                // destination stay the bare name.
                                case BeyondFieldMapping.Name_DomainDescription:
                                    param.ComputerName = system.ApplicationDisplayName;
                                    param.Name = system.ApplicationDisplayName;
                                    param.Description = system.DomainName;
                                    break;
                            }
                            
                            // Runs after the switch and sets Name back to the display name, so for
                            // application entries only ComputerName and Description keep the
                            // effect of the mapping.
                            param.Name = system.ApplicationDisplayName;
                        }
                        else
                        {
                            switch (m_ConnSyncProperties.Mapping)
                            {
                                case BeyondFieldMapping.NameName:
                                    param.ComputerName = system.SystemName;
                                    param.Name = system.SystemName;
                                    break;
                                case BeyondFieldMapping.NameDomain_Name:
                                    param.ComputerName = system.SystemName;
                                    param.Name = system.SystemName;
                                    if (!string.IsNullOrEmpty(system.DomainName))
                                        param.Name += "." + system.DomainName;
                                    break;
                                case BeyondFieldMapping.Name_DomainDestination:
                                    param.ComputerName = system.SystemName;
                                    param.Name = system.SystemName;
                                    if (!string.IsNullOrEmpty(system.DomainName))
                                        param.ComputerName += "." + system.DomainName;
                                    break;
                                case BeyondFieldMapping.Name_DomainDescription:
                                    param.ComputerName = system.SystemName;
                                    param.Name = system.SystemName;
                                    param.Description = system.DomainName;
                                    break;
                            }
                        }
						// Only new systems reach this line, so syncList holds one entry per
						// external id.
						syncList.Add(param);
					}
				}

                this.CheckDuplicateSystemAccounts();

				// The summary counts records read, skipped applications, extra accounts on known
				// systems and repeated account-system pairs.
				if (ConfigDataAccessor.ActiveSyncLogging)
				{
					MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty,
						string.Format("Read Managed Systems complete - Read {0} entries, ignored {1} applications. Found {2} systems with different accounts and {3} systems with same account.",
								systems.Count, ignoredAppEntries, duplicateSystemEntries, duplicateSystemAccountEntries), false);
				}
			}
			catch (Exception ex)
			{
				MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.SyncErrorReadingFromBeyond, ex);
				return null;
			}

			return syncList;
		}

		private void CheckDuplicateSystemAccounts()
		{
		}

		/// <summary>
		/// Builds one credential sync parameter per distinct account id and returns null when
		/// reading fails or anything throws.
		/// </summary>
		private async Task<List<CredSyncParameter>> GetManagedAccounts(IWin32Window owner)
		{
			List<CredSyncParameter> syncList = new List<CredSyncParameter>();

			try
			{
				// Shares the paged read with the connection sync, including its single sign-in and
				// the logoff at the end.
				List<ManagedAccount> accounts = await this.ReadAllManagedAccounts(owner);

				// The list is rebuilt on each run, so only pairs from this read are stored when
				// SyncBeyondCredentials saves props.
				m_SyncProperties.AccountSystemList.Clear();

				foreach (ManagedAccount account in accounts)
				{
					// Looks for an entry already made for this account, so an account that appears
					// on several systems still yields one credential.
					CredSyncParameter syncParam = syncList.Find(cn => cn.ExternalIdentifier == account.AccountId.ToString());

					// Every account-system pair is recorded, including repeated accounts.
					// GetAccountDetailsAsCredReturn later tries these systems in turn to get a
					// password.
					if (m_SyncProperties.SyncType != BeyondSyncType.CredStore)
					{
						m_SyncProperties.AccountSystemList.Add(new CustomKeyValuePair<int, int> { Key = account.AccountId, Value = account.SystemId });
					}


					// sync login for credential list
					if (syncParam == null)
					{
						// The account id is the external id that matches the credential on later
						// syncs.
						CredSyncParameter param = new CredSyncParameter();

						param.ExternalIdentifier = account.AccountId.ToString();
						param.Name = account.AccountName;
						param.NodeTypeId = BaseIds.NodeTypeIds.Credential;

						// Only the CredStore type copies username, domain and password into the
						// tree; other types leave these fields empty.
						if (m_SyncProperties.SyncType == BeyondSyncType.CredStore)
						{
							ManagedAccountDetails details = null;
							try
							{
								// A failed detail read is reported as a warning and leaves details
								// null, and the basic account fields are used instead.
								details = await this.GetAccountDetails(account.AccountId);
							}
							catch (Exception ex)
							{
								MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Warning, string.Format("Details of managed account (ID: {0}) could not be read", account.AccountId), ex, false);
							}
						
							// Without details, username and domain come straight from the account
							// record.
							if (details == null)
							{
								param.Username = account.AccountName;
								param.Domain = account.DomainName;
							}
							else
							{
                                // Username sources in order of preference: the user principal
                                // name, then the SAM account name, then the account name. A
                                // non-empty detail domain is preferred over a domain taken from
                                // the name.
                                if (!string.IsNullOrEmpty(details.UserPrincipalName))
                                {
                                    param.Username = DomainUserHelper.GetUsernameFromDomainUsername(details.UserPrincipalName);
                                    if (!string.IsNullOrEmpty(details.DomainName))
                                    {
                                        param.Domain = details.DomainName;
                                    }
                                    else
                                        param.Domain = DomainUserHelper.GetDomainFromDomainUsername(details.UserPrincipalName);
                                    
                                }
                                else if (!string.IsNullOrEmpty(details.SAMAccountName))
                                {
                                    param.Username = DomainUserHelper.GetUsernameFromDomainUsername(details.SAMAccountName);
                                    if (!string.IsNullOrEmpty(details.DomainName))
                                    {
                                        param.Domain = details.DomainName;
                                    }
                                    else
                                        param.Domain = DomainUserHelper.GetDomainFromDomainUsername(details.SAMAccountName);
                                }
                                else
                                {
                                    // When neither form is present, the username is the plain
                                    // account name and the domain falls back from the detail
                                    // record to the account record.
                                    param.Username = account.AccountName;
                                    if (!string.IsNullOrEmpty(details.DomainName))
                                    {
                                        param.Domain = details.DomainName;
                                    }
                                    else
                                        param.Domain = account.DomainName;
                                }
                                param.Description = details.Description;
                            }

							// A password is requested for the first system this account was seen
							// on; an empty result leaves the password field unset.
							string password = await RequestCredentialPassword(account);
							if (!string.IsNullOrEmpty(password))
								param.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(password);
						}
						else
						{
							// The password is stored through the same helper as a real one,
							// applied to an empty string.
							param.Username = string.Empty;
							param.Domain = string.Empty;
							param.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(string.Empty);
						}

						syncList.Add(param);
					}
				}
			}
			catch (Exception ex)
			{
				MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.SyncErrorReadingFromBeyond, ex);
				return null;
			}

			return syncList;
		}

		/// <summary>
		/// Returns the credentials for one account at connect time, for credentials synced without
		/// the CredStore type. If no password is obtained, the result holds empty credential
		/// properties.
		/// </summary>
		public async Task<CredReturn> GetAccountDetailsAsCredReturn(BeyondSyncProperties props, int accountId)
		{
			CredReturn ret = new CredReturn();

			// "?" is the only Result value set in this method.
			ret.Result = "?";
			ret.CredProps = new CredentialsProperties();

			m_SyncProperties = props;
			this.SetLogonCredentials(props.CredentialsId);

			ManagedAccountDetails account = await GetAccountDetails(accountId);

			// Uses the account-system pairs saved at the last credential sync; an account with no
			// saved pairs gets no password request.
			List<CustomKeyValuePair<int, int>> accSys = props.AccountSystemList.FindAll(cn => cn.Key == accountId);

			string pwd = string.Empty;

			// Tries each system of the account in saved order and stops at the first one that
			// returns a password.
			foreach (CustomKeyValuePair<int, int> kv in accSys)
			{
				// Only the ids are filled in, which is all RequestCredentialPassword reads.
				ManagedAccount acc = new ManagedAccount { AccountId = kv.Key, SystemId = kv.Value };
				pwd = await RequestCredentialPassword(acc);
				if (!string.IsNullOrEmpty(pwd))
				{
                    // Same username and domain order as GetManagedAccounts. If the detail read
                    // failed, only the password is set.
                    if (account != null && !string.IsNullOrEmpty(account.UserPrincipalName))
                    {
                        ret.CredProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(account.UserPrincipalName);
                        if (!string.IsNullOrEmpty(account.DomainName))
                        {
                            ret.CredProps.Domain = account.DomainName;
                        }
                        else
                            ret.CredProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(account.UserPrincipalName);
                    }
                    else if (account != null && !string.IsNullOrEmpty(account.SAMAccountName))
                    {
                        ret.CredProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(account.SAMAccountName);
                        if (!string.IsNullOrEmpty(account.DomainName))
                        {
                            ret.CredProps.Domain = account.DomainName;
                        }
                        else
                            ret.CredProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(account.SAMAccountName);
                    }
                    else if (account != null)
                    {
						ret.CredProps.Username = account.AccountName;
                        ret.CredProps.Domain = account.DomainName;
                    }
                    // The clear-text password is stored through the password helper before being
                    // returned.
                    ret.CredProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(pwd);
					break;
				}
			}
            
			// Closes the session unless caching is enabled.
			await this.LogoffBeyond();
			return ret;
		}

		/// <summary>
		/// Reads the password belonging to an approved request id and returns null on failure.
		/// </summary>
		private async Task<string> _GetCredentialPwd(int requestId)
		{
			// The request id becomes part of the path, for example .../Credentials/57.
			HttpResponseMessage getResponse = await this.ExecuteGetRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Credentials/" + requestId.ToString());

			if (getResponse != null && getResponse.IsSuccessStatusCode)
			{
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Credential details via RequestId {0} successful", requestId), false);
                }

                string password = await getResponse.Content.ReadAsStringAsync();

				// The body arrives as a JSON string literal, which is read with its escapes. Example:
				// "\"a\\\\b\"" becomes a\b.
				if (password.StartsWith("\""))
					password = JsonConvert.DeserializeObject<string>(password);

				return password;
			}

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Credential details via RequestId {0} failed", requestId), false);
            }

			return null;
		}

		/// <summary>
		/// A password needs two calls: a POST that creates a one-minute View request, whose body is
		/// the request id, and a GET on that id. It returns an empty string if the request fails
		/// and null if the read fails.
		/// </summary>
		public async Task<string> RequestCredentialPassword(ManagedAccount acc)
		{
			string pwd = string.Empty;

			// The form body, such as "accesstype=View&systemid=12&accountid=42&durationminutes=1".
			StringContent requestContent = new StringContent(
						string.Format("accesstype={0}&systemid={1}&accountid={2}&durationminutes={3}",
						new string[] {"View",  acc.SystemId.ToString(), acc.AccountId.ToString(), "1"}), Encoding.UTF8, "application/x-www-form-urlencoded");

			HttpResponseMessage postResponse = await this.ExecutePostRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Requests", requestContent);

            if (postResponse != null && postResponse.IsSuccessStatusCode)
			{
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Credential password successful"), false);
                }

                string postResult = await postResponse.Content.ReadAsStringAsync();

                // The POST body is the numeric request id; Convert.ToInt32 throws on any other
                // body, and that exception is passed to the caller.
                int requestId = Convert.ToInt32(postResult);

                pwd = await _GetCredentialPwd(requestId);

				// When enabled, the request is checked in right after the password is read; the
				// check-in result is not used.
				if (m_SyncProperties.ExecutePasswordCheckIn)
					await this.RequestCheckIn(requestId);
            }
            else
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Credential password failed"), false);
                }
            }

			return pwd;
		}

		/// <summary>
		/// Asks the server for an SSH session and stores the returned command line under
		/// "SSH-Beyond-Command". It returns false only when the first request fails.
		/// </summary>
		public async Task<bool> RequestSshSession(int systemId, int accountId,
			ConnectionParameter connParams)
		{
			// Values below 1 are raised to 1 on the shared settings object, so the change stays
			// for later requests.
			if (m_Settings.SessionDuration < 1)
			{
				m_Settings.SessionDuration = 1;
			}

			// ConflictOption=reuse is sent with the request, and the duration is the session
			// length in minutes.
			StringContent requestContent = new StringContent(
						string.Format("accesstype=ssh&systemid={0}&accountid={1}&durationminutes={2}&ConflictOption=reuse",
						systemId, accountId, m_Settings.SessionDuration), Encoding.UTF8, "application/x-www-form-urlencoded");

            // Keeps one client for the request POST and the session POST that follows it.
            BeyondCacheAccessor.RunInTransaction = true;
            HttpResponseMessage postResponse = this.ExecutePostRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Requests", requestContent).Result;

            if (postResponse != null && postResponse.IsSuccessStatusCode)
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Ssh Session successful"), false);
                }

                string postResult = await postResponse.Content.ReadAsStringAsync();

				// Like the password request, the body is the new request id.
				int requestId = Convert.ToInt32(postResult);

				// Opens an SSH session on the request created above.
				StringContent sessionContent = new StringContent("SessionType=ssh", Encoding.UTF8, "application/x-www-form-urlencoded");

				HttpResponseMessage sessionResponse = this.ExecutePostRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Requests/" + requestId.ToString() + "/Sessions", sessionContent).Result;

				if (sessionResponse != null && sessionResponse.IsSuccessStatusCode)
				{
                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Ssh Session successful"), false);
                    }

                    string sessionResult = await sessionResponse.Content.ReadAsStringAsync();

                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Ssh Info: " + sessionResult), false);
                    }

                    RequestSessionSSH sshInfo = JsonConvert.DeserializeObject<RequestSessionSSH>(sessionResult, settings);

                    if (connParams.SpecialParameters == null)
                        connParams.SpecialParameters = new Dictionary<string, Object>();
                    
                    // Any old command is removed first, so a failed session call leaves no command
                    // under the key.
                    connParams.SpecialParameters.Remove("SSH-Beyond-Command");
                    // A leading "ssh " is removed whatever its case. For example, "ssh user@host
                    // -p 2222" becomes "user@host -p 2222".
                    if (sshInfo.Command.ToLower().StartsWith("ssh "))
                    {
                        sshInfo.Command = sshInfo.Command.Substring(4);
                    }

					// Replaces every "-p" in the command with "-P", so the example above becomes
					// "user@host -P 2222".
					sshInfo.Command = sshInfo.Command.Replace("-p", "-P");

                    connParams.SpecialParameters.Add("SSH-Beyond-Command", sshInfo.Command);
                }
			}
            else
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Ssh Session failed"), false);
                }

                return false;
            }

            // Reached after a successful first request, whether or not the session call succeeded.
            BeyondCacheAccessor.RunInTransaction = false;
            return true;
		}

		/// <summary>
		/// Creates an RDP or application session request and returns the file content for it. It
		/// returns an empty string when the request fails and null when the file read fails.
		/// </summary>
		public async Task<string> RequestRdpSession(int systemId, int accountId, int applicationId)
		{
			string result = string.Empty;

			StringContent requestContent;

			// Clamped to at least 1 minute on the shared settings, as for SSH.
			if (m_Settings.SessionDuration < 1)
			{
				m_Settings.SessionDuration = 1;
			}

			// Application id 0 selects a desktop session with accesstype=rdp; any other value
			// selects accesstype=app with the application id added.
			if (applicationId == 0)
			{
				requestContent = new StringContent(
						string.Format("accesstype=rdp&systemid={0}&accountid={1}&durationminutes={2}&ConflictOption=reuse",
						systemId, accountId, m_Settings.SessionDuration), Encoding.UTF8, "application/x-www-form-urlencoded");
			}
			else
			{
				requestContent = new StringContent(
						string.Format("accesstype=app&systemid={0}&accountid={1}&applicationid={2}&durationminutes={3}&ConflictOption=reuse",
						systemId, accountId, applicationId, m_Settings.SessionDuration), Encoding.UTF8, "application/x-www-form-urlencoded");
			}

            // Keeps one client for the request POST and the session POST in GetRdpFile.
            BeyondCacheAccessor.RunInTransaction = true;
            HttpResponseMessage postResponse = this.ExecutePostRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Requests", requestContent).Result;

            if (postResponse != null && postResponse.IsSuccessStatusCode)
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Rdp Session successful"), false);
                }

                string postResult = await postResponse.Content.ReadAsStringAsync();

				// The body is the new request id; a body that is not a number throws.
				int requestId = Convert.ToInt32(postResult);

				// The session type must match the request type: "rdpfile" for desktops and
				// "appfile" for applications.
				if (applicationId == 0)
				{
					result = await this.GetRdpFile(requestId, "rdpfile");
				}
				else
				{
					result = await this.GetRdpFile(requestId, "appfile");
				}
			}
            else
            {
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Rdp Session failed"), false);
                }
            }

            BeyondCacheAccessor.RunInTransaction = false;
            return result;
		}

		/// <summary>
		/// Opens a session of the given type on an existing request and returns the response body
		/// as file text, or null on failure.
		/// </summary>
		private async Task<string> GetRdpFile(int requestId, string sessionType)
		{
			// The body is a single form field, for example "SessionType=rdpfile".
			StringContent sessionContent = new StringContent("SessionType=" + sessionType, Encoding.UTF8, "application/x-www-form-urlencoded");

			HttpResponseMessage postResponse = await this.ExecutePostRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Requests/" + requestId.ToString() + "/Sessions", sessionContent);

			if (postResponse != null && postResponse.IsSuccessStatusCode)
			{
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Rdp File successful"), false);
                }

                string rdpContent = await postResponse.Content.ReadAsStringAsync();

				// Strips the surrounding JSON string quotes.
				if (rdpContent.StartsWith("\""))
					rdpContent = rdpContent.Substring(1);
				if (rdpContent.EndsWith("\""))
					rdpContent = rdpContent.Substring(0, rdpContent.Length - 1);

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Rdp File content: " + rdpContent), false);
                }

                // Returns the text with at most one quote removed at each end, ready for the RDP
                // file reader.
                return rdpContent;
			}

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Read Rdp File failed"), false);
            }

            return null;
		}

		/// <summary>
		/// Checks a password request back in so it does not run until it expires. It returns false
		/// when no response arrives.
		/// </summary>
		private async Task<bool> RequestCheckIn(int requestId)
		{
			// PUT with the JSON literal null as its body, as for sign-in and sign-out.
			StringContent requestContent = new StringContent(JsonConvert.SerializeObject(null));
			requestContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

			// The request id becomes part of the path, for example .../Requests/57/CheckIn.
			HttpResponseMessage response = await this.ExecutePutRequest(m_Settings.BaseUrl + "/BeyondTrust/api/public/v3/Requests/" + requestId.ToString() + "/CheckIn", requestContent);

			if (response == null)
				return false;

            if (ConfigDataAccessor.ActiveSyncLogging)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, string.Empty, string.Format("Request CheckIn {0} {1}", requestId, response.IsSuccessStatusCode), false);
            }
            // Any 2xx status counts as a successful check-in.
            return response.IsSuccessStatusCode;
		}

	}

}
