using System;
using System.Management.Automation;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;

namespace CloudAdminPSModule
{
    /// <summary>
    /// Groups the get and set cmdlets for the SSH connection role property of connections and
    /// folders.
    /// </summary>
    public class CmdLetPropertiesConnectionSSH
    {
        #region Get-RDPropertiesConnectionSSHConnection

        // Command: Get-RDPropertiesConnectionSSHConnection
        [Cmdlet(VerbsCommon.Get, "RDPropertiesConnectionSSHConnection")]
        public class GetRDPropertiesConnectionSSHConnectionCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId; // Id of the connection folder

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }
                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(ItemId); // Gets the item for the specified Id

                if (item == null)
                {
                    // Item doesn't exists
                    WriteObject(String.Format(Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // Only connections and connection folders carry these settings; other node types
                // are rejected with a message object, not an error record.
                if (item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection && item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    // Item is not a connection or connection folder
                    WriteObject(String.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // Get the properties of the connection item
                string PropsSSH = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.Connection, CloudAdminAPI.BaseIds.NodeRolePropertyIds.SSH_Connection);

                // Missing settings yield a fresh default object, so callers always receive an
                // object and can pipe it straight into the set command.
                if (string.IsNullOrEmpty(PropsSSH))
                {
                    // No properties for SSH connections exist, so write an empty SSH object
                    WriteObject(new PlugInSSHTelnet.DataObjects.SSHConnectionProperties(), true);
                    return;
                }

                // Deserialize the SSH properties object
                PlugInSSHTelnet.DataObjects.SSHConnectionProperties propsSSHObj = (PlugInSSHTelnet.DataObjects.SSHConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInSSHTelnet.DataObjects.SSHConnectionProperties), PropsSSH);

                // Return the properties object
                WriteObject(propsSSHObj, true);
            }
        }

        #endregion

        #region Set-RDPropertiesConnectionSSHConnection

        // Command: Set-RDPropertiesConnectionSSHConnection
        [Cmdlet(VerbsCommon.Set, "RDPropertiesConnectionSSHConnection")]
        public class SetRDPropertiesConnectionSSHConnectionCommand : PSCmdlet
        {
            /// <summary>
            /// Mandatory, but an explicit Guid.Empty still binds and is caught further down before
            /// any lookup.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId; // Id of the connection folder

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PropertiesUsageTypes UsageType; // Determines if the new properties are stored as default or for the current user only

            /// <summary>
            /// When given, this object replaces the stored settings whole and the individual
            /// parameters below are ignored.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PlugInSSHTelnet.DataObjects.SSHConnectionProperties Props; // New properties object. All properties must be set by this object; if null object will be constructed by individual parameters

            #region Individual properties

            /// <summary>
            /// Stored as text on the properties object; only applied when bound, so the default 0
            /// is never written unless passed explicitly.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public int Port = 0; // Port for the SSH connection

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool EnableCompression = false; // States if compression should be enabled for the session

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool PseudoTerminal; // States if a pseudo terminal should be used for the session or not

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public string RemoteCommand; // Command to execute on the remote device

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public string LogFile; // File to store the session output in

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public PlugInSSHTelnet.DataObjects.SSHConnectionProperties.SSHLogMode LogMode; // Defines how the output should be handled: Add session output to existing file or replace file

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public string SessionName; // Name of the session in PuTTY, so all configurations for this session are loaded
            #endregion

            /// <summary>
            /// Writes either a complete object or a merge of the stored settings with only the
            /// parameters actually bound on this call.
            /// </summary>
            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }
                Guid defaultId = Guid.Empty;

                // Guards against an explicitly empty id, which would otherwise address the shared
                // default scope rather than an item.
                if (defaultId.Equals(ItemId))
                {
                    // Parameter Id is empty, so set a warning that no properties will be updated
                    WriteWarning(Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }
                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(ItemId); // Gets the item for the specified Id

                if (item == null)
                {
                    // Item doesn't exists
                    WriteObject(String.Format(Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                if (item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection && item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    // Item is not a connection or connection folder
                    WriteObject(String.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                PlugInSSHTelnet.DataObjects.SSHConnectionProperties propsToWrite = Props;

                // Check if a new properties object is available
                if (Props == null)
                {
                    // Get the old properties for this node
                    PlugInSSHTelnet.DataObjects.SSHConnectionProperties properties = null;
                    // Reads the stored settings in the requested scope so the merge starts from
                    // what that scope already holds.
                    string oldProperties = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.Connection, CloudAdminAPI.BaseIds.NodeRolePropertyIds.SSH_Connection, UsageType);
                    
                    if (String.IsNullOrEmpty(oldProperties))
                    {
                        // No properties found, so create a new object
                        properties = new PlugInSSHTelnet.DataObjects.SSHConnectionProperties();
                    }
                    else
                    {
                        // Deserialize the properties object
                        properties = (PlugInSSHTelnet.DataObjects.SSHConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInSSHTelnet.DataObjects.SSHConnectionProperties), oldProperties);
                    }

                    // Update only those parameters that are given with the command
                    if (MyInvocation.BoundParameters.ContainsKey("Port"))
                    {
                        // The object keeps the port as a string, so the integer is converted; for
                        // example 2222 becomes "2222".
                        properties.Port = Port.ToString();
                    }
                    // Each check uses BoundParameters so a switch left at its field default does
                    // not overwrite a stored true with false.
                    if (MyInvocation.BoundParameters.ContainsKey("EnableCompression"))
                    {
                        properties.Compression = EnableCompression;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("PseudoTerminal"))
                    {
                        properties.PseudoTerminal = PseudoTerminal;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("RemoteCommand"))
                    {
                        properties.RemoteCommand = RemoteCommand;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("LogFile"))
                    {
                        properties.Logfile = LogFile;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("LogMode"))
                    {
                        properties.LogMode = LogMode;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("SessionName"))
                    {
                        properties.PuTTYSession = SessionName;
                    }

                    // Set the SSH properties object for serialization
                    propsToWrite = properties;
                }

                // Serialize the SSH Props object
                string PropsSSH = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PlugInSSHTelnet.DataObjects.SSHConnectionProperties), propsToWrite);
                
                // An empty result is treated as failure and nothing is written, so a stored entry
                // is never cleared by a failed serialization.
                if (string.IsNullOrEmpty(PropsSSH))
                {
                    // Serialization failed
                    WriteObject(Properties.Resources.TransformObjectFailed, true);
                    return;
                }

                // Fill the properties object
                PropertiesItemData propsItem = new PropertiesItemData();
                propsItem.ItemId = ItemId;
                propsItem.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.SSH_Connection;
                // Starts in the shared scope; only an explicitly bound User usage type moves the
                // entry to the current user.
                propsItem.UserId = Guid.Empty;

                // Check what the properties should do: Default for all users or user specific properties
                if (MyInvocation.BoundParameters.ContainsKey("UsageType") && UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal)
                {
                    // Both conditions are needed because the unbound UsageType still holds the
                    // enum default, which must not select user scope.
                    propsItem.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                }

                propsItem.XmlData = PropsSSH;

                // Update the database value for the properties
                if (CloudAdminCommon.Access.DataAccessor.PropertiesSet(item, propsItem))
                {
                    // Success goes to the command detail log only, so it emits no pipeline output.
                    WriteCommandDetail(string.Format(Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString()));
                }
                else
                {
                    // A store failure is a warning, not a terminating error, so pipeline
                    // processing continues with the next item.
                    WriteWarning(string.Format(Properties.Resources.PropertiesUpdateFailed, ItemId.ToString()));
                }
            }
        }

        #endregion            
    }
}
