/*
 * Reads vaults and credentials through a version 2 command line client at OpPath, run inside one
 * shared PowerShell instance, and turns them into CredSyncParameter trees for synchronization.
 * Logon1Password checks the client version, stores the password in the opPwd variable of that
 * instance and runs the sign-in there. GetVaults lists the vaults as JSON and calls
 * GetCredsFromVault for each selected one, which adds one folder node with a child per item;
 * GetVaultsOnly only lists vault names, and GetSingleCreds refreshes one credential. Each call
 * adds a script piped to Out-String, invokes it, and clears Commands and Streams so the next
 * script starts on an empty pipeline.
 */
using CloudAdminCommon.Dialogs;
using CommonHelper.Helper;
using PlugIn1Password.DataObjects;
using PlugIn1Password.DataObjects.Version2x;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace PlugIn1Password.Helper
{
    /// <summary>
    /// Keeps the same five fields and public methods as the 1.x helper, but uses the 2.x command
    /// syntax (vault list, item get, --format json) and the id property of vaults and items instead
    /// of uuid.
    /// </summary>
    public class SyncVersion2x : SyncHelper
    {
        private DataObjects.OnePasswordSettings m_Settings;
        private DataObjects.OnePasswordSyncProperties m_Properties;
        private IWin32Window m_Owner;
        /// <summary>
        /// Shared by every method and by both sign-in steps, so state set in it, such as the opPwd
        /// variable, stays for later calls; leftover commands or errors would be run again or
        /// misread as failures by the next HadErrors check.
        /// </summary>
        private System.Management.Automation.PowerShell m_Powershell;
        /// <summary>
        /// May be null; every use checks it first, and command logging also needs ActiveSyncLogging
        /// to be on.
        /// </summary>
        private DialogProgress m_Progress;

        /// <summary>
        /// Creates a new instance of the sync helper
        /// </summary>
        /// <param name="owner">The reference owner window (needed for messages etc.)</param>
        /// <param name="powershell">The PowerShell instance used to run the command line tool</param>
        /// <param name="settings">The 1Password settings</param>
        /// <param name="properties">The synchronization properties</param>
        /// <param name="progress">The progress dialog</param>
        public SyncVersion2x(IWin32Window owner,
                          System.Management.Automation.PowerShell powershell,
                          DataObjects.OnePasswordSettings settings,
                          DataObjects.OnePasswordSyncProperties properties,
                          DialogProgress progress)
        {

            this.m_Settings     = settings;
            this.m_Properties   = properties;
            this.m_Owner        = owner;
            this.m_Powershell   = powershell;
            this.m_Progress     = progress;
        }

        #region Public functions

        /// <summary>
        /// Function to login in the 1Password mangement console with Powershell
        /// </summary>
        /// <returns>true for a successful function execution, else false</returns>
        public bool Logon1Password()
        {
            CloudAdminCommon.DataObjects.CredentialsParameter creds = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(this.m_Properties.CredentialsId);

            //Check version of op.exe
            string cmd = "& '" + this.m_Settings.OpPath + "' --version";
            this.m_Powershell.AddScript(cmd);
            if(CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
            {
                // With sync logging on, each issued command is shown as a progress item, and the
                // details pane is opened once here so later items are visible.
                this.m_Progress.AddProgessItem(cmd, ProgressStatus.Normal);
                this.m_Progress.ShowDetails = true;
            }
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            // A failing version call ends the logon with the first error message shown to the
            // user, before the version text is looked at.
            if (this.m_Powershell.HadErrors)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Error, this.m_Powershell.Streams.Error[0].ToString());
                return false;
            }

            // Only the first output object is read; with Out-String the whole output comes back as
            // one string, so this is the full version text, for example "2.18.0".
            string version = string.Empty;
            foreach (System.Management.Automation.PSObject item in output)
            {
                version = item.ToString();
                break;
            }

            // A client whose version text begins with "1" belongs to the 1.x helper and is refused
            // with a warning. Empty output leaves version empty, which passes this check.
            if (version.StartsWith("1"))
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Warning, "Mismatch between op.exe version and configuration of CLI-Version");
                return false;
            }

            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            // A prompted password is taken from CredPwd; otherwise the stored password of the
            // credential is decrypted to clear text here.
            string pwd = creds.CredentialsProperties.AlwaysPromptForPassword ? this.m_Properties.CredPwd : prileno.vSIT2.vSecureIT2.GetClearTextPassword(creds.CredentialsProperties.Password);

            // The password is handed over as a parameter value of Set-Variable, so it never
            // becomes part of script text; the sign-in script only refers to $opPwd.
            this.m_Powershell.AddCommand("Set-Variable").AddParameter("Name", "opPwd").AddParameter("Value", pwd);
            this.m_Powershell.Invoke();
            // Only the commands are cleared; the variable set by this call stays in the instance
            // for the sign-in below.
            this.m_Powershell.Commands.Clear();

            // Without a Secret the client signs in to its default account; with one, Secret is
            // passed as the --account value, wrapped by QuoteArgument.
            if(string.IsNullOrEmpty(this.m_Properties.Secret))
            {
                if(this.m_Properties.UseApostrophe)
                {
                    // With UseApostrophe the subexpression is passed as double-quoted text whose
                    // backticks keep the dollar signs literal, so the pipe into signin is expanded
                    // only when Invoke-Expression evaluates that text, not while the outer script
                    // is parsed.
                    cmd = "Invoke-Expression \"`$(echo `$opPwd | & '" + this.m_Settings.OpPath + "' signin)\"";
                }
                else
                {
                    // Here the subexpression runs first: the password is piped into signin, and
                    // the text the client prints is then run by Invoke-Expression as PowerShell.
                    cmd = "Invoke-Expression $(echo $opPwd | & '" + this.m_Settings.OpPath + "' signin)";
                }
            }
            else
            {
                if (this.m_Properties.UseApostrophe)
                {
                    cmd = "Invoke-Expression \"`$(echo `$opPwd | & '" + this.m_Settings.OpPath + "' signin --account " + QuoteArgument(this.m_Properties.Secret) + ")\"";
                }
                else
                {
                    cmd = "Invoke-Expression $(echo $opPwd | & '" + this.m_Settings.OpPath + "' signin --account " + QuoteArgument(this.m_Properties.Secret) + ")";
                }
            }

            this.m_Powershell.AddScript(cmd);

            if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
            {
                // Only the word Signin is logged here, not the command text.
                this.m_Progress.AddProgessItem("Signin", ProgressStatus.Normal);
            }

            this.m_Powershell.Invoke();

            // On failure the streams are left as they are; on success both are cleared so
            // GetVaults and the others start on a clean instance.
            if (this.m_Powershell.HadErrors)
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Error, this.m_Powershell.Streams.Error[0].ToString());
                return false;
            }
            else
            {
                this.m_Powershell.Streams.ClearStreams();
                this.m_Powershell.Commands.Clear();

                return true;
            }
        }

        /// <summary>
        /// Reads all available vaults (1Password 2.x)
        /// </summary>
        /// <param name="syncList">The list of all credentials and folders they are going to be synchronized with cloudMate</param>
        /// <param name="externalIdPrivateFolder">The exernal identifier of the private folder which is situated in the export top folder</param>
        public void GetVaults(ref List<CloudAdminCommon.Helper.CredSyncParameter> syncList, ref string externalIdPrivateFolder)
        {
            // The JSON output is parsed below into a list of Vault objects; Out-String joins it
            // into one string first.
            string cmd = "& '" + this.m_Settings.OpPath + "' vault list --format json";
            this.m_Powershell.AddScript(cmd);
            if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
            {
                this.m_Progress.AddProgessItem(cmd, ProgressStatus.Normal);
            }
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            // A failed listing (for example an expired session) stops the read with the client's
            // error instead of going on as if there were no vaults.
            if (this.m_Powershell.HadErrors)
            {
                throw new System.InvalidOperationException(this.m_Powershell.Streams.Error[0].ToString());
            }

            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            StringBuilder sb = new StringBuilder();
            // Out-String may still return the text in several objects, so they are joined before
            // the JSON is parsed.
            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            List<Vault> vaultList = null;
            vaultList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Vault>>(sb.ToString());

            // Empty output deserializes to null, in which case nothing is read and syncList stays
            // unchanged.
            if (vaultList != null)
            {

                int vaultCount = vaultList.Count;
                int vaultCounter = 1;

                foreach (Vault vault in vaultList)
                {
                    if (this.m_Progress != null)
                    {
                        // Maps the vault position into the 20 to 90 band of the progress bar. With
                        // 3 vaults: vault 1 gives percent 33 and progress 20 + 2310 / 100 = 43,
                        // vault 3 gives 100 and 90. A count of zero never enters the loop, so
                        // there is no division by zero.
                        int percent = (vaultCounter * 100) / vaultCount;
                        int progress = 20 + (percent * 70) / 100;
                        this.m_Progress.SetProgress(string.Format(Properties.Resources.Progress_ReadVault, vaultCounter, vaultCount), progress);
                    }

                    vaultCounter++;

                    //Only selected vaults have to be synchronized
                    if (this.m_Properties.SyncVaultIds.Count <= 0 || this.m_Properties.SyncVaultIds.ContainsKey(vault.id))
                    {
                        // onlyShared is true here, so a personal vault adds no folder and only
                        // sets externalIdPrivateFolder.
                        this.GetCredsFromVault(ref syncList, ref externalIdPrivateFolder, vault.id, true);
                    }
                }
            }
        }

        /// <summary>
        /// Reads all available vaults (1Password 2.x)
        /// </summary>
        /// <param name="folderList">The list of 1Password vaults</param>
        public void GetVaultsOnly(ref List<FolderItem> folderList)
        {
            string cmd = "& '" + this.m_Settings.OpPath + "' vault list --format json";
            this.m_Powershell.AddScript(cmd);
            if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
            {
                this.m_Progress.AddProgessItem(cmd, ProgressStatus.Normal);
            }
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            // A failed listing (for example an expired session) stops the read with the client's
            // error instead of going on as if there were no vaults.
            if (this.m_Powershell.HadErrors)
            {
                throw new System.InvalidOperationException(this.m_Powershell.Streams.Error[0].ToString());
            }

            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            StringBuilder sb = new StringBuilder();
            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            List<Vault> vaultList = null;
            vaultList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Vault>>(sb.ToString());

            if (vaultList != null)
            {
                foreach (Vault vault in vaultList)
                {
                    // A vault named exactly "Private" (case-sensitive) is left out of the
                    // selection list; every other vault becomes a FolderItem keyed by its id, with
                    // the Vault object kept in Tag.
                    if (vault.name != "Private")
                    {
                        FolderItem item = new FolderItem();
                        item.Text = vault.name;
                        item.Id = vault.id;
                        item.Tag = vault;

                        folderList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Reads all credentials and user information in one collection (1Password 2.x)
        /// The collection is given to cloudMate for further processing (compare -> differences -> synchronize)
        /// </summary>
        /// <param name="syncList">The list of all credentials and folders they are going to be synchronized with cloudMate</param>
        /// <param name="externalIdPrivateFolder">The exernal identifier of the private folder which is situated in the export top folder</param>
        /// <param name="id">Unique identifier</param>
        /// <param name="onlyShared">Read only shared credentials</param>
        public void GetCredsFromVault(ref List<CloudAdminCommon.Helper.CredSyncParameter> syncList, ref string externalIdPrivateFolder, string id, bool onlyShared)
        {
            string cmd = "& '" + this.m_Settings.OpPath + "' vault get " + QuoteArgument(id) + " --format json";
            this.m_Powershell.AddScript(cmd);

            if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
            {
                this.m_Progress.AddProgessItem(cmd, ProgressStatus.Normal);
            }

            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            // A vault that cannot be read is logged as a progress error and skipped without a
            // folder node; GetVaults then goes on with the next vault.
            if (this.m_Powershell.HadErrors)
            {
                if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
                {
                    this.m_Progress.AddProgessItem(this.m_Powershell.Streams.Error[0].ToString(), ProgressStatus.Error);
                }                
                this.m_Powershell.Streams.ClearStreams();
                this.m_Powershell.Commands.Clear();
                return;
            }

            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            if (output == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            // Empty or unparsable output that yields null ends the read for this vault with
            // nothing added.
            Vault vault = Newtonsoft.Json.JsonConvert.DeserializeObject<Vault>(sb.ToString());
            if (vault == null)
            {
                return;
            }

            // Both the short "P" and the long "PERSONAL" spellings of the type count as personal.
            bool personalVault = vault.type == "P" || vault.type == "PERSONAL";

            //Set  private external identifier since this value is not included in the listall responses
            if(personalVault)
            {
                // The personal vault id is recorded even when the vault is skipped below, so the
                // caller learns it from GetVaults.
                externalIdPrivateFolder = vault.id;
            }

            //Skip personal vaults
            if(onlyShared & personalVault)
            {
                return;
            }

            CloudAdminCommon.Helper.CredSyncParameter folderParam = new CloudAdminCommon.Helper.CredSyncParameter();
            folderParam.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials;
            folderParam.Personal = personalVault;
            folderParam.Name = vault.name;
            // Unlike the 1.x helper, no Description is set, as the parsed vault here supplies only
            // id, name and type.
            folderParam.ExternalIdentifier = vault.id;

            if (this.m_Settings.SyncOnlyLogins)
            {
                // With SyncOnlyLogins only items of the Login category are listed; otherwise every
                // item in the vault is read.
                cmd = "& '" + this.m_Settings.OpPath + "' item list --vault " + QuoteArgument(id) + " --categories Login --format json";
            }
            else
            {
                cmd = "& '" + this.m_Settings.OpPath + "' item list --vault " + QuoteArgument(id) + " --format json";
            }

            this.m_Powershell.AddScript(cmd);
            this.m_Powershell.AddCommand("Out-String");

            output = this.m_Powershell.Invoke();

            // A failed item listing drops the whole vault, including its folder node.
            if (this.m_Powershell.HadErrors)
            {
                if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
                {
                    this.m_Progress.AddProgessItem(this.m_Powershell.Streams.Error[0].ToString(), ProgressStatus.Error);
                }
                this.m_Powershell.Streams.ClearStreams();
                this.m_Powershell.Commands.Clear();
                return;
            }

            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            if (output == null)
            {
                return;
            }

            sb.Clear();
            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            List<Root> rootList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Root>>(sb.ToString());
            if (rootList != null)
            {
                foreach (Root root in rootList)
                {
                    // Cleared at the top of each pass because the error branch below can continue
                    // without clearing, which would otherwise leave an old error and command for
                    // the next item.
                    this.m_Powershell.Streams.ClearStreams();
                    this.m_Powershell.Commands.Clear();

                    // Asks only for the fields labelled username and password; the item title
                    // comes from the listing entry instead.
                    cmd = "& '" + this.m_Settings.OpPath + "' item get " + QuoteArgument(root.id) + " --fields label=username,label=password --format json";
                    this.m_Powershell.AddScript(cmd);

                    if (CloudAdminCommon.Access.ConfigDataAccessor.ActiveSyncLogging && this.m_Progress != null)
                    {
                        this.m_Progress.AddProgessItem(cmd, ProgressStatus.Normal);
                    }

                    this.m_Powershell.AddCommand("Out-String");

                    output = this.m_Powershell.Invoke();
                    
                    if (this.m_Powershell.HadErrors)
                    {
                        // Only errors that do not mention "field" together with "password" or
                        // "username" are shown and skip the item. For example, an error naming a
                        // missing password field falls through, and whatever output came back is
                        // still parsed.
                        if(!this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("password") || !this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("field"))
                        {
                            if (!this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("username") || !this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("field"))
                            {
                                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Error, this.m_Powershell.Streams.Error[0].ToString());
                                continue;
                            }
                        }
                    }

                    sb.Clear();

                    if (output != null)
                    {
                        foreach (System.Management.Automation.PSObject item in output)
                        {
                            sb.Append(item.ToString());
                        }

                        // The requested fields come back as a JSON array; the fields are told
                        // apart by id below.
                        List<CredFields> credFields = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CredFields>>(sb.ToString());

                        CloudAdminCommon.Helper.CredSyncParameter cred = new CloudAdminCommon.Helper.CredSyncParameter();
                        cred.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Credential;
                        cred.Personal = (vault.type == "P" || vault.type == "PERSONAL");
                        cred.ExternalIdentifier = root.id;
                        // The name comes from the listing entry (root), not from the item get
                        // output, which holds only the requested fields.
                        cred.Name = root.title;

                        if (credFields != null)
                        {
                            foreach (CredFields field in credFields)
                            {
                                if (field.id.ToLower() == "username")
                                {
                                    cred.Username = DomainUserHelper.GetUsernameFromDomainUsername(field.value);
                                    cred.Domain = DomainUserHelper.GetDomainFromDomainUsername(field.value);
                                }
                                else if (field.id.ToLower() == "password" && field.value != null)
                                {
                                    cred.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(field.value);
                                }
                            }

                            // Childs is created lazily, so a vault whose items all fail keeps
                            // Childs null but is still added to syncList below.
                            if (folderParam.Childs == null)
                            {
                                folderParam.Childs = new List<CloudAdminCommon.Helper.CredSyncParameter>();
                            }

                            folderParam.Childs.Add(cred);
                        }
                    }

                }
            }
            // Clears what the last item may have left, including a tolerated error, before the
            // next vault is read.
            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            syncList.Add(folderParam);
        }

        /// <summary>
        /// Read a specific credential in the 1Password vault (1Password 2.x)
        /// </summary>
        /// <param name="credProps">Targeted credentials properties</param>
        /// <param name="ident">The external identifier of the targeted credential</param>
        /// <returns>True for a successfully execution</returns>
        public bool GetSingleCreds(ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, string ident)
        {
            // Cleared first because a tolerated error from an earlier call may still be in the
            // streams.
            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' item get " + QuoteArgument(ident) + " --fields label=username,label=password --format json");
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();
            // Only the commands are cleared here; the error stream is still needed for the check
            // below.
            this.m_Powershell.Commands.Clear();

            if (this.m_Powershell.HadErrors)
            {
                // Uses the same tolerance as the vault read: an error mentioning "field" together
                // with "password" or "username" still lets the output be parsed, and any other
                // error returns false.
                if (!this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("password") || !this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("field"))
                {
                    if (!this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("username") || !this.m_Powershell.Streams.Error[0].ToString().ToLower().Contains("field"))
                    {
                        return false;
                    }
                }
            }

            StringBuilder sb = new StringBuilder();
            sb.Clear();

            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            List<CredFields> credFields = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CredFields>>(sb.ToString());
            // Empty output gives null and counts as failure; a list without username or password
            // entries still returns true with credProps unchanged.
            if (credFields == null)
            {
                return false;
            }

            foreach (CredFields field in credFields)
            {
                if (field.id.ToLower() == "username")
                {
                    credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(field.value);
                    credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(field.value);
                }
                else if (field.id.ToLower() == "password")
                {
                    // The clear-text value is encrypted with SetClearTextPassword before it is
                    // stored in credProps.
                    credProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(field.value);
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Wraps a value in a PowerShell single-quoted string literal
        /// </summary>
        /// <param name="value">The argument value</param>
        /// <returns>The quoted literal</returns>
        private static string QuoteArgument(string value)
        {
            // EscapeSingleQuotedStringContent doubles each single quote, so "O'Neil" becomes
            // 'O''Neil' and stays one argument; null is treated as empty and gives ''.
            return "'" + System.Management.Automation.Language.CodeGeneration.EscapeSingleQuotedStringContent(value ?? string.Empty) + "'";
        }
    }
}
