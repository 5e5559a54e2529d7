using CloudAdminCommon.Dialogs;
using CommonHelper.Helper;
using PlugIn1Password.DataObjects;
using PlugIn1Password.DataObjects.Version2x;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Vault = PlugIn1Password.DataObjects.Version1x.Vault;

namespace PlugIn1Password.Helper
{
    /// <summary>
    /// Reads vaults and credentials through the 1.x command-line client. Every call runs on the
    /// shared PowerShell instance, so each step must clear its commands before the next one is
    /// queued.
    /// </summary>
    public class SyncVersion1x : SyncHelper
    {
        private DataObjects.OnePasswordSettings m_Settings;
        private DataObjects.OnePasswordSyncProperties m_Properties;
        private IWin32Window m_Owner;
        private System.Management.Automation.PowerShell m_Powershell;
        private DialogProgress m_Progress;

        /// <summary>
        /// Creates a new instance of the sync helper
        /// </summary>
        /// <param name="owner">The reference owner window (needed for messages etc.)</param>
        /// <param name="powershell">The PowerShell instance used to run the command line tool</param>
        /// <param name="settings">The 1Password settings</param>
        /// <param name="properties">The synchronization properties</param>
        /// <param name="progress">The progress dialog</param>
        public SyncVersion1x( IWin32Window owner,
                          System.Management.Automation.PowerShell powershell,
                          DataObjects.OnePasswordSettings settings,
                          DataObjects.OnePasswordSyncProperties properties,
                          DialogProgress progress)
        {

            this.m_Settings             = settings;
            this.m_Properties           = properties;
            this.m_Owner                = owner;
            this.m_Powershell           = powershell;
            this.m_Progress             = progress;
        }

        #region Public functions

        /// <summary>
        /// Function to login in the 1Password mangement console with Powershell
        /// </summary>
        /// <returns>true for a successful function execution, else false</returns>
        public bool Logon1Password()
        {
            // Credentials are fetched before the checks so the sign-in below can use the stored
            // user name and password.
            CloudAdminCommon.DataObjects.CredentialsParameter creds = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(this.m_Properties.CredentialsId);

            // For settings version 0 the sign-in needs the sub domain as its first argument, so an
            // empty one stops here before any command runs.
            if (this.m_Settings.Version == OnePasswordCliVersion.Version1x && string.IsNullOrEmpty(this.m_Settings.SubDomain))
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Information, CloudAdminResources.Resources.Sync_SaveFailedTitle, Properties.Resources.SyncErrorEnvironmentNoTeamName);
                return false;
            }

            //Check version of op.exe
            this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' --version");
            this.m_Powershell.AddCommand("Out-String");

            // The first output line carries the client version. Out-String joins the output into
            // one string, so only the first item is read.
            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            string version = string.Empty;
            foreach (System.Management.Automation.PSObject item in output)
            {
                version = item.ToString();
                break;
            }

