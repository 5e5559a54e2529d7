/*
 * Provides PowerShell cmdlets that list, add and remove the role ids attached to a base item, all
 * through DataAccessor. Each cmdlet is nested in an otherwise empty container class and does its
 * work in ProcessRecord, which PowerShell calls once for each piped ItemId. Every cmdlet first
 * requires CmdLetEnvironment.Connected. The add and remove cmdlets then load the item, accept only
 * connection or connections-folder node types, and require the "_Edit_" right on that item before
 * anything is changed.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace CloudAdminPSModule
{
    /// <summary>
    /// Serves only as a container for the role cmdlets; it has no state or members of its own.
    /// </summary>
    public class CmdLetBaseItemRoles
    {
        public CmdLetBaseItemRoles()
        {
        }

        #region Get-RDBaseItemRoles
        [Cmdlet(VerbsCommon.Get, "RDBaseItemRoles")]
        public class RDBaseItemChildsGetCommand : PSCmdlet
        {
            /// <summary>
            /// Bound from the pipeline, so piping several ids runs ProcessRecord once for each of
            /// them.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;

            /// <summary>
            /// Streams each role id of the item as a separate Guid, without checking the item's
            /// type or the caller's rights before reading.
            /// </summary>
            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                List<Guid> guidList = null;
                // get roles if available.
                guidList = DataAccessor.BaseItemRolesGet(ItemId);

                // A null result produces no output and no warning, so the caller simply sees an
                // empty result.
                if (guidList == null)
                {
                    return;
                }

                foreach (Guid g in guidList)
                {
                    WriteObject(g, true);
                }
            }
        }
        #endregion

        #region Add-RDBaseItemRoles
        [Cmdlet(VerbsCommon.Add, "RDBaseItemRoles")]
        public class RDBaseItemRolesAddCommand : PSCmdlet
        {
            /// <summary>
            /// Only ItemId binds from the pipeline; RoleId is given once and applied to every piped
            /// item.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid RoleId = Guid.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                NodeRoleIds.NodeRolesUI.Contains(RoleId);

                // load rd base item to check.
                IBaseItem rdb = DataAccessor.BaseItemGet(ItemId);
                // The missing-item message is written to the output stream as a string rather than
                // as a warning, so scripts that capture output receive it among the results.
                if(rdb == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // only allow changes for rd users on fodlers.
                if (rdb.NodeTypeId != NodeTypeIds.Connection && rdb.NodeTypeId != NodeTypeIds.FolderConnections)
                {
                    // Reached when the item is neither a connection nor a connections folder; as
                    // in the missing-item case, the message goes to output and nothing is changed.
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // check item edit allowed.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(ItemId, "_Edit_"))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                // Runs only after the connection, existence, node-type and edit-right checks have
                // all passed in that order, so an item of the wrong type is reported before any
                // rights check happens.
                DataAccessor.BaseItemRolesAdd(ItemId, RoleId);
            }
        }
        #endregion

        #region Remove-RDBaseItemRoles
        [Cmdlet(VerbsCommon.Remove, "RDBaseItemRoles")]
        public class RDBaseItemRolesRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid RoleId = Guid.Empty;

            /// <summary>
            /// Follows the same guard sequence as the add cmdlet; only the final data call differs.
            /// </summary>
            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // load rd base item to check.
                IBaseItem rdb = DataAccessor.BaseItemGet(ItemId);
                if (rdb == null)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNotExists, ItemId), true);
                    return;
                }

                // only allow changes for rd users on fodlers.
                if (rdb.NodeTypeId != NodeTypeIds.Connection && rdb.NodeTypeId != NodeTypeIds.FolderConnections)
                {
                    WriteObject(string.Format(CloudAdminPSModule.Properties.Resources.ItemNoConnectionOrFolder, ItemId), true);
                    return;
                }

                // check item edit allowed.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(ItemId, "_Edit_"))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                // RoleId is passed as given and is not checked against the item's current roles
                // before removal.
                DataAccessor.BaseItemRolesRemove(ItemId, RoleId);
            }
        }
        #endregion
    }
}
