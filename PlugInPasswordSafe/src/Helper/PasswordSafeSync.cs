/*
 * Connects a folder to a PsrApi server, turns its login containers into credential records for
 * CredSyncHelper, and answers single-credential lookups by container id. SyncPasswordSafe checks
 * the settings, calls GetPasswords, syncs the list inside a DataAccessor transaction and saves the
 * updated settings. GetPasswords and GetCredentialsFromPasswordSafe both get their session from
 * LogonAndGetPsrApi. That session is cached in static fields together with the host, database and
 * credential id it was opened for, so calls with the same settings reuse it. SessionExpired,
 * LogoutPasswordSafe and the error paths clear it.
 */
using CloudAdminAPI;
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
using PlugInPasswordSafe.DataObjects;
using PlugInPasswordSafe.Properties;
using PsrApi;
using PsrApi.Data;
using PsrApi.Data.Behaviours;
using PsrApi.Data.Enums;
using PsrApi.Internals.AuthFlow.Data;
using PsrApi.Managers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PlugInPasswordSafe.Helper
{
    public class PasswordSafeSync
    {
        /// <summary>
        /// Parent window for the credential prompt in LogonAndGetPsrApi; it is set on each
        /// SyncPasswordSafe call, so a lookup through GetCredentialsFromPasswordSafe uses whatever
        /// owner the last sync left.
        /// </summary>
        private static IWin32Window m_Owner;

        /// <summary>
        /// Session shared by every method here; null means the next call must log on.
        /// </summary>
        private static PsrApi.PsrApi psrApi = null;

        /// <summary>
        /// Server, database and credential id the cached session logged on with.
        /// </summary>
        private static Tuple<string, string, Guid> psrApiLogon = null;

        #region "Password Safe sync"
        /// <summary>
        /// Returns true once the children are synced and the settings saved. It returns false on a
        /// missing host or database, a failed or cancelled read, or any exception. props is changed
        /// in place: LastSync receives the UTC time of this sync.
        /// </summary>
        public static async Task<bool> SyncPasswordSafe(IWin32Window owner, Guid startItemId, PasswordSafeSyncProperties props, bool showMessage = true)
        {
            m_Owner = owner;

            if (String.IsNullOrEmpty(props.HostIp) || String.IsNullOrEmpty(props.Database))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, global::PlugInPasswordSafe.Properties.Resources.OneOrMoreFieldsNotSpecified);
                return false;
            }

            try
            {
                // Read into credsync format
                List<CredSyncParameter> syncList = await GetPasswords(props);
                // Null means logon or reading failed or was cancelled; no transaction has been
                // started yet, so nothing needs rolling back.
                if (syncList == null)
                    return false;

                SyncOptions syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                // With SyncType equal to Import this is false and the usernames, domains and
                // passwords read by GetPasswords are stored; for any other value it is true and
                // GetPasswords has already blanked those three fields.
                syncOptions.ResolveCredExternal = props.SyncType != (int)SyncOptions.SyncTypes.Import;

                IBaseItem startItem = DataAccessor.BaseItemGet(startItemId);

                // All changes made by SyncSubObjects run in one transaction; an exception lands in
                // the catch, which ends it with false.
                DataAccessor.StartTransaction();
                Dictionary<Guid, string> extIdTable = null;
                CredSyncHelper.SyncSubObjects(owner, startItem, syncList, syncOptions, CredSyncColumns.GetSyncColumns(), ref extIdTable, "PasswordSafe", showMessage);
                DataAccessor.EndTransaction(true);

                //Save last sync date in container properties and create new XML
                props.LastSync = DateTime.UtcNow;

                // LastSync was set just above, so the XML written here records this sync time.
                PropertiesItemData aItemData = new PropertiesItemData();
                aItemData.ItemId = startItemId;
                aItemData.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_PasswordSafe;
                aItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(PasswordSafeSyncProperties), props);
                DataAccessor.PropertiesSet(startItem, aItemData);

                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception)
            {
                DataAccessor.EndTransaction(false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the cached session if still logged in to the folder's server and database with its
        /// credential, otherwise logs on anew; returns null if the user cancels the credential prompt
        /// or any step throws.
        /// </summary>
        private static async Task<PsrApi.PsrApi> LogonAndGetPsrApi(PasswordSafeSyncProperties props)
        {
            // Reuse needs a LoggedIn session opened for exactly this host, database and credential
            // id, compared component by component. Returning here also keeps SessionExpired from
            // being subscribed twice.
            if (psrApi != null && psrApi.SessionState == PsrSessionState.LoggedIn && Tuple.Create(props.HostIp, props.Database, props.CredentialsId).Equals(psrApiLogon))
                return psrApi;

            try
            {
                CredentialsParameter credProp = null;
                // An empty id, or a null result from GetCredentials, falls through to the username
                // and password dialog below.
                if (!props.CredentialsId.Equals(Guid.Empty))
                {
                    credProp = StandardItemHelper.GetCredentials(props.CredentialsId);
                }

                string strUser = String.Empty;
                string userpwd = String.Empty;
                if (credProp == null)
                {
                    using (UsernamePwdDialog aDlg = new UsernamePwdDialog())
                    {
                        aDlg.SetLabels(Resources.SetAccessCred_Title, Resources.SetAccessCred_Info);
                        // Cancelling returns null without an exception, so nothing is logged and
                        // the caller gets a null session.
                        if (aDlg.ShowDialog(m_Owner) != DialogResult.OK)
                            return null;

                        userpwd = aDlg.Password;
                        strUser = aDlg.Username;
                    }
                }
                else
                {
                    strUser = credProp.CredentialsProperties.Username;
                    // With AlwaysPromptForPassword set, userpwd stays empty and the password field
                    // is asked for in the authentication loop instead.
                    if (!credProp.CredentialsProperties.AlwaysPromptForPassword)
                        userpwd = prileno.vSIT2.vSecureIT2.GetClearTextPassword(credProp.CredentialsProperties.Password);
                }

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Ellavan Sync", "Initialize PsrApi", false);
                }

                // psrApiLogon and the SessionExpired subscription are only set after the loop
                // succeeds; on failure the catch clears psrApi again.
                psrApi = new PsrApi.PsrApi(props.HostIp);

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Ellavan Sync", "Start Authentication workflow", false);
                }

                var authFlow = psrApi.AuthenticationManagerV2.StartNewAuthentication(props.Database, strUser);
                
                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Ellavan Sync", "Start Login", false);
                }

                await authFlow.StartLogin();
                
                // Each pass takes the next requirement, uses only its first possible
                // authentication and fills every field, repeating until IsAuthenticated is true.
                while (!authFlow.IsAuthenticated)
                {
                    if (ConfigDataAccessor.ActiveSyncLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Ellavan Sync", "Auth Flow - Next requirement found", false);
                    }

                    var requirement = authFlow.GetNextRequirement();

                    var selectedRequirement = requirement.PossibleRequirements.FirstOrDefault() as DynamicFillableAuthentication;

                    foreach (var field in selectedRequirement.Fields)
                    {
                        if (ConfigDataAccessor.ActiveSyncLogging)
                        {
                            MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Ellavan Sync", "Requirement field - '" + field.Key + "'", false);
                        }

                        // A field keyed "Password" is filled from userpwd when one is known. A
                        // field keyed "OTP", or the password when userpwd is empty, opens a
                        // PasswordDialog labelled with the key.
                        if (field.Key.ToLower() == "password" && !String.IsNullOrEmpty(userpwd))
                        {
                            field.Value = userpwd;
                        }
                        else
                        {
                            using (PasswordDialog aDlg = new PasswordDialog(false))
                            {
                                aDlg.CustomTitle = Resources.MFAAuth_Title;
                                aDlg.CustomPWLabel = field.Key;
                                // On cancel the field keeps its value, and Authenticate is still
                                // called.
                                if (aDlg.ShowDialog() == DialogResult.OK)
                                {
                                    field.Value = aDlg.Password;
                                }
                            }
                        }
                    }
                    // Authenticate runs once per requirement, after all its fields are filled.
                    await authFlow.Authenticate(selectedRequirement);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the flow drops the half-built session, so the next call starts
                // with a fresh logon.
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "Error on logon to Password Secure", ex);
                psrApi = null;
                return null;
            }

            // Subscribed only after success, once per new instance, so an expiry clears the cache
            // and forces a new logon.
            psrApi.SessionExpired += PsrApi_SessionExpired;
            psrApiLogon = Tuple.Create(props.HostIp, props.Database, props.CredentialsId);

            return psrApi;
        }

        /// <summary>
        /// Unhooks itself and clears the session; psrApiLogon keeps its old value, but the cache
        /// check also requires a non-null session.
        /// </summary>
        private static void PsrApi_SessionExpired(object sender, EventArgs e)
        {
            psrApi.SessionExpired -= PsrApi_SessionExpired;
            psrApi = null;

        }

        /// <summary>
        /// Logs out and clears the cached session if there is one; otherwise it does nothing. It
        /// always returns true.
        /// </summary>
        public static async Task<bool> LogoutPasswordSafe()
        {
            if (psrApi != null)
            {
                await psrApi.AuthenticationManagerV2.Logout();
                psrApi = null;
            }
            return true;
        }

        /// <summary>
        /// Returns one CredSyncParameter per login container that yields a name, or null if logon
        /// or listing fails. A failure on a single container is logged, and that container is
        /// skipped.
        /// </summary>
        private static async Task<List<CredSyncParameter>> GetPasswords(PasswordSafeSyncProperties props)
        {
            FenranoSettings aSettings = FenranoConfigDataAccessor.FenranoSettings;

            // The default name mapping "Description;Beschreibung" splits into two names; an item
            // is taken as the name when its Name equals either one exactly.
            var nameFields   = aSettings.MappingName.Split(   new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            var descFields   = aSettings.MappingDescription.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            var domainFields = aSettings.MappingDomain.Split( new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            var userFields   = aSettings.MappingUsername.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            var pwdFields    = aSettings.MappingPassword.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);

            List<CredSyncParameter> syncList = new List<CredSyncParameter>();
            try
            {
                // A cancelled prompt gives null here, and the next line then throws into the outer
                // catch, so the method returns null.
                var psrApi = await LogonAndGetPsrApi(props);

                var manager = psrApi.ContainerManager;

                PsrContainerListFilter filter = await manager.GetContainerListFilter(PsrContainerType.Login, true);
                IEnumerable<PsrContainer> containers = await manager.GetContainerList(PsrContainerType.Login, filter);

                var count = 0;
                var countAdded = 0;
                foreach (var container in containers)
                {
                    count++;
                    var param = new CredSyncParameter();
                    try
                    {
                        // Set first so that an error on a later item can still name the container
                        // in the log message.
                        param.ExternalIdentifier = container.Id.ToString();
                        param.NodeTypeId         = NodeTypeIds.Credential;

                        foreach (var item in container.Items)
                        {
                            // The name check stands alone, so one item can fill the name and also
                            // one field below. The rest form a chain with priority description,
                            // domain, username, password. When several items match the same list,
                            // the last one wins.
                            if (nameFields.Contains(item.Name))
                            {
                                param.Name = item.Value;
                            }

                            if (descFields.Contains(item.Name))
                            {
                                param.Description = item.Value;
                            }
                            else if (domainFields.Contains(item.Name))
                            {
                                param.Domain = item.Value;
                            }
                            else if (userFields.Contains(item.Name))
                            {
                                param.Username = item.Value;
                            }
                            else if (pwdFields.Contains(item.Name))
                            {
                                // Password-typed items are decrypted through the manager, and
                                // other items matching a password name are taken as stored. Both
                                // pass through SetClearTextPassword.
                                if (item.ContainerItemType == PsrContainerItemType.Password)
                                {
                                    string pw = await manager.DecryptContainerItem(item, "");
                                    param.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(pw);
                                }
                                else
                                {
                                    param.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(item.Value);
                                }
                            }
                        }

                        // For any sync type other than Import, password, username and domain are
                        // blanked after being read, so only names, descriptions and ids leave this
                        // method.
                        if (props.SyncType != (int)SyncOptions.SyncTypes.Import)
                        {
                            param.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(string.Empty);
                            param.Username = string.Empty;
                            param.Domain   = string.Empty;
                        }

                        // Containers without a mapped name are dropped. For example, 10 containers
                        // of which 2 lack a name item give count 10 and countAdded 8.
                        if (!String.IsNullOrEmpty(param.Name))
                        {
                            countAdded++;
                            syncList.Add(param);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "Error reading password details - ID: " + param.ExternalIdentifier + " - Name: " + param.Name, ex);
                    }
                }

                if (ConfigDataAccessor.ActiveSyncLogging)
                {
                    MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, "Ellavan Sync", $"Found {count} password records - {countAdded} could be used for sync.", false);
                }

            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "Error reading from Password Secure", ex);
                // The try-block local of the same name is out of scope here, so this clears the
                // static session and the next call logs on again.
                psrApi = null;
                return null;
            }
            return syncList;
        }

        #endregion

        #region "Handle External credentials call"

        /// <summary>
        /// Looks up one container by its Guid string and fills CredReturn with its domain, username
        /// and password. Result becomes "!" on success. It stays "?" with ErrorMessage set on any
        /// exception, including an id that is not a valid Guid.
        /// </summary>
        public static async Task<CredReturn> GetCredentialsFromPasswordSafe(PasswordSafeSyncProperties props, string id)
        {
            CredReturn ret = new CredReturn();
            ret.Result = "?";
            ret.CredProps = new CredentialsProperties();
            try
            {
                var psrApi = await LogonAndGetPsrApi(props);
                var manager = psrApi.ContainerManager;

                var container = await manager.GetContainer(new Guid(id));

                FenranoSettings aSettings = FenranoConfigDataAccessor.FenranoSettings;

                var domainFields   = aSettings.MappingDomain.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var userFields     = aSettings.MappingUsername.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var pwdFields      = aSettings.MappingPassword.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Uses the same domain, username and password mappings and priority as
                // GetPasswords; names and descriptions are not read here.
                foreach (var item in container.Items)
                {
                    if (domainFields.Contains(item.Name))
                    {
                        ret.CredProps.Domain = item.Value;
                    }
                    else if (userFields.Contains(item.Name))
                    {
                        ret.CredProps.Username = item.Value;
                    }
                    else if (pwdFields.Contains(item.Name))
                    {
                        if (item.ContainerItemType == PsrContainerItemType.Password)
                        {
                            string pw = await manager.DecryptContainerItem(item, "");
                            ret.CredProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(pw);
                        }
                        else
                        {
                            ret.CredProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(item.Value);
                        }
                    }
                }

                // The session is logged out after each lookup, but the static field keeps it, so a
                // later call reuses it only if SessionState still reports LoggedIn.
                await psrApi.AuthenticationManagerV2.Logout();

                ret.Result = "!";
            }
            catch (Exception ex)
            {
                ret.ErrorMessage = ex.Message;
                // As in GetPasswords, this clears the static session.
                psrApi = null;
            }

            return ret;
        }

        #endregion
    }
}