            // A 2.x client does not accept the 1.x command syntax used below, so a configuration
            // mismatch stops the sign-in before any password is sent.
            if(version.StartsWith("2"))
            {
                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Warning, "Mismatch between op.exe version and configuration of CLI-Version");
                return false;
            }

            // Without clearing, the version command would stay in the pipeline and run again with
            // the next Invoke.
            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            // When the credential always prompts, the password typed for this run is used instead
            // of the stored one.
            string pwd = creds.CredentialsProperties.AlwaysPromptForPassword ? this.m_Properties.CredPwd : prileno.vSIT2.vSecureIT2.GetClearTextPassword(creds.CredentialsProperties.Password);

            // The password goes into a session variable so it never appears in the script text
            // that is built next.
            this.m_Powershell.AddCommand("Set-Variable").AddParameter("Name", "opPwd").AddParameter("Value", pwd);
            this.m_Powershell.Invoke();
            this.m_Powershell.Commands.Clear();

            // Invoke-Expression runs the text that signin prints in this runspace. Anything it
            // sets therefore stays available to the later commands on the same PowerShell
            // instance. Each argument is quoted, so spaces or quotes in it cannot split the
            // command.
            this.m_Powershell.AddScript("Invoke-Expression $(echo $opPwd | & '" + this.m_Settings.OpPath + "' signin " + QuoteArgument(this.m_Settings.SubDomain) + " " + QuoteArgument(creds.CredentialsProperties.Username) + " " + QuoteArgument(this.m_Properties.Secret) + ")");
            this.m_Powershell.Invoke();

            // Only the first error is reported. The streams are not cleared on this path, so the
            // error stays visible to the caller.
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
        /// Reads all available vaults (1Password 1.x)
        /// </summary>
        /// <param name="syncList">The list of all credentials and folders they are going to be synchronized with cloudMate</param>
        /// <param name="externalIdPrivateFolder">The exernal identifier of the private folder which is situated in the export top folder</param>
        public void GetVaults(ref List<CloudAdminCommon.Helper.CredSyncParameter> syncList, ref string externalIdPrivateFolder)
        {

            // The output is read as JSON below, so this relies on the client printing vault lists
            // as JSON by default.
            this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' list vaults");
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            // A failed listing (for example an expired session) stops the read with the client's
            // error instead of going on as if there were no vaults.
            if (this.m_Powershell.HadErrors)
            {
                throw new System.InvalidOperationException(this.m_Powershell.Streams.Error[0].ToString());
            }

            // Streams are cleared before parsing so the listing leaves nothing behind for the
            // per-vault calls.
            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            StringBuilder sb = new StringBuilder();
            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            int folderCount     = 0;
            int folderCounter   = 1;
            
            // If the output is empty or not a list, the result is null and the Count below fails,
            // because there is no null check on this path.
            List<Vault> vaultList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Vault>>(sb.ToString());
            folderCount = vaultList.Count;

            // When the list is empty the loop never runs, so the division by folderCount cannot
            // hit zero.
            foreach (Vault vault in vaultList)
            {
                if (this.m_Progress != null)
                {
                    // Vault progress maps onto the 20..90 band of the dialog. For example, vault 2
                    // of 3 gives percent 66 and progress 20 + 4620 / 100 = 66.
                    int percent = (folderCounter * 100) / folderCount;
                    int progress = 20 + (percent * 70) / 100;
                    this.m_Progress.SetProgress(string.Format(Properties.Resources.Progress_ReadVault, folderCounter, folderCount), progress);
                }

                folderCounter++;

                // An empty selection means every vault is synchronized. Otherwise only vaults
                // whose uuid is a key in the selection are read.
                if (this.m_Properties.SyncVaultIds.Count <= 0 || this.m_Properties.SyncVaultIds.ContainsKey(vault.uuid))
                {
                    // Only shared vaults are exported from here. The personal vault is still
                    // visited so its uuid can be reported back.
                    this.GetCredsFromVault(ref syncList, ref externalIdPrivateFolder, vault.uuid, true);
                }
            }
        }

        /// <summary>
        /// Reads all available vaults (1Password 1.x)
        /// </summary>
        /// <param name="folderList">The list of 1Password vaults</param>
        public void GetVaultsOnly(ref List<FolderItem> folderList)
        {
            this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' list vaults");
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

            List<Vault> vaultList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Vault>>(sb.ToString());

            foreach (Vault vault in vaultList)
            {
                // The vault named "Private" is left out of the selectable folders. The comparison
                // is exact and case-sensitive.
                if(vault.name != "Private")
                {
                    FolderItem item = new FolderItem();
                    item.Text = vault.name;
                    item.Id = vault.uuid;
                    // The whole vault object is kept on the item so callers can reach fields
                    // beyond the name and id.
                    item.Tag = vault;

                    folderList.Add(item);
                }
            }
        }

        /// <summary>
        /// Reads all credentials and user information in one collection (1Password 1.x)
        /// The collection is given to cloudMate for further processing (compare -> differences -> synchronize)
        /// </summary>
        /// <param name="syncList">The list of all credentials and folders they are going to be synchronized with cloudMate</param>
        /// <param name="externalIdPrivateFolder">The exernal identifier of the private folder which is situated in the export top folder</param>
        /// <param name="uuid">Unique identifier</param>
        /// <param name="onlyShared">Read only shared credentials</param>
        public void GetCredsFromVault(ref List<CloudAdminCommon.Helper.CredSyncParameter> syncList, ref string externalIdPrivateFolder, string uuid, bool onlyShared)
        {
            //https://support.1password.com/command-line-reference/
            this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' get vault " + QuoteArgument(uuid));
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            // The streams and commands are cleared when returning here, so the next vault starts
            // on a clean instance.
            if (this.m_Powershell.HadErrors)
            {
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

            StringBuilder sb  = new StringBuilder();
            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            Vault vault                         = Newtonsoft.Json.JsonConvert.DeserializeObject<Vault>(sb.ToString());
            // Both the short and the long form of the personal type count as personal.
            bool personalVault                  = vault.type == "P" || vault.type == "PERSONAL";

            //Set  private external identifier since this value is not included in the listall responses
            if (personalVault)
            {
                // This is set before the shared-only check, so the personal vault's id is still
                // returned when the vault itself is skipped.
                externalIdPrivateFolder       = vault.uuid;
            }

            //Skip personal vaults
            if (onlyShared & personalVault)
            {
                return;
            }

            CloudAdminCommon.Helper.CredSyncParameter folderParam   = new CloudAdminCommon.Helper.CredSyncParameter();
            folderParam.NodeTypeId                                  = CloudAdminAPI.BaseIds.NodeTypeIds.FolderCredentials;
            folderParam.Personal                                    = personalVault;
            folderParam.Name                                        = vault.name;
            folderParam.Description                                 = vault.desc;
            folderParam.ExternalIdentifier                          = vault.uuid;

            //https://1password.com/downloads/command-line/
            if (this.m_Settings.SyncOnlyLogins)
            {
                // With SyncOnlyLogins set, only items of the Login category are listed. Otherwise
                // every item category is read the same way.
                this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' list items --categories Login --vault " + QuoteArgument(uuid));
            }
            else
            {
                this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' list items --vault " + QuoteArgument(uuid));
            }
            this.m_Powershell.AddCommand("Out-String");

            output = this.m_Powershell.Invoke();

            //Checkl for an errors, but it shouldn't be because it is in the Trycatch-Block
            if (this.m_Powershell.HadErrors)
            {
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

            List<DataObjects.Version1x.Root> rootList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DataObjects.Version1x.Root>>(sb.ToString());
            foreach (DataObjects.Version1x.Root root in rootList)
            {
                // One get call per item asks only for these four fields. The result is mapped onto
                // the fields of the 1.x CredFields object.
                this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' get item " + QuoteArgument(root.uuid) + " --fields username,password,desc,title");
                this.m_Powershell.AddCommand("Out-String");

                output = this.m_Powershell.Invoke();

                // A failing item is reported and skipped, and the remaining items of the vault are
                // still read. The streams and commands are cleared before the next item runs.
                if (this.m_Powershell.HadErrors)
                {
                    CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this.m_Owner, CloudAdminAPI.Access.MessageTypes.Error, this.m_Powershell.Streams.Error[0].ToString());
                    this.m_Powershell.Streams.ClearStreams();
                    this.m_Powershell.Commands.Clear();
                    continue;
                }

                this.m_Powershell.Streams.ClearStreams();
                this.m_Powershell.Commands.Clear();
                sb.Clear();

                if (output != null)
                {

                    foreach (System.Management.Automation.PSObject item in output)
                    {
                        sb.Append(item.ToString());
                    }

                    DataObjects.Version1x.CredFields credFields = Newtonsoft.Json.JsonConvert.DeserializeObject<DataObjects.Version1x.CredFields>(sb.ToString());

                    CloudAdminCommon.Helper.CredSyncParameter cred = new CloudAdminCommon.Helper.CredSyncParameter();
                    cred.NodeTypeId        = CloudAdminAPI.BaseIds.NodeTypeIds.Credential;
                    cred.Personal          = (vault.type == "P" || vault.type == "PERSONAL");
                    cred.Name              = credFields.title;
                    cred.Description       = credFields.desc;
                    // A domain-qualified login name is split here into a user part and a domain
                    // part.
                    cred.Username          = DomainUserHelper.GetUsernameFromDomainUsername(credFields.username);
                    cred.Domain            = DomainUserHelper.GetDomainFromDomainUsername(credFields.username);
                    // The clear-text password is wrapped by SetClearTextPassword straight away, so
                    // only the converted value is kept on the parameter.
                    cred.Password          = prileno.vSIT2.vSecureIT2.SetClearTextPassword(credFields.password);
                    cred.ExternalIdentifier = root.uuid;

                    // Childs is created lazily, so a vault with no readable items is added with
                    // Childs still null.
                    if (folderParam.Childs == null)
                    {
                        folderParam.Childs = new List<CloudAdminCommon.Helper.CredSyncParameter>();
                    }

                    folderParam.Childs.Add(cred);
                }

            }

            // The folder is added even when every item failed.
            syncList.Add(folderParam);
        }

        /// <summary>
        /// Reads one single credential from a vault in 1Password 1.x
        /// </summary>
        /// <param name="credProps">The targeted credential properties</param>
        /// <param name="ident">The external identifier of the targeted credential</param>
        /// <returns>True for a successfully execution</returns>
        public bool GetSingleCreds(ref CloudAdminCommon.DataObjects.CredentialsProperties credProps, string ident)
        {
            // Reads one credential by its external id and overwrites the user name, domain and
            // password on credProps. It returns false only when the client reports an error.
            this.m_Powershell.AddScript("& '" + this.m_Settings.OpPath + "' get item " + QuoteArgument(ident) + " --fields username,password,desc,title");
            this.m_Powershell.AddCommand("Out-String");

            System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> output = this.m_Powershell.Invoke();

            //Checkl for an errors, but it shouldn't be because it is in the Trycatch-Block
            if (this.m_Powershell.HadErrors)
            {
                this.m_Powershell.Streams.ClearStreams();
                this.m_Powershell.Commands.Clear();
                return false;
            }

            this.m_Powershell.Streams.ClearStreams();
            this.m_Powershell.Commands.Clear();

            StringBuilder sb = new StringBuilder();
            // This Clear has no effect on a new builder.
            sb.Clear();

            foreach (System.Management.Automation.PSObject item in output)
            {
                sb.Append(item.ToString());
            }

            DataObjects.Version1x.CredFields credFields = Newtonsoft.Json.JsonConvert.DeserializeObject<DataObjects.Version1x.CredFields>(sb.ToString());

            credProps.Username = CommonHelper.Helper.DomainUserHelper.GetUsernameFromDomainUsername(credFields.username);
            credProps.Domain = CommonHelper.Helper.DomainUserHelper.GetDomainFromDomainUsername(credFields.username);
            credProps.Password = prileno.vSIT2.vSecureIT2.SetClearTextPassword(credFields.password);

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
            // Quotes a value for PowerShell. Embedded single quotes are doubled, so O'Brien
            // becomes 'O''Brien', and null becomes ''.
            return "'" + System.Management.Automation.Language.CodeGeneration.EscapeSingleQuotedStringContent(value ?? string.Empty) + "'";
        }
    }
}
