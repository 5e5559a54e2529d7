/*
 * Cmdlets that read and update the external-application properties of items whose node type is
 * Application. The Get cmdlet emits the stored XML deserialized into ExtAppProperties, or a
 * default instance when nothing is stored. The Set cmdlet resolves the item from ItemId or from a
 * piped Item. It then either takes a complete Props object as given, or loads the stored
 * Default-usage properties and overwrites only the bound parameters. The result is serialized,
 * wrapped in a PropertiesItemData without a user id and saved with DataAccessor.PropertiesSet;
 * success is logged as command detail and failure becomes a warning.
 */
using System;
using System.Management.Automation;
using CommonHelper.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminPSModule.Helper;
using CloudAdminPSModule.PSDataObjects;

namespace CloudAdminPSModule
{
    public class CmdLetPropertiesExtApp
    {
        /// <summary>
        /// Emits the properties of one Application item for each piped ItemId.
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "RDPropertiesExtApp")]
        public class GetRDPropertiesExtAppCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;
            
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
                // A non-Application item is rejected with a message written to output rather than
                // an error, so processing continues with the next piped record.
                if (baseItem.NodeTypeId != NodeTypeIds.Application)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoExtApp, ItemId), true);
                    return;
                }

                ExtAppProperties extAppProps;
                String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Application, NodeRolePropertyIds.ExtAppProperties);
                if (string.IsNullOrEmpty(xmlPropData))
                {
                    WriteObject(new ExtAppProperties(), true);
                    return;
                }

                extAppProps = (ExtAppProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ExtAppProperties), xmlPropData);
                
                WriteObject(extAppProps, true);
            }
        }

        [Cmdlet(VerbsCommon.Set, "RDPropertiesExtApp")]
        public class SetRDPropertiesExtAppCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public RDBaseItem Item;


            /// <summary>
            /// When Props is present, it is stored unchanged; Filename, WorkingDir and the other
            /// field parameters apply only when Props is absent.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public ExtAppProperties Props;

            [Parameter]
            public string Filename;

            [Parameter]
            public string WorkingDir;

            [Parameter]
            public string Arguments;

            /// <summary>
            /// WaitForExit, TryToIntegrate and StartAsShellProcess are Booleans, not switches, so
            /// each needs an explicit value such as -WaitForExit $true.
            /// </summary>
            [Parameter]
            public Boolean WaitForExit;

            [Parameter]
            public Boolean TryToIntegrate;

            [Parameter]
            public Boolean StartAsShellProcess;

            /// <summary>
            /// The wait-time values are copied as given, with no range or ordering check in this
            /// cmdlet, so an explicit 0 is stored as 0.
            /// </summary>
            [Parameter]
            public int MaxWaitTimeExit;

            [Parameter]
            public int MinWaitTimeIntegrate;

            [Parameter]
            public int MaxWaitTimeIntegrate;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (Guid.Empty.Equals(ItemId) && Item == null)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdOrItemSetFailed);
                    return;
                }

                // Item's id replaces any ItemId that was passed directly.
                if (Item != null)
                {
                    ItemId = Item.ItemId;
                }

                IBaseItem baseItem = DataAccessor.BaseItemGet(ItemId);
                if (baseItem == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }
                if (baseItem.NodeTypeId != NodeTypeIds.Application)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoExtApp, ItemId), true);
                    return;
                }

                ExtAppProperties extAppProps = Props;
                if (Props == null)
                {
                    // Only the Default-usage record is read for the merge, which matches the
                    // record without a user id that is written below.
                    String xmlPropData = DataAccessor.PropertiesGet(baseItem, NodeTypeIds.Application, NodeRolePropertyIds.ExtAppProperties, PropertiesUsageTypes.Default);
                    if (string.IsNullOrEmpty(xmlPropData))
                    {
                        extAppProps = new ExtAppProperties();
                    }
                    else
                    {
                        extAppProps = (ExtAppProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ExtAppProperties), xmlPropData);
                    }

                    // Bound parameters are applied one at a time. For example, -Arguments 'x' on
                    // an item stored with Filename 'app.exe' ends up with Filename 'app.exe' and
                    // Arguments 'x'.
                    if (MyInvocation.BoundParameters.ContainsKey("Arguments"))
                        extAppProps.Arguments = Arguments;
                    if (MyInvocation.BoundParameters.ContainsKey("Filename"))
                        extAppProps.Filename = Filename;
                    if (MyInvocation.BoundParameters.ContainsKey("MaxWaitTimeExit"))
                        extAppProps.MaxWaitTimeExit = MaxWaitTimeExit;
                    if (MyInvocation.BoundParameters.ContainsKey("MaxWaitTimeIntegrate"))
                        extAppProps.MaxWaitTimeIntegrate = MaxWaitTimeIntegrate;
                    if (MyInvocation.BoundParameters.ContainsKey("MinWaitTimeIntegrate"))
                        extAppProps.MinWaitTimeIntegrate = MinWaitTimeIntegrate;
                    if (MyInvocation.BoundParameters.ContainsKey("StartAsShellProcess"))
                        extAppProps.StartAsShellProcess = StartAsShellProcess;
                    if (MyInvocation.BoundParameters.ContainsKey("TryToIntegrate"))
                        extAppProps.TryToIntegrate = TryToIntegrate;
                    if (MyInvocation.BoundParameters.ContainsKey("WaitForExit"))
                        extAppProps.WaitForExit = WaitForExit;
                    if (MyInvocation.BoundParameters.ContainsKey("WorkingDir"))
                        extAppProps.WorkingDir = WorkingDir;

                    // extAppProps now holds the merged object so one serialization path handles
                    // both cases.
                }

                // An empty XML string is treated as a serialization failure. The message is
                // written to output, and the stored properties are left as they were.
                String xmlData = SerializerFunctions.GetXmlStringForObject(typeof(ExtAppProperties), extAppProps);
                if (string.IsNullOrEmpty(xmlData))
                {
                    WriteObject(CloudAdminPSModule.Properties.Resources.TransformObjectFailed, true);
                    return;
                }

                PropertiesItemData props = new PropertiesItemData();
                props.ItemId = ItemId;
                props.PropertiesId = NodeRolePropertyIds.ExtAppProperties;
                props.UserId = System.Guid.Empty;
                props.XmlData = xmlData;


                // Success goes only to the execution details, so a successful update emits no
                // pipeline objects.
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
