using System;
using System.Management.Automation;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;

namespace CloudAdminPSModule
{
    /// <summary>
    /// Groups the get and set cmdlets for the RDP start-program and RDP connection role properties.
    /// </summary>
    public class CmdLetPropertiesConnectionRdp
    {
        #region Get-RDPropertiesConnectionRdpPrograms

        // Command: Get-RDPropertiesConnectionRdpPrograms
        [Cmdlet(VerbsCommon.Get, "RDPropertiesConnectionRdpPrograms")]
        public class GetRDPropertiesConnectionRdpProgramsCommand : PSCmdlet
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

                // Restricts reads to connections and connection folders; other node types produce
                // a message object instead.
                if (item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection && item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    // Item is not a connection or connection folder
                    WriteObject(String.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // Get the properties of the connection item
                string PropsRDPProgram = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.Connection, CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Program);

                // Returns a default start-program object when nothing is stored, keeping the
                // output type the same for piping into the set command.
                if (string.IsNullOrEmpty(PropsRDPProgram))
                {
                    // No properties for RDP connections exist, so write an empty RDP object
                    WriteObject(new PlugInRDP.DataObjects.RDPStartProgramProperties(), true);
                    return;
                }

                // Deserialize the RDP properties object
                PlugInRDP.DataObjects.RDPStartProgramProperties PropsRDPProgObj = (PlugInRDP.DataObjects.RDPStartProgramProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInRDP.DataObjects.RDPStartProgramProperties), PropsRDPProgram);

