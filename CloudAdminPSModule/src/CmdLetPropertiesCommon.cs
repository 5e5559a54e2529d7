using System;
using System.Management.Automation;
using System.Collections.Generic;
using CloudAdminAPI;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;

namespace CloudAdminPSModule
{
    /// <summary>
    /// Container for the property-removal cmdlet; it holds no state and only groups the nested
    /// command class.
    /// </summary>
    public class CmdLetPropertiesCommon
    {
        #region Command Remove-RDProperties

        // Command: Remove-RDProperties
        [Cmdlet(VerbsCommon.Remove, "RDProperties")]
        public class RemoveRDPropertiesCommand : PSCmdlet
        {
            /// <summary>
            /// Not mandatory, so an omitted id stays Guid.Empty and is passed to the lookup
            /// unchanged, which then reports the item as missing.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId; // Id of the connection or folder

            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid RolePropertyId; // Id to identify property type e.g. RDP Program,...

            /// <summary>
            /// Defaults to true, so leaving the switch off removes the shared default entry and not
            /// the caller's own one.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false)]
            public bool DefaultValues = true; // True means that properties will be deleted as default, false means that properties will be deleted for the current user

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }
                // Unlike the set commands, there is no node-type check here, so any item kind with
                // a matching role property can be targeted.
                CloudAdminAPI.Interfaces.IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(ItemId); // Gets the item for the specified Id

                if (item == null)
                {
                    // Item doesn't exists
                    WriteObject(String.Format(Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // Fill the properties object
                PropertiesItemData propsItem = new PropertiesItemData();
                propsItem.ItemId = ItemId;
                propsItem.PropertiesId = RolePropertyId;

                if (DefaultValues)
                {
                    // An empty user id marks the entry shared by all users; the removal matches on
                    // this id, so a default and a user entry are removed separately.
                    propsItem.UserId = Guid.Empty;
                }
                else
                {
                    // Uses the user of the current data session, so a user can only remove their
                    // own overrides this way.
                    propsItem.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                }

                // Update the database value for the properties
                CloudAdminCommon.Access.DataAccessor.PropertiesRemove(item, propsItem);
            }
        }

        #endregion
    }
}
