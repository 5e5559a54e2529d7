/*
 * PowerShell cmdlets that read and write two XML-serialized property sets of an item: its
 * connection settings and its credential assignment. Every cmdlet first checks
 * CmdLetEnvironment.Connected, then loads the item through DataAccessor.BaseItemGet and checks its
 * node type before touching properties. The Get cmdlets deserialize the stored XML, or emit a new
 * default object when nothing is stored. The Set cmdlets start from the stored object, overwrite
 * only the parameters the caller actually bound, serialize the result and pass it to
 * DataAccessor.PropertiesSet inside a PropertiesItemData record. A missing item or a wrong node
 * type is written to the output pipeline as a formatted string, while a missing connection or a
 * failed save becomes a warning.
 */
using System;

using System.Management.Automation;
using CommonHelper.Helper;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminPSModule.Helper;
using CloudAdminPSModule.PSDataObjects;

namespace CloudAdminPSModule
{
    /// <summary>
    /// Only groups the nested cmdlet classes and has no members of its own.
    /// </summary>
    public class CmdLetPropertiesConnection
    {
        /// <summary>
        /// Emits the connection properties of one item; because ItemId takes pipeline input,
        /// ProcessRecord runs once for each piped Guid.
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "RDPropertiesConnection")]
        public class GetRDPropertiesConnectionCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public PropertiesUsageTypes UsageType = PropertiesUsageTypes.Default;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // A null result means no item has that id. The message is written as output and
                // the method returns, so the pipeline goes on with the next record, and callers
                // must be ready to receive a string instead of ConnectionProperties.
                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Connection)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnection, ItemId), true);
                    return;
                }

                ConnectionProperties connectionProperties;
                // An empty or null XML string means no properties were stored, so a
                // default-constructed ConnectionProperties is emitted and callers still receive an
                // object of the expected type.
                String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Connection, NodeRolePropertyIds.ConnectionProperties);
                if (string.IsNullOrEmpty(xmlPropData))
                {
                    WriteObject(new ConnectionProperties(), true);
                    return;
                }

                // Uses the same type that the Set cmdlet passes to GetXmlStringForObject, so
                // reading and writing agree on the XML shape.
                connectionProperties = (ConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionProperties), xmlPropData);
                
                WriteObject(connectionProperties, true);
            }
        }

        /// <summary>
        /// Updates the connection properties of an item identified either by ItemId or by a piped
        /// RDBaseItem.
        /// </summary>
        [Cmdlet(VerbsCommon.Set, "RDPropertiesConnection")]
        public class SetRDPropertiesConnectionCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public RDBaseItem ParentItem;


            /// <summary>
            /// A complete properties object. When it is given, it is serialized and stored as it
            /// is, and none of the individual field parameters below are applied.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public ConnectionProperties Props;

            /// <summary>
            /// Each optional parameter from here on changes its field only if the caller bound it,
            /// so an omitted parameter leaves the stored value untouched even though the field
            /// itself holds a default.
            /// </summary>
            [Parameter]
            public string Destination;

            [Parameter]
            public string Protocol;

            [Parameter]
            public string IpAddress;

            [Parameter]
            public string MacAddress;

            [Parameter]
            public string Url;

            /// <summary>
            /// Binding Guid.Empty still counts as bound, so -PreStartAppId ([Guid]::Empty) writes
            /// an empty id into the properties.
            /// </summary>
            [Parameter]
            public Guid PreStartAppId;

            [Parameter]
            public Guid PostStartAppId;


            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // With ItemId left at Guid.Empty and no ParentItem, there is nothing to look up.
                if (Guid.Empty.Equals(ItemId) && ParentItem == null)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }
                // ParentItem takes precedence over ItemId. For example, -ItemId A together with a
                // ParentItem whose id is B updates B.
                if (ParentItem != null)
                {
                    ItemId = ParentItem.ItemId;
                }

                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Connection)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnection, ItemId), true);
                    return;
                }

                // Starts from Props if it was supplied; otherwise the stored Default-usage
                // properties are loaded and the bound parameters are merged into them.
                ConnectionProperties connectionProperties = Props;
                if (Props == null)
                {
                    String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Connection, NodeRolePropertyIds.ConnectionProperties, PropertiesUsageTypes.Default);
                    if (string.IsNullOrEmpty(xmlPropData))
                    {
                        connectionProperties = new ConnectionProperties();
                    }
                    else
                    {
                        connectionProperties = (ConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionProperties), xmlPropData);
                    }

                    // BoundParameters holds only the parameters the caller supplied, which
                    // separates an omitted parameter from one given as null or empty: -Destination
                    // '' clears the field, while omitting -Destination keeps it.
                    if (MyInvocation.BoundParameters.ContainsKey("Destination"))
                        connectionProperties.Destination = Destination;
                    if (MyInvocation.BoundParameters.ContainsKey("Protocol"))
                    {
                        try
                        {
                            // This Enum.Parse overload matches a ConnectionProtocols member by its
                            // exact, case-sensitive name or by its numeric value.
                            connectionProperties.Protocol = (ConnectionProtocols)Enum.Parse(typeof(ConnectionProtocols), Protocol);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    if (MyInvocation.BoundParameters.ContainsKey("IpAddress"))
                        connectionProperties.IpAddress = IpAddress;
                    if (MyInvocation.BoundParameters.ContainsKey("MacAddress"))
                        connectionProperties.MacAddress = MacAddress;
                    if (MyInvocation.BoundParameters.ContainsKey("Url"))
                        connectionProperties.Url = Url;
                    if (MyInvocation.BoundParameters.ContainsKey("PreStartAppId"))
                        connectionProperties.PreStartAppId = PreStartAppId;
                    if (MyInvocation.BoundParameters.ContainsKey("PostStartAppId"))
                        connectionProperties.PostStartAppId = PostStartAppId;

                    // connectionProperties now holds the merged object so the single serialization
                    // path below serves both cases.
                }

                // An empty result is treated as a serialization failure. The message goes to
                // output, and nothing is written to storage.
                String xmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), connectionProperties);
                if (string.IsNullOrEmpty(xmlData))
                {
                    WriteObject(CloudAdminPSModule.Properties.Resources.TransformObjectFailed, true);
                    return;
                }

                // A UserId of Guid.Empty stores the record without a user id, the same way the
                // assigned-credentials cmdlet stores Default usage.
                PropertiesItemData props = new PropertiesItemData();
                props.ItemId = ItemId;
                props.PropertiesId = NodeRolePropertyIds.ConnectionProperties;
                props.UserId = Guid.Empty;
                props.XmlData = xmlData;

                // WriteCommandDetail only adds to the command's execution details, so a successful
                // update produces no pipeline output. A failed update produces a warning.
                if (DataAccessor.PropertiesSet(baseItem, props))
                {
                    WriteCommandDetail(string.Format(CloudAdminPSModule.Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString()));
                }
                else
                {
                    WriteWarning(string.Format(CloudAdminPSModule.Properties.Resources.PropertiesUpdateFailed, ItemId.ToString()));
                }
            }
        }

        /// <summary>
        /// Emits the credential assignment of an item. Unlike the other checks in this file, it
        /// accepts folder items of type FolderConnections as well as connections.
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "RDPropertiesConnectionAssignedCreds")]
        public class GetRDPropertiesConnectionAssignedCredsCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;

            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public PropertiesUsageTypes UsageType = PropertiesUsageTypes.Default;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Connection && baseItem.NodeTypeId != NodeTypeIds.FolderConnections)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                AssignedCredentialsProperties assignedCredentialsProperties;
                String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Connection, NodeRolePropertyIds.CredAssignment);
                if (string.IsNullOrEmpty(xmlPropData))
                {
                    WriteObject(new AssignedCredentialsProperties(), true);
                    return;
                }

                assignedCredentialsProperties = (AssignedCredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(AssignedCredentialsProperties), xmlPropData);

                WriteObject(assignedCredentialsProperties, true);
            }
        }

        /// <summary>
        /// Writes which credentials item a connection uses, either for everyone or for the current
        /// user, depending on UsageType.
        /// </summary>
        [Cmdlet(VerbsCommon.Set, "RDPropertiesConnectionAssignedCreds")]
        public class SetRDPropertiesConnectionAssignedCredsCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId;

            /// <summary>
            /// Defaults to Personal, so without -UsageType the assignment is written under the
            /// current user's id.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PropertiesUsageTypes UsageType = PropertiesUsageTypes.Personal;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid CredentialsItemId;


            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // Only ItemId can identify the item here, because this cmdlet has no item-object
                // parameter.
                if (Guid.Empty.Equals(ItemId))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }

                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Connection)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnection, ItemId), true);
                    return;
                }

                // NonUserNeutral is mapped to Default before both the read and the write, so it
                // works on the record that has no user id.
                if (UsageType == PropertiesUsageTypes.NonUserNeutral)
                {
                    UsageType = PropertiesUsageTypes.Default;
                }

                AssignedCredentialsProperties assignedCredentialsProperties = null;
                if (assignedCredentialsProperties == null)
                {
                    // Reads the record for the chosen usage type, so the merge starts from the
                    // same record that is overwritten below.
                    String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Connection, NodeRolePropertyIds.CredAssignment, UsageType);
                    if (string.IsNullOrEmpty(xmlPropData))
                    {
                        assignedCredentialsProperties = new AssignedCredentialsProperties();
                    }
                    else
                    {
                        assignedCredentialsProperties = (AssignedCredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(AssignedCredentialsProperties), xmlPropData);
                    }

                    // Without -CredentialsItemId, the loaded assignment is saved back unchanged.
                    if (MyInvocation.BoundParameters.ContainsKey("CredentialsItemId"))
                        assignedCredentialsProperties.CredentialsId = CredentialsItemId;
                }

                String xmlData = SerializerFunctions.GetXmlStringForObject(typeof(AssignedCredentialsProperties), assignedCredentialsProperties);
                if (string.IsNullOrEmpty(xmlData))
                {
                    WriteObject(CloudAdminPSModule.Properties.Resources.TransformObjectFailed, true);
                    return;
                }

                PropertiesItemData props = new PropertiesItemData();
                props.ItemId = ItemId;
                props.PropertiesId = NodeRolePropertyIds.CredAssignment;
                // Default stores the record with UserId Guid.Empty, and any other usage type
                // stores it under DataAccessor.UserId. For example, the default Personal with
                // current user U produces a record keyed to U.
                if (UsageType == PropertiesUsageTypes.Default)
                {
                    props.UserId = Guid.Empty;
                }
                else
                {
                    props.UserId = DataAccessor.UserId;
                }
                props.XmlData = xmlData;


                if (DataAccessor.PropertiesSet(baseItem, props))
                {
                    WriteCommandDetail(string.Format(CloudAdminPSModule.Properties.Resources.PropertiesUpdateSuccessful, ItemId.ToString())); 
                }
                else
                {
                    WriteWarning(string.Format(CloudAdminPSModule.Properties.Resources.PropertiesUpdateFailed, ItemId.ToString())); 
                }
            }
        }

    }
}