                // Return the properties object
                WriteObject(PropsRDPProgObj, true);
            }
        }

        #endregion
        #region Set-RDPropertiesConnectionRdpPrograms

         // Command: Set-RDPropertiesConnectionRdpPrograms
        [Cmdlet(VerbsCommon.Set, "RDPropertiesConnectionRdpPrograms")]
        public class SetRDPropertiesConnectionRdpProgramsCommand : PSCmdlet
        {
            /// <summary>
            /// Mandatory, yet an explicit Guid.Empty still binds and is rejected before the lookup.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId; // Id of the connection folder

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PropertiesUsageTypes UsageType; // Determines if the new properties are stored as default or for the current user only

            /// <summary>
            /// A supplied object replaces all stored start-program settings; the individual
            /// parameters are then not applied.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PlugInRDP.DataObjects.RDPStartProgramProperties Props; // New properties object. All properties must be set by this object; if null object will be constructed by individual parameters

            #region Individual properties

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool StartProgram = false; // States if a program should be started or not

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public string ExecutablePath; // File path of the program that should be executed

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public string StartFolder; // Folder where the program should be started
            #endregion

            /// <summary>
            /// Writes either the passed object or the stored settings merged with only the
            /// parameters bound on this call.
            /// </summary>
            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }
                Guid defaultId = Guid.Empty;

                // An empty id is refused so no entry is written against a missing item.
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

                // Check if a new properties object is available
                PlugInRDP.DataObjects.RDPStartProgramProperties propsToWrite = Props;
                if (propsToWrite == null)
                {
                    // Get the old properties for this node
                    PlugInRDP.DataObjects.RDPStartProgramProperties properties = null;
                    // Reads from the scope named by UsageType so the merge keeps fields already
                    // set in that scope.
                    string oldProperties = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.Connection, CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Program, UsageType);
                    
                    if (String.IsNullOrEmpty(oldProperties))
                    {
                        // No properties found, so create a new object
                        properties = new PlugInRDP.DataObjects.RDPStartProgramProperties();
                    }
                    else
                    {
                        // Deserialize the properties object
                        properties = (PlugInRDP.DataObjects.RDPStartProgramProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInRDP.DataObjects.RDPStartProgramProperties), oldProperties);
                    }

                    // Update only those parameters that are given with the command
                    if (MyInvocation.BoundParameters.ContainsKey("StartProgram"))
                    {
                        properties.StartProgram = StartProgram;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("ExecutablePath"))
                    {
                        properties.ExecutablePath = ExecutablePath;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("StartFolder"))
                    {
                        properties.StartFolder = StartFolder;
                    }

                    // Set the RDP Program Props object for serialization
                    propsToWrite = properties;
                }

                // Serialize the RDP Props object
                string RDP1Props = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PlugInRDP.DataObjects.RDPStartProgramProperties), propsToWrite);
                
                // If serialization gives nothing, the method stops before the store call, leaving
                // the existing entry untouched.
                if (string.IsNullOrEmpty(RDP1Props))
                {
                    // Serialization failed
                    WriteObject(Properties.Resources.TransformObjectFailed, true);
                    return;
                }

                // Fill the properties object
                PropertiesItemData propsItem = new PropertiesItemData();
                propsItem.ItemId = ItemId;
                propsItem.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Program;
                // Empty user id means the shared default entry unless user scope is explicitly
                // requested below.
                propsItem.UserId = Guid.Empty;

                // Check what the properties should do: Default for all users or user specific properties
                if (MyInvocation.BoundParameters.ContainsKey("UsageType") && UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal)
                {
                    propsItem.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                }

                propsItem.XmlData = RDP1Props;

                // Update the database value for the properties
                if (CloudAdminCommon.Access.DataAccessor.PropertiesSet(item, propsItem))
                {
                    // Success is logged as command detail and produces no pipeline output.
                    WriteCommandDetail(string.Format(Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString()));
                }
                else
                {
                    // Failure is reported as a warning so later pipeline items are still
                    // processed.
                    WriteWarning(string.Format(Properties.Resources.PropertiesUpdateFailed, ItemId.ToString()));
                }
            }
        }

        #endregion
        #region Get-RDPropertiesConnectionRdpConnection

         // Command: Get-RDPropertiesConnectionRdpConnection
        [Cmdlet(VerbsCommon.Get, "RDPropertiesConnectionRdpConnection")]
        public class GetRDPropertiesConnectionRdpConnectionCommand : PSCmdlet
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

                // Only connections and connection folders hold RDP connection settings; other node
                // types get a message object.
                if (item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection && item.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    // Item is not a connection or connection folder
                    WriteObject(String.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // Get the properties of the connection item
                string PropsRDPConnection = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.Connection, CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Connection);

                // An empty default object is returned when nothing is stored, so the output can
                // always be edited and piped back.
                if (string.IsNullOrEmpty(PropsRDPConnection))
                {
                    // No properties for RDP connections exist, so write an empty RDP object
                    WriteObject(new PlugInRDP.DataObjects.RDPConnectionProperties(), true);
                    return;
                }

                // Deserialize the RDP properties object
                PlugInRDP.DataObjects.RDPConnectionProperties PropsRDPConnectionObj = (PlugInRDP.DataObjects.RDPConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInRDP.DataObjects.RDPConnectionProperties), PropsRDPConnection);

                // Return the properties object
                WriteObject(PropsRDPConnectionObj, true);
            }
        }

        #endregion
        #region Set-RDPropertiesConnectionRdpConnection

         // Command: Set-RDPropertiesConnectionRdpConnection
        [Cmdlet(VerbsCommon.Set, "RDPropertiesConnectionRdpConnection")]
        public class SetRDPropertiesConnectionRdpConnectionCommand : PSCmdlet
        {
            /// <summary>
            /// Mandatory, but an explicit Guid.Empty is still possible and is refused later.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId; // Id of the connection folder

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PropertiesUsageTypes UsageType; // Determines if the new properties are stored as default or for the current user only

            /// <summary>
            /// A supplied object replaces every stored RDP connection setting; individual
            /// parameters are then skipped.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PlugInRDP.DataObjects.RDPConnectionProperties Props; // New properties object. All properties must be set by this object; if null object will be constructed by individual parameters

            #region Individual properties

            /// <summary>
            /// Applied only when bound, so the field default 0 is never stored by accident.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public int Port = 0; // Port for the RDP connection

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool ConnectToConsole = false; // States if the console session at the server is used or not

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool ReconnectIfConnectionDropped = false; // if no connection to the server is possible because no session exists, a new session at the server will be created

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool Compression = false; // States if the connection should be handled with compression or not

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool UseMultiMonitor = false; // States if MultiMonitor should be used or not

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool EnablePlugIns = false; // States if the RDP plugin mechanism should be used or not

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public string LoadBalancerInfo; // if the target server is in a loadbalancing cluster, the cookie for the loadbalancer must be sent. If this is necessary, data must be set here

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool DisableCredSSP = false; // If set, Credential Security Service Provider (CredSSP) Authentication and Security Support Provider (SSP) Interface will not be used to authenticate connections to the server when the server does not support CredSSP

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool RestrictedAdminMode = false; // Don't cache credentials locally, prevents credential theft in case the host was compromised
            #endregion

            /// <summary>
            /// Stores either the passed object or the stored settings merged with only the
            /// parameters bound on this call.
            /// </summary>
            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }
                Guid defaultId = Guid.Empty;

                // Rejects an empty id so no settings are written without a real item.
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

                // Check if a new properties object is available
                PlugInRDP.DataObjects.RDPConnectionProperties propsToWrite = Props;
                if (propsToWrite == null)
                {
                    // Get the old properties for this node
                    PlugInRDP.DataObjects.RDPConnectionProperties properties = null;
                    // Loads the current settings of the requested scope so fields not passed on
                    // this call keep their values.
                    string oldProperties = CloudAdminCommon.Access.DataAccessor.PropertiesGet(item, CloudAdminAPI.BaseIds.NodeTypeIds.Connection, CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Connection, UsageType);
                    
                    if (String.IsNullOrEmpty(oldProperties))
                    {
                        // No properties found, so create a new object
                        properties = new PlugInRDP.DataObjects.RDPConnectionProperties();
                    }
                    else
                    {
                        // Deserialize the properties object
                        properties = (PlugInRDP.DataObjects.RDPConnectionProperties)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(PlugInRDP.DataObjects.RDPConnectionProperties), oldProperties);
                    }

                    // Update only those parameters that are given with the command
                    if (MyInvocation.BoundParameters.ContainsKey("Port"))
                    {
                        properties.Port = Port;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("ConnectToConsole"))
                    {
                        properties.ConnectToConsole = ConnectToConsole;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("ReconnectIfConnectionDropped"))
                    {
                        // The parameter name and the property name are spelled differently; both
                        // must stay as they are to bind and to serialize.
                        properties.ReconnectIfConnectionDroped = ReconnectIfConnectionDropped;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("Compression"))
                    {
                        properties.Compression = Compression;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("UseMultiMonitor"))
                    {
                        properties.UseMultiMonitor = UseMultiMonitor;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("EnablePlugIns"))
                    {
                        properties.PluginsEnabled = EnablePlugIns;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("LoadBalancerInfo"))
                    {
                        properties.LoadBalancerInfo = LoadBalancerInfo;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("DisableCredSSP"))
                    {
                        properties.DisableCredSSP = DisableCredSSP;
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("RestrictedAdminMode"))
                    {
                        // The parameter RestrictedAdminMode maps to the property RestrictedAdmin.
                        properties.RestrictedAdmin = RestrictedAdminMode;
                    }

                    // Set the RDP Connection Props object for serialization
                    propsToWrite = properties;
                }

                // Serialize the RDP Connection Props object
                string RDP1ConnectionProps = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(PlugInRDP.DataObjects.RDPConnectionProperties), propsToWrite);
                
                // An empty serialization result stops the command before anything is stored.
                if (string.IsNullOrEmpty(RDP1ConnectionProps))
                {
                    // Serialization failed
                    WriteObject(Properties.Resources.TransformObjectFailed, true);
                    return;
                }

                // Fill the properties object
                PropertiesItemData propsItem = new PropertiesItemData();
                propsItem.ItemId = ItemId;
                propsItem.PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.RDP_Connection;
                // Defaults to the shared entry; only an explicitly bound User usage type switches
                // to the current user.
                propsItem.UserId = Guid.Empty;

                // Check what the properties should do: Default for all users or user specific properties
                if (MyInvocation.BoundParameters.ContainsKey("UsageType") && UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal)
                {
                    propsItem.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                }

                propsItem.XmlData = RDP1ConnectionProps;

                // Update the database value for the properties
                if (CloudAdminCommon.Access.DataAccessor.PropertiesSet(item, propsItem))
                {
                    // Success only reaches the command detail log; nothing is written to the
                    // pipeline.
                    WriteCommandDetail(string.Format(Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString()));
                }
                else
                {
                    // A failed store raises a warning rather than an error, so the pipeline keeps
                    // running.
                    WriteWarning(string.Format(Properties.Resources.PropertiesUpdateFailed, ItemId.ToString()));
                }
            }
        }

        #endregion
    }
}
