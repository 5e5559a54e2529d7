/*
 * Extends CmdLetSecurity with cmdlets that read and edit which security idents a group holds on
 * one base item. Each one requires a connection and the SecurityItemAdmin right on that item. Add
 * and remove then load the group's existing SecurityGroupAssignments entry from
 * SecurityAssignmentsItemGet, change its SecurityIdents list in memory, and send the whole entry
 * back with SecurityIdentsOfGroupSet. Idents are given as one semicolon-separated string.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Security;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Runtime;

namespace CloudAdminPSModule
{
    public partial class CmdLetSecurity
    {
        #region Add-RDSecurityItemAssign
        [Cmdlet(VerbsCommon.Add, "RDSecurityItemAssign")]
        public class RDSecurityItemAssignAddCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid SecurityGroupId = Guid.Empty;
            /// <summary>
            /// Split on ';' and matched as whole strings, so a space after a separator becomes part
            /// of the next ident and that ident then fails to match.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Idents = string.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(ItemId, SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                // The item is loaded after the rights check because its NodeTypeId decides below
                // which idents are allowed.
                IBaseItem bi = DataAccessor.BaseItemGet(ItemId);
                if (bi == null)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.ItemNotFoundSetFailed);
                    return;
                }

                List<CloudAdminAPI.Security.SecurityGroupAssignments> sal = DataAccessor.SecurityAssignmentsItemGet(ItemId);
                CloudAdminAPI.Security.SecurityGroupAssignments sa = null;
                if (sal != null)
                {
                    // There is no break here, so if several entries share the group id, the last
                    // one wins.
                    foreach (CloudAdminAPI.Security.SecurityGroupAssignments sga in sal)
                    {
                        if (sga.GroupId == SecurityGroupId)
                        {
                            sa = sga;
                        }
                    }
                }

                // A group with no entry on this item gets a new assignment object, so adding
                // creates the link instead of failing.
                if (sa == null)
                {
                    sa = new CloudAdminAPI.Security.SecurityGroupAssignments();
                    sa.ItemId = ItemId;
                    sa.GroupId = SecurityGroupId;
                }

                if (sa.SecurityIdents == null)
                {
                    sa.SecurityIdents = new List<string>();
                }
                // create new entry
                List<CloudAdminAPI.Security.ItemSecurityType> ist = CloudAdminAPI.Access.SecurityTypesAccessor.SecurityTypesGet(bi.NodeTypeId);
                // The allowed idents come from SecurityTypesAccessor for the item's node type.
                // Each requested ident is kept only if it exactly matches one of them; unknown
                // idents are dropped without a warning.
                foreach (string s in Idents.Split(new char[] { ';' }))
                {
                    // check if ident fit to rd base item type!
                    bool isValidIdent = false;
                    foreach (CloudAdminAPI.Security.ItemSecurityType s2 in ist)
                    {
                        if (s2.SecurityIdent.Equals(s))
                        {
                            isValidIdent = true;
                            break;
                        }
                    }

                    if (isValidIdent)
                    {
                        // The Contains check keeps the list free of duplicates: "_Edit_;_Edit_"
                        // adds a single entry, and an ident the group already holds is left as it
                        // is.
                        if (!sa.SecurityIdents.Contains(s))
                        {
                            sa.SecurityIdents.Add(s);
                        }
                    }
                }

                // The complete list, old idents plus new ones, is sent, so the call carries the
                // group's whole ident set for this item.
                DataAccessor.SecurityIdentsOfGroupSet(sa);
            }
        }
        #endregion

        #region Remove-RDSecurityItemAssign
        [Cmdlet(VerbsCommon.Remove, "RDSecurityItemAssign")]
        public class RDSecurityItemAssignRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public Guid SecurityGroupId = Guid.Empty;
            /// <summary>
            /// Parsed the same way as in the add cmdlet, but here the idents are not checked
            /// against the item's node type.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Idents = string.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(ItemId, SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                IBaseItem bi = DataAccessor.BaseItemGet(ItemId);
                if (bi == null)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.ItemNotFoundSetFailed);
                    return;
                }

                List<CloudAdminAPI.Security.SecurityGroupAssignments> sal = DataAccessor.SecurityAssignmentsItemGet(ItemId);
                CloudAdminAPI.Security.SecurityGroupAssignments sa = null;
                if (sal != null)
                {
                    foreach (CloudAdminAPI.Security.SecurityGroupAssignments sga in sal)
                    {
                        if (sga.GroupId == SecurityGroupId)
                        {
                            sa = sga;
                        }
                    }
                }

                // When the group has no entry or no ident list on this item there is nothing to
                // remove, and the cmdlet ends silently without calling the data layer.
                if (sa == null)
                {
                    return;
                }

                if (sa.SecurityIdents == null)
                {
                    return;
                }
                foreach (string s in Idents.Split(new char[] { ';' }))
                {
                    // Idents the group does not hold are skipped; List.Remove drops only the first
                    // matching entry.
                    if (sa.SecurityIdents.Contains(s))
                    {
                        sa.SecurityIdents.Remove(s);
                    }
                }

                // Sent even when nothing was removed or the list has become empty.
                DataAccessor.SecurityIdentsOfGroupSet(sa);
            }
        }
        #endregion

        #region Get-RDSecurityItemAssign
        [Cmdlet(VerbsCommon.Get, "RDSecurityItemAssign")]
        public class RDSecurityItemAssignGetCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;

            /// <summary>
            /// Rights are checked against ItemId before the test for an unset id, so that branch
            /// only matters once the rights check has passed.
            /// </summary>
            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(ItemId, SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                if (!Guid.Empty.Equals(ItemId))
                {
                    List<CloudAdminAPI.Security.SecurityGroupAssignments> sal = DataAccessor.SecurityAssignmentsItemGet(ItemId);
                    // A null list writes nothing; otherwise each group assignment is written as
                    // its own object.
                    if (sal != null)
                    {
                        foreach (CloudAdminAPI.Security.SecurityGroupAssignments sga in sal)
                        {
                            WriteObject(sga);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
