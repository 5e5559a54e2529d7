/*
 * Imports credentials from Bitwarden by running its command-line executable, found through the
 * global settings, once for each step and parsing what it prints. SyncBitwarden checks the inputs.
 * CreateBitwardenSourceStructureList then logs on, turns the private group and the organizations
 * into folder entries, nests login items under them and logs off. The resulting tree goes to
 * CredSyncHelper inside a transaction, and the sync time is saved on the start item.
 * GetCredentialsFromBitwarden uses the same logon and logoff to fetch one item's username and
 * password. One Process and one ProcessStartInfo are shared by all of these calls: LogonBitwarden
 * assigns the start info and sets the executable path, and later steps only change its Arguments
 * before starting again, so LogonBitwarden must run first.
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
using Newtonsoft.Json;
using PlugInBitwarden.DataObjects;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static PlugInBitwarden.DataObjects.BitwardenSyncProperties;
namespace PlugInBitwarden.Helper
{
    public class BitwardenSync
    {
        private BitwardenSettings m_Settings;
        private IWin32Window m_Owner;
        /// <summary>
        /// Maps an organization id, or m_ExternalIdPrivateFolder for the private entry, to its
        /// folder entry; ReadOrgsFromBitwarden rebuilds it and ReadCredentialsFromBitwarden uses it
        /// to place each item.
        /// </summary>
        private Dictionary<string, CredSyncParameter> m_OrgList;

        /// <summary>
        /// Reused for every invocation of the executable; each call reads the output and waits for
        /// exit before the next Start.
        /// </summary>
        private Process process = new Process();
        private ProcessStartInfo psi = new ProcessStartInfo();
        /// <summary>
        /// External identifier of the private folder entry; it is also handed to SyncOptions as the
        /// personal folder identifier, so both sides use the same key.
        /// </summary>
        private string m_ExternalIdPrivateFolder = "PrivateBW";

        public BitwardenSync()
        {
            // The settings are read once here, so a path changed later is seen only by a new
            // instance.
            this.m_Settings = Helper.BitwardenConfigDataAccessor.BitwardenSettings;
        }

        public bool SyncBitwarden(IWin32Window owner, Guid startItemId, BitwardenSyncProperties props, bool showMessage = true)
        {
            // Checked first, so no credential lookup or password prompt happens when the
            // executable cannot be run.
            if (string.IsNullOrEmpty(this.m_Settings.Path) || !File.Exists(this.m_Settings.Path))
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, global::PlugInBitwarden.Properties.Resources.SyncErrorEnvironmentNoBwPath);
                return false;
            }

            // Any 2FA method needs a code because LogonBitwarden passes it with --code; an empty
            // code stops the sync here, before any process starts.
            if (props.TwoFactorAuth != BitwardenSyncProperties.TwoFactorAuthTypes.None)
            {
                if (string.IsNullOrEmpty(props.TwoFactorCode))
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, global::PlugInBitwarden.Properties.Resources.SyncErrorNo2FaCode);
                    return false;
                }
            }

            var credentials = StandardItemHelper.GetCredentials(props.CredentialsId);

            if (credentials is null)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, CloudAdminResources.Resources.SyncErrorReadingCreds);
                return false;
            }

            // A credential flagged AlwaysPromptForPassword gets its password typed in here rather
            // than read from storage.
            if (credentials.CredentialsProperties.AlwaysPromptForPassword)
            {
                // No prompt is possible in silent mode or without an owner window, so the sync
                // stops without a message.
                if (ConfigDataAccessor.RunInSilentMode || owner is null)
                {
                    return false;
                }

                using (PasswordDialog dlg = new PasswordDialog(false))
                {
                    dlg.CustomTitle = string.Format(CloudAdminResources.Resources.SyncEnterPwdForCred, credentials.BaseItem.Text);

                    if (dlg.ShowDialog(owner) != DialogResult.OK)
                    {
                        return false;
                    }

                    // Kept in CredPwd for LogonBitwarden, which uses it instead of the stored
                    // password for such credentials.
                    props.CredPwd = dlg.Password;
                }
            }

            this.m_Owner = owner;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var startItem = DataAccessor.BaseItemGet(startItemId);

                var sourceList = new List<CredSyncParameter>();

                // Logs on, reads organizations and items, and logs off; it reports its own errors,
                // so this method returns false without another message.
                if (!CreateBitwardenSourceStructureList(owner, startItem, props, ref sourceList))
                {
                    return false;
                }

                SyncOptions syncOptions = new SyncOptions();
                syncOptions.DeleteOption = props.DeleteOption;
                syncOptions.ImportOnly = false;
                // Any sync type other than Import sets ResolveCredExternal.
                syncOptions.ResolveCredExternal = (props.SyncType != (int)SyncOptions.SyncTypes.Import);
                // The exclusions mirror the entries that ReadOrgsFromBitwarden created: without
                // SyncPrivateItems there is no Private entry, and without SyncPublicItems there
                // are no organization entries.
                syncOptions.ExcludePersonalFolder = !props.SyncPrivateItems;
                syncOptions.ExcludePublicFolders = !props.SyncPublicItems;
                syncOptions.PersonalFolderExternalIdentifier = m_ExternalIdPrivateFolder;

                // Changes made by SyncSubObjects are committed by EndTransaction(true), or
                // discarded by EndTransaction(false) in the catch block.
                DataAccessor.StartTransaction();

                // Passed by ref for SyncSubObjects to fill.
                Dictionary<Guid, string> createdItems = null;

                CredSyncHelper.SyncSubObjects(owner, startItem, sourceList, syncOptions, CredSyncColumns.GetSyncColumns(), ref createdItems, "Bitwarden", showMessage);

                // Save last sync time
                DataAccessor.EndTransaction(true);
                // LastSync is set only after the commit; then the whole props object, minus the
                // XmlIgnore CredPwd, is stored as XML on the start item under the Bitwarden sync
                // property.
                props.LastSync = DateTime.UtcNow;
                PropertiesItemData itemData = new PropertiesItemData();
                itemData.ItemId = startItemId;
                itemData.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Bitwarden;
                itemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BitwardenSyncProperties), props);
                DataAccessor.PropertiesSet(startItem, itemData);

                if (!ConfigDataAccessor.RunInSilentMode)
                {
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
                }

            }
            catch (Exception)
            {
                // Any exception rolls back the transaction and turns into a false result without a
                // message.
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early return when building the source
                // list fails.
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Logs on with the configured method and returns the session key parsed from the tool's
        /// output, or an empty string when the logon failed. If the error says the user is already
        /// logged in and the user answers Yes, it logs out and calls itself again with the same
        /// props; answering No leads to the error message and an empty key.
        /// </summary>
        public string LogonBitwarden(IWin32Window owner, BitwardenSyncProperties props)
        {
            string sessionKey = string.Empty;
            // Set on this process's environment so the started executable can read the client id
            // and secret.
            Environment.SetEnvironmentVariable("BW_CLIENTID", props.ClientId);
            Environment.SetEnvironmentVariable("BW_CLIENTSECRET", props.ClientSecret);
            // Get the credentials object
            var credentials = StandardItemHelper.GetCredentials(props.CredentialsId);

            // Redirecting both streams lets the code read the session key and the errors;
            // UseShellExecute must be false for redirection and for custom environment variables.
            psi.FileName = this.m_Settings.Path;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.CreateNoWindow = true;
            if (props.LoginMethod == BitwardenSyncProperties.LoginMethodTypes.UsernamePwd)
            {
                // The username is quoted so that spaces or quotes keep it a single argument; the
                // password stays off the command line, because --passwordenv names BW_PASSWORD,
                // which is set just below in the start info's environment.
                psi.Arguments = "login " + QuoteArgument(credentials.CredentialsProperties.Username) + " --passwordenv BW_PASSWORD";
                if (props.TwoFactorAuth != BitwardenSyncProperties.TwoFactorAuthTypes.None)
                {
                    // The enum's integer goes to --method and the quoted code to --code, for
                    // example Authenticator gives "--method 0".
                    psi.Arguments += " --method " + ((int)props.TwoFactorAuth).ToString() + " --code " + QuoteArgument(props.TwoFactorCode);
                }
                // For always-prompt credentials the typed CredPwd is used; otherwise the stored
                // password is turned into clear text.
                psi.EnvironmentVariables["BW_PASSWORD"] = credentials.CredentialsProperties.AlwaysPromptForPassword ? props.CredPwd : prileno.vSIT2.vSecureIT2.GetClearTextPassword(credentials.CredentialsProperties.Password);
                process.StartInfo = psi;
                process.Start();
                // The child received its environment at Start, so removing the variable here keeps
                // the password out of later starts that reuse psi, such as logout and list.
                psi.EnvironmentVariables.Remove("BW_PASSWORD");
                // Both streams are read to the end before WaitForExit, so the child cannot block
                // on a full pipe.
                string output = process.StandardOutput.ReadToEnd();
                string err = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Empty standard error counts as a successful login.
                if (err.Length == 0)
                {
                    // Takes the text between BW_SESSION=" and the next quote; output containing
                    // BW_SESSION="abc123" yields abc123.
                    sessionKey = output.Substring(output.IndexOf("BW_SESSION=") + "BW_SESSION=\"".Length);
                    sessionKey = sessionKey.Substring(0, sessionKey.IndexOf("\""));
                }
                else
                {
                    // Only this error text offers a retry; all other errors, and a declined retry,
                    // end in the error message below.
                    if (err.Contains("already logged in"))
                    {
                        var res = MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, "Example Remote Desktop 2025 (ARM64)", global::PlugInBitwarden.Properties.Resources.SyncErrorAlreadyLoggedIn, true, MessageBoxButtons.YesNo);
                        if (res == DialogResult.Yes)
                        {
                            this.LogoffBitwarden(owner);
                            return this.LogonBitwarden(owner, props);
                        }
                    }
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, err);
                }
            }
            else if (props.LoginMethod == BitwardenSyncProperties.LoginMethodTypes.ClientIdSecret)
            {
                // The --apikey login takes no username or password; the credential's password is
                // used afterwards for the unlock step.
                psi.Arguments = "login --apikey";
                if (props.TwoFactorAuth != BitwardenSyncProperties.TwoFactorAuthTypes.None)
                {
                    psi.Arguments += " --method " + ((int)props.TwoFactorAuth).ToString() + " --code " + QuoteArgument(props.TwoFactorCode);
                }
                psi.RedirectStandardInput = true;
                process.StartInfo = psi;
                process.Start();
                string output = process.StandardOutput.ReadToEnd();
                string err = process.StandardError.ReadToEnd();
                process.WaitForExit();

                // process.StartInfo still refers to psi, so changing its Arguments is enough for
                // the second start to run unlock.
                psi.Arguments = "unlock";
                psi.RedirectStandardInput = true;
                process.Start();

                System.Threading.Thread.Sleep(500);

                // The password goes to the child through standard input; closing the writer ends
                // that input so unlock can finish and ReadToEnd can return.
                StreamWriter sw = process.StandardInput;
                sw.WriteLine(credentials.CredentialsProperties.AlwaysPromptForPassword ? props.CredPwd : prileno.vSIT2.vSecureIT2.GetClearTextPassword(credentials.CredentialsProperties.Password));
                sw.Close();
                output = process.StandardOutput.ReadToEnd();
                err = process.StandardError.ReadToEnd();
                process.WaitForExit();

                // Success when stderr is empty or stdout contains "unlocked", so text on stderr
                // does not count as a failure once stdout reports the unlock.
                if (err.Length == 0 || output.Contains("unlocked"))
                {
                    if (ConfigDataAccessor.ActiveLogging)
                    {
                        // The session value is masked before logging, so BW_SESSION="abc" is
                        // logged as BW_SESSION="***".
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, "Bitwarden Login-Return", Regex.Replace(output, "BW_SESSION=\"[^\"]*\"", "BW_SESSION=\"***\""), false);
                    }

                    // Same extraction as in the username and password path.
                    sessionKey = output.Substring(output.IndexOf("BW_SESSION=") + "BW_SESSION=\"".Length);
                    sessionKey = sessionKey.Substring(0, sessionKey.IndexOf("\""));
                }
                else
                {
                    if (err.Contains("already logged in"))
                    {
                        var res = MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, "Example Remote Desktop 2025 (ARM64)", global::PlugInBitwarden.Properties.Resources.SyncErrorAlreadyLoggedIn, true, MessageBoxButtons.YesNo);
                        if (res == DialogResult.Yes)
                        {
                            this.LogoffBitwarden(owner);
                            return this.LogonBitwarden(owner, props);
                        }
                    }
                    if (ConfigDataAccessor.ActiveLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Error Login: " + err, output);
                    }
                    else
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Error Login: " + err);
                    }
                }
            }
            // Stays empty unless one of the branches parsed a key.
            return sessionKey;
        }

        /// <summary>
        /// Quotes one value for the Windows command line so it arrives as a single argument.
        /// Backslashes are counted and written out only once the next character is known: they are
        /// doubled plus one before a quote, doubled before the closing quote and kept as they are
        /// elsewhere. For example, a\"b becomes "a\\\"b" and C:\dir\ becomes "C:\dir\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Null or empty yields a quoted empty string, so the option still receives an
            // argument.
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }

            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    // Each pending backslash is doubled, and one more escapes the quote itself.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                sb.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so that the closing quote is not escaped.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Runs logout with the shared start info, so LogonBitwarden must have run first; returns
        /// true when stderr is empty, otherwise reports the error and returns false.
        /// </summary>
        private bool LogoffBitwarden(IWin32Window owner)
        {
            psi.Arguments = "logout";
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            string err = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (err.Length == 0)
            {
                return true;
            }
            if (ConfigDataAccessor.ActiveLogging)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Error Logout: " + err, output);
            }
            else
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Error Logout: " + err);
            }
            return false;
        }

        /// <summary>
        /// Fills syncList with folder entries for the private group and the organizations, with
        /// login items nested under them. Returns false when no session was obtained, or after
        /// reporting any exception thrown by a step. Organizations must be read before credentials
        /// because credentials are placed through m_OrgList.
        /// </summary>
        public bool CreateBitwardenSourceStructureList(IWin32Window owner, IBaseItem startItem, BitwardenSyncProperties props, ref List<CredSyncParameter> syncList)
        {
            try
            {
                string session = this.LogonBitwarden(owner, props);
                if (!String.IsNullOrEmpty(session))
                {
                    // Read organisations
                    this.ReadOrgsFromBitwarden(owner, props, startItem, session, ref syncList);
                    // Credentials
                    this.ReadCredentialsFromBitwarden(owner, props, startItem, session, ref syncList);
                    // Logoff
                    this.LogoffBitwarden(owner);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists folders and adds one folder entry for each, marked personal like the start item;
        /// errors on stderr are reported, but entries already added are kept.
        /// </summary>
        private void ReadFoldersFromBitwarden(IWin32Window owner, BitwardenSyncProperties props, IBaseItem startItem, string session, ref List<CredSyncParameter> syncList)
        {
            psi.Arguments = "list folders --session " + QuoteArgument(session);
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            string err = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (output.Length > 0)
            {
                var folders = JsonConvert.DeserializeObject<List<BwFolder>>(output);
                foreach (var folder in folders)
                {
                    CredSyncParameter csp = new CredSyncParameter();
                    csp.NodeTypeId = NodeTypeIds.FolderCredentials;
                    csp.Personal = startItem.Private;
                    csp.Name = folder.name;
                    csp.ExternalIdentifier = folder.id;
                    syncList.Add(csp);
                }
            }
            if (err.Length > 0)
            {
                if (ConfigDataAccessor.ActiveLogging)
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Read Folders error: " + err, output);
                }
                else
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, err);
                }
            }
        }

        private void ReadOrgsFromBitwarden(IWin32Window owner, BitwardenSyncProperties props, IBaseItem startItem, string session, ref List<CredSyncParameter> syncList)
        {

            // The old map is emptied and then replaced by a new one, so no entry from a previous
            // sync carries over.
            if (this.m_OrgList != null)
            {
                this.m_OrgList.Clear();
            }

            this.m_OrgList = new Dictionary<string, CredSyncParameter>();

            // The private entry is always personal, whatever the start item is, and is keyed by
            // m_ExternalIdPrivateFolder for items without an organization.
            if (props.SyncPrivateItems)
            {
                // Add private items
                CredSyncParameter csp = new CredSyncParameter();
                csp.NodeTypeId = NodeTypeIds.FolderCredentials;
                csp.Personal = true;
                csp.Name = "Private";
                csp.ExternalIdentifier = m_ExternalIdPrivateFolder;
                syncList.Add(csp);
                this.m_OrgList.Add(m_ExternalIdPrivateFolder, csp);
            }

            if (props.SyncPublicItems)
            {
                psi.Arguments = "list organizations --session " + QuoteArgument(session);
                process.Start();
                string output = process.StandardOutput.ReadToEnd();
                string err = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (output.Length > 0)
                {
                    if (ConfigDataAccessor.ActiveLogging)
                    {
                        // Logs the raw organization JSON when logging is active.
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, "", "Deserialize Orgs", output);
                    }

                    var orgs = JsonConvert.DeserializeObject<List<BwOrg>>(output);

                    foreach (var org in orgs)
                    {
                        CredSyncParameter csp = new CredSyncParameter();
                        csp.NodeTypeId = NodeTypeIds.FolderCredentials;
                        csp.Personal = startItem.Private;
                        csp.Name = org.name;
                        csp.ExternalIdentifier = org.id;
                        // Dictionary.Add throws on a repeated organization id; that exception ends
                        // CreateBitwardenSourceStructureList with false.
                        this.m_OrgList.Add(org.id, csp);

                        syncList.Add(csp);
                    }
                }
                if (err.Length > 0)
                {
                    if (ConfigDataAccessor.ActiveLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Read Orgs error: " + err, output);
                    }
                    else
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Read Orgs error: " + err);
                    }
                }
            }
        }

        /// <summary>
        /// Lists all items and nests each login item under the folder entry of its organization, or
        /// under the private entry. It adds nothing to syncList itself, so items reach the sync
        /// only through their parent's Childs.
        /// </summary>
        private void ReadCredentialsFromBitwarden(IWin32Window owner, BitwardenSyncProperties props, IBaseItem startItem, string session, ref List<CredSyncParameter> syncList)
        {
            psi.Arguments = "list items --session " + QuoteArgument(session);
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            string err = process.StandardError.ReadToEnd();
            process.WaitForExit();
            if (output.Length > 0)
            {
                if (ConfigDataAccessor.ActiveLogging)
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, "", "Deserialize Creds");
                }

                var creds = JsonConvert.DeserializeObject<List<BwItem>>(output);

                if (ConfigDataAccessor.ActiveLogging)
                {
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, "", $"{creds.Count} credentials returned");
                }

                foreach (var cred in creds)
                {
                    if (ConfigDataAccessor.ActiveLogging)
                    {
                        MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, "", $"Item {cred.name} - type {cred.type}");
                    }

                    // Only type 1 items become credentials; items of any other kind are skipped.
                    if (cred.type == 1) // Logon item
                    {
                        CredSyncParameter csp = new CredSyncParameter();
                        csp.NodeTypeId = NodeTypeIds.Credential;
                        csp.Personal = startItem.Private;
                        csp.Name = cred.name;
                        csp.Description = (string.IsNullOrEmpty(cred.notes) ? string.Empty : cred.notes);

                        // A domain-qualified login name is split into username and domain by
                        // DomainUserHelper.
                        csp.Username = DomainUserHelper.GetUsernameFromDomainUsername(cred.login.username);
                        csp.Domain = DomainUserHelper.GetDomainFromDomainUsername(cred.login.username);

                        // An empty password leaves csp.Password unset instead of wrapping an empty
                        // string.
                        if (!string.IsNullOrEmpty(cred.login.password))
                        {
                            csp.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(cred.login.password);
                        }

                        csp.ExternalIdentifier = cred.id;

                        // A missing key throws KeyNotFoundException, which is swallowed so org
                        // stays null. This happens when that group's sync is turned off, for
                        // example an organization item while SyncPublicItems is false.
                        CredSyncParameter org = null;
                        try
                        {
                            if (string.IsNullOrEmpty(cred.organizationId))
                            {
                                // a private credential
                                org = this.m_OrgList[m_ExternalIdPrivateFolder];
                            }
                            else
                            {
                                org = this.m_OrgList[cred.organizationId];
                            }
                        }
                        catch (Exception)
                        {
                        }

                        if (org is null)
                        {
                            if (ConfigDataAccessor.ActiveLogging)
                            {
                                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Information, "", $"Item {cred.name} - no organisation found - continue without item");
                            }
                        }
                        else
                        {
                            // Childs is created on first use, so folders without items keep a null
                            // list.
                            if (org.Childs is null)
                            {
                                org.Childs = new List<CredSyncParameter>();
                            }
                            org.Childs.Add(csp);
                        }
                    }
                }
            }

            // Errors are reported even when some items were read and nested.
            if (err.Length > 0)
            {
                MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Question, global::PlugInBitwarden.Properties.Resources.SyncErrorReadingFromBitwarden, "Read credentials error: " + err);
            }
        }

        /// <summary>
        /// Fetches one item by ident in its own logon session and writes its username, domain and
        /// password into credProps. Returns "!" once the read finished without stderr, otherwise
        /// "?"; errorMessage is set only when stderr had text or an exception was thrown.
        /// </summary>
        public string GetCredentialsFromBitwarden(BitwardenSyncProperties props, ref CredentialsProperties credProps, string ident, ref string errorMessage)
        {
            string state = "?";
            string session = null;
            try
            {
                // Login
                session = this.LogonBitwarden(null, props);
                if (string.IsNullOrEmpty(session))
                {
                    return state;
                }
                // Read 
                psi.Arguments = "get item " + QuoteArgument(ident) + " --session " + QuoteArgument(session);
                process.Start();
                string output = process.StandardOutput.ReadToEnd();
                string err = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // On an error the session is closed before "?" is returned.
                if (err.Length > 0)
                {
                    errorMessage = err;
                    this.LogoffBitwarden(null);
                    return state;
                }
                // Empty output with no error still ends with "!" and leaves credProps unchanged.
                if (output.Length > 0)
                {
                    var cred = JsonConvert.DeserializeObject<BwItem>(output);

                    credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(cred.login.username);
                    credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(cred.login.username);
                    credProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(cred.login.password);
                }
                state = "!";
                //Logout
                this.LogoffBitwarden(null);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                // Logs off only if a session exists and success was not yet reached, so a failure
                // in the final logoff does not start a second one; errors from this logoff are
                // swallowed to keep the first message.
                if (!string.IsNullOrEmpty(session) && state != "!")
                {
                    try
                    {
                        this.LogoffBitwarden(null);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return state;
        }
    }
}
