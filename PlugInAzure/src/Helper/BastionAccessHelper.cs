/*
 * Drives the Azure CLI to sign in, list virtual machines and open Bastion tunnels for remote
 * connections. Every CLI call runs in a child process: az directly on Unix, otherwise through
 * cmd.exe /c. Output is captured, and most failures come back as text rather than exceptions.
 * GetBastionVMs signs in according to the folder's auth type, checks the session with az account
 * show, and then parses the JSON from az vm list into SyncParameter entries.
 * GetConnectionProperties starts a tunnel through BastionManager, points the connection at
 * localhost on the tunnel's port, and hooks ExtendedDisconnect to stop the tunnel later.
 */
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonUIHelper;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using prileno.vSIT2;

namespace PlugInAzure.Helper
{
    public class BastionAccessHelper
    {
        /// <summary>
        /// The window passed to MessagesAccessor when reporting errors.
        /// </summary>
        IWin32Window m_Owner;

        public BastionAccessHelper(IWin32Window owner) 
        {
            m_Owner = owner;
        }

        /// <summary>
        /// Returns stdout when stderr is empty or starts with "warning" in any case. Returns
        /// "Error: " plus stderr when stderr holds other text, and a fixed message on timeout. The
        /// command must begin with "az ", because on Unix those three characters are cut off and
        /// the rest becomes the arguments to az.
        /// </summary>
        public string RunAzureCLI(string command, int timeoutSeconds = 15)
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo
            {
                FileName = Environment.OSVersion.Platform == PlatformID.Unix ? "az" : "cmd.exe",
                Arguments = Environment.OSVersion.Platform == PlatformID.Unix ? command.Substring("az ".Length) : $"/c {command}",  // Falls Azure CLI mit cmd.exe laufen soll
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            process.Start();

            // Both streams are read asynchronously before the wait starts, so a child that fills
            // one pipe cannot stall while the other is unread.
            Task<string> outputTask = process.StandardOutput.ReadToEndAsync();
            Task<string> errorTask = process.StandardError.ReadToEndAsync();

            // timeoutSeconds * 1000 must fit in an int. For example, int.MaxValue / 1000 = 2147483
            // seconds gives 2147483000 ms, about 24.8 days.
            if (!process.WaitForExit(timeoutSeconds * 1000))
            {
                process.Kill();
                return "Error: Azure CLI command timed out!";
            }

            string output = outputTask.Result;
            string error = errorTask.Result;

            // A warning only counts as success when stderr starts with it, so a warning followed
            // by an error still returns stdout.
            if (error.ToLower().StartsWith("warning"))
            {
                return output;
            }
            else if (!string.IsNullOrEmpty(error))
            {
                return "Error: " + error;
            }

            return output;
        }

        /// <summary>
        /// Logged in means "az account show" printed a JSON object with an "id" field. The "Y"
        /// reply to an upgrade prompt is written to stdin before stdout is read. This
        /// call has no timeout.
        /// </summary>
        public bool IsAzureLoggedIn()
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo
            {
                FileName = Environment.OSVersion.Platform == PlatformID.Unix ? "az" : "cmd.exe",
                Arguments = Environment.OSVersion.Platform == PlatformID.Unix ? "account show" : "/c az account show",
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            process.Start();

            process.StandardInput.WriteLine("Y");
            process.StandardInput.Close();
            string result = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            return result.Contains("\"id\":");  // Falls eine ID angezeigt wird, ist das Konto aktiv
        }

        private static string QuoteArgument(string value)
        {
            // Quotes stay balanced for cmd.exe, '%' is kept outside the quotes and escaped with '^'
            // so that it is never expanded, and backslashes before a quote are doubled for the CLI.
            StringBuilder sb = new StringBuilder("\"");
            // Example: a"b%c becomes "a""b"^%"c". For a\ the trailing backslash is doubled, giving
            // "a\\", so the closing quote is not escaped.
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                // Backslashes are copied through and counted. The count only matters if a quote,
                // '%' or the end of the value follows.
                if (c == '\\')
                {
                    backslashes++;
                    sb.Append(c);
                    continue;
                }
                if (c == '"')
                {
                    // A run of n backslashes before a quote gets n more, so each backslash stays
                    // literal. The quote itself is written doubled.
                    sb.Append('\\', backslashes).Append("\"\"");
                }
                else if (c == '%')
                {
                    // '%' ends the quoted run, is written as ^% outside the quotes, and a new
                    // quoted run opens.
                    sb.Append('\\', backslashes).Append("\"^%\"");
                }
                else
                {
                    sb.Append(c);
                }
                backslashes = 0;
            }
            sb.Append('\\', backslashes).Append('"');
            return sb.ToString();
        }

