/*
 * Three PowerShell cmdlets read, add and remove the role GUIDs attached to a base item. Each one
 * first checks the shared CmdLetEnvironment.Connected flag, then loads the item through
 * DataAccessor.BaseItemGet. The Get cmdlet only lists the item's RoleIds. Add and Remove go
 * through the same sequence of checks before changing anything: the item must exist, it must be a
 * connection or a connection folder, and the caller must hold the "_Edit_" right on it.
 */
using System;
using System.Management.Automation;
using CloudAdminAPI;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;

namespace CloudAdminPSModule
{    
    /// <summary>
    /// The outer class holds no state, and each nested cmdlet type carries its own Cmdlet
    /// attribute.
    /// </summary>
    public class CmdLetBaseItemRoles
    {
        public CmdLetBaseItemRoles()
        {
        }

        #region "RDBaseItemRoles"

        //GET

        [Cmdlet(VerbsCommon.Get, "RDBaseItemRoles")]
        public class RDBaseItemChildsGetCommand : PSCmdlet
        {
            /// <summary>
            /// Because ItemId binds from the pipeline, each piped Guid causes a separate
            /// ProcessRecord call.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId = System.Guid.Empty;

            protected override void ProcessRecord()
            {
                // The connection check runs before any DataAccessor call, and a warning followed
                // by return skips only this record.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                IBaseItem configurationItemsSetting = DataAccessor.BaseItemGet(ItemId);

                // An unknown item or a null role list produces no output at all rather than an
                // error.
                if (configurationItemsSetting == null || configurationItemsSetting.RoleIds == null)
                    return;

                foreach (Guid roleGuid in configurationItemsSetting.RoleIds)
                {
                    WriteObject(roleGuid, true);
                }
            }
        }
        #endregion

        #region "RDBaseItemRoles"

        //ADD

        [Cmdlet(VerbsCommon.Add, "RDBaseItemRoles")]
        public class RDBaseItemRolesAddCommand : PSCmdlet
        {
            /// <summary>
            /// ItemId comes from the pipeline while RoleId is fixed for the run, so piping several
            /// item ids applies the same role to each of them.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid RoleId;


            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                IBaseItem itemNew = DataAccessor.BaseItemGet(ItemId);

                if(itemNew == null)
                {                    
                    // An unknown item is reported as a string on the output stream, so processing
                    // continues with the next piped id.
                    WriteObject(string.Format(Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // Only Connection and FolderConnections nodes accept roles; any other node type is
                // reported and skipped.
                if(itemNew.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection 
                    && itemNew.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {                    
                    WriteObject(string.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // The "_Edit_" right is checked against the loaded item itself, and without it the
                // item is left unchanged.
                if(!DataAccessor.SecurityItemIsAllowedForIdent(itemNew, "_Edit_"))
                {   
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                // The role is added only after the connection, existence, node type and permission
                // checks have all passed.
                DataAccessor.BaseItemRolesAdd(itemNew, RoleId);


            }
        }
        #endregion

        #region "RDBaseItemRoles"

        //REMOVE

        [Cmdlet(VerbsCommon.Remove, "RDBaseItemRoles")]
        public class RDBaseItemRolesRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid RoleId;


            /// <summary>
            /// Remove repeats Add's checks in the same order, so both cmdlets reject exactly the
            /// same items.
            /// </summary>
            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

              
                IBaseItem itemNew = DataAccessor.BaseItemGet(ItemId);

                if (itemNew == null)
                {
                    WriteObject(string.Format(Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                if (itemNew.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.Connection
                    && itemNew.NodeTypeId != CloudAdminAPI.BaseIds.NodeTypeIds.FolderConnections)
                {
                    WriteObject(string.Format(Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }


               
                if (!DataAccessor.SecurityItemIsAllowedForIdent(itemNew, "_Edit_"))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }


                // BaseItemRolesRemove is reached only for an existing connection or folder that
                // the caller may edit.
                DataAccessor.BaseItemRolesRemove(itemNew, RoleId);


            }
        }
        #endregion

    }
}