        private bool LoginAzureBastion(DataObjects.BastionSyncProperties props)
        {
            // Credentials are looked up for every auth type. Only the username/password and
            // service principal cases use them, and those cases stop with a message when none are
            // found.
            var credIdParams = CloudAdminCommon.Helper.StandardItemHelper.GetCredentials(props.CredentialsId);

            switch (props.AuthType)
            {
                case DataObjects.BastionSyncProperties.AuthTypes.LoginPrompt:
                    // Interactive login gets the longest timeout RunAzureCLI can take without
                    // overflowing the millisecond value.
                    RunAzureCLI("az login", int.MaxValue / 1000);
                    break;
                case DataObjects.BastionSyncProperties.AuthTypes.UsernamePwd:
                    if (credIdParams == null)
                    {
                        MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, "No credentials found");
                        return false;
                    }
                    RunAzureCLI("az login --username " +
                                QuoteArgument(credIdParams.CredentialsProperties.Username) + " --password " +
                                QuoteArgument(vSecureIT2.GetClearTextPassword(credIdParams.CredentialsProperties.Password)));
                    break;
                case DataObjects.BastionSyncProperties.AuthTypes.ServicePrincipal:
                    if (credIdParams == null)
                    {
                        MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, "No credentials found");
                        return false;
                    }
                    RunAzureCLI("az login --service-principal --username " +
                                QuoteArgument(credIdParams.CredentialsProperties.Username) + " --password " + 
                                QuoteArgument(vSecureIT2.GetClearTextPassword(credIdParams.CredentialsProperties.Password)) + " " + 
                                "--tenant " + QuoteArgument(props.TenantId));
                    break;
                case DataObjects.BastionSyncProperties.AuthTypes.ManagedIdentity:
                    RunAzureCLI("az login --identity");
                    break;
                case DataObjects.BastionSyncProperties.AuthTypes.ManagedIdentityClientId:
                    RunAzureCLI("az login --identity --client-id " + QuoteArgument(props.ClientResourceId));
                    break;
                case DataObjects.BastionSyncProperties.AuthTypes.ManagedIdentityResourceId:
                    RunAzureCLI("az login --identity --resource-id " + QuoteArgument(props.ClientResourceId));
                    break;
            }
            // True means a login step ran, not that sign-in succeeded. GetBastionVMs confirms the
            // session afterwards with IsAzureLoggedIn.
            return true;
        }

        /// <summary>
        /// Returns null after a failed login step, a missing session or unparsable output, each
        /// reported through MessagesAccessor. Otherwise returns one entry per machine that has both
        /// a name and a resource group.
        /// </summary>
        public List<SyncParameter> GetBastionVMs(DataObjects.BastionSyncProperties props)
        {
            if (LoginAzureBastion(props) == false)
                return null;

            if (IsAzureLoggedIn() == false)
            {
                MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, "Azure login was not successful", "Azure Login Required", true);
                return null;
            }
            
            // The query keeps only name, resource group and id, under the keys Name, ResourceGroup
            // and Id that the loop below reads.
            string result = RunAzureCLI("az vm list --query \"[].{Name:name, ResourceGroup:resourceGroup, Id:id}\" --output json");

            // Ergebnis parsen
            List<SyncParameter> vmList = new List<SyncParameter>();
            try
            {
                // If RunAzureCLI returned its "Error: " text, parsing throws and the catch reports
                // it.
                JArray vms = JArray.Parse(result);

                foreach (var vm in vms)
                {
                    var vmId = vm["Id"]?.ToString();
                    var vmName = vm["Name"]?.ToString();
                    var resourceGroup = vm["ResourceGroup"]?.ToString();

                    // Entries missing a name or resource group are skipped. An entry with no id is
                    // still added, with a null ExternalIdentifier.
                    if (!string.IsNullOrEmpty(vmName) && !string.IsNullOrEmpty(resourceGroup))
                    {
                        SyncParameter syncParameter = new SyncParameter();
                        syncParameter.ExternalIdentifier = vmId;
                        syncParameter.ImageId = BaseIds.ImageIds.Connection;
                        syncParameter.Name = vmName;
                        syncParameter.ComputerName = vmName;

                        syncParameter.NodeTypeId = NodeTypeIds.Connection;

                        vmList.Add(syncParameter);
                    }
                }
            }
            catch (Exception ex)
            {
               MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error, "AZURE Bastion CLI", "Error getting resources", ex);
               return null;
            }

            return vmList;
        }

        /// <summary>
        /// Takes the segment after "resourceGroups/" up to the next slash. For example,
        /// /subscriptions/s/resourceGroups/rg1/providers/x gives rg1. The match is case-sensitive.
        /// With no match, IndexOf gives -1, so the substring starts at offset 14, and with no slash
        /// after it Substring throws.
        /// </summary>
        private string GetResourceGroupFromID(string id)
        {
            string result = id.Substring(id.IndexOf("resourceGroups/")+ "resourceGroups/".Length);
            result = result.Substring(0, result.IndexOf("/"));
            return result;
        }

        public void ExtendedDisconnect(ConnectionParameter connParam)
        {
            // CustomPort, the local tunnel port set in GetConnectionProperties, selects the tunnel
            // to stop.
            BastionManager.StopBastionTunnel(connParam.CustomPort);
        }
        
        /// <summary>
        /// Logs in only when no CLI session is active. RDP targets port 3389 and SSH targets port
        /// 22 through a tunnel on a local port, and the destination is rewritten to localhost. Only
        /// the RDP and SSH paths register the disconnect handler that stops the tunnel. Other protocols
        /// return true with connParams unchanged.
        /// </summary>
        internal bool GetConnectionProperties(DataObjects.BastionObjectProperties connProps, DataObjects.BastionSyncProperties folderProps, ref ConnectionParameter connParams)
        {
            if (IsAzureLoggedIn() == false)
            {
                if (LoginAzureBastion(folderProps) == false)
                    return false;
            }
            
            if (connParams.Protocol == ConnectionProtocols.RDP)
            {
                string targetResourceId = connParams.BaseItem.ExternalId;
                string bastionName = folderProps.BastionName;
                string resourceGroup = GetResourceGroupFromID(connParams.BaseItem.ExternalId);
             
                // The port on the virtual machine. Clients connect instead to the local port that
                // StartBastionTunnel returns.
                int resourcePort = 3389;

                // folderProps.WaitForTunnel is passed through unchanged. The returned value
                // becomes the connection's local port.
                int connectionPort = BastionManager.StartBastionTunnel(ConnectionProtocols.RDP, bastionName, resourceGroup, targetResourceId, resourcePort, folderProps.WaitForTunnel);

                connParams.ConnectionProperties.Destination = "localhost";
                connParams.CustomPort = connectionPort;

                // Closing the connection runs ExtendedDisconnect, which stops the tunnel on the
                // port stored in CustomPort.
                connParams.OnExtendedDisconnect += ExtendedDisconnect;

                return true;
            }
            else if (connParams.Protocol == ConnectionProtocols.SSH)
            {
                string targetResourceId = connParams.BaseItem.ExternalId;
                string bastionName = folderProps.BastionName;
                string resourceGroup = GetResourceGroupFromID(connParams.BaseItem.ExternalId);

                int resourcePort = 22;

                // Same steps as the RDP branch, with port 22 on the machine.
                int connectionPort = BastionManager.StartBastionTunnel(ConnectionProtocols.SSH, bastionName, resourceGroup, targetResourceId, resourcePort, folderProps.WaitForTunnel);

                connParams.ConnectionProperties.Destination = "localhost";
                connParams.CustomPort = connectionPort;

                connParams.OnExtendedDisconnect += ExtendedDisconnect;

                return true;
            }

            return true;
        }
    }
}
