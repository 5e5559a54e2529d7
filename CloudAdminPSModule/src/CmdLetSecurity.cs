/*
 * Exposes PowerShell cmdlets that manage security groups, their member users, and the security
 * idents that groups hold on single items or on one global security item. Every cmdlet follows the
 * same path in ProcessRecord: it requires CmdLetEnvironment.Connected, asks DataAccessor whether
 * the current user holds the needed right, checks its ids, and only then reads or writes through
 * DataAccessor. Group and global-assignment cmdlets check SecurityGroupsAdmin without an item,
 * while item-assignment cmdlets first load the item and check SecurityItemAdmin against it.
 * Assignment changes edit one group's SecurityIdents list in memory and then write the whole
 * assignment back with SecurityIdentsOfGroupSet.
 */
using CloudAdminAPI;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CommonHelper.Helper;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace CloudAdminPSModule
{   
    /// <summary>
    /// Holds no state of its own; each cmdlet is a separate nested public PSCmdlet class with its
    /// own parameters.
    /// </summary>
    public class CmdLetSecurity
    {
        public CmdLetSecurity()
        {
        
        }
       

        #region "RDSecurityGroup"

        //SET

        [Cmdlet(VerbsCommon.Set, "RDSecurityGroup")]
        public class RDSecurityGroupSetCommand : PSCmdlet
        {
            /// <summary>
            /// Required key of the group to write; a bound Guid.Empty is refused with a warning
            /// further down instead of being saved.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid GroupId = System.Guid.Empty;
            /// <summary>
            /// A new SecurityGroup is built from these fields, so an omitted Name or Description is
            /// passed on as an empty string.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public string Name = string.Empty;
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public string Description = string.Empty;


            /// <summary>
            /// PowerShell calls ProcessRecord once per pipeline input, so every piped group id goes
            /// through all checks again.
            /// </summary>
            protected override void ProcessRecord()
            {
                // The connection check comes first so that no DataAccessor call is made while no
                // environment is connected.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // Creating or changing a group needs the global SecurityGroupsAdmin right; no item
                // is passed, unlike the item-assignment cmdlets.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                System.Guid nullGuid = System.Guid.Empty;

                // An all-zero guid counts as no id; the write is refused with NoIdSetFailed rather
                // than sent with that key.
                if(nullGuid.Equals(GroupId))
                {
                    WriteWarning(Properties.Resources.NoIdSetFailed);
                    return;
                }

                // The cmdlet always passes a fresh object built from the three parameters; whether
                // this creates or updates a group is decided by SecurityGroupSet.
                DataAccessor.SecurityGroupSet(new SecurityGroup()
                {
                    GroupId = GroupId,
                    Groupname = Name,
                    Description = Description
                });


            }
        }

        //GET

        [Cmdlet(VerbsCommon.Get, "RDSecurityGroup")]
        public class RDSecurityGroupGetCommand : PSCmdlet
        {
            /// <summary>
            /// Optional; when it is not Guid.Empty it takes priority and Name is ignored.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public System.Guid GroupId = System.Guid.Empty;
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public string Name = string.Empty;


            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                System.Guid nullGuid = System.Guid.Empty;

                // Lookup by id writes at most one group; an unknown id produces no output and no
                // warning.
                if (!nullGuid.Equals(GroupId))
                {
                    SecurityGroup g = DataAccessor.SecurityGroupGet(GroupId);
                    if (g != null)
                    {
                        WriteObject(g);
                        return;
                    }
                }
                else
                {
                    // Without an id all groups are loaded and filtered here in memory.
                    List<SecurityGroup> all = DataAccessor.SecurityGroupGetAll();
                    // No name given means every group is written to the pipeline.
                    if (string.IsNullOrEmpty(Name))
                    {
                        foreach (SecurityGroup global in all)
                        {
                            WriteObject(global);
                        }
                    }
                    else
                    {
                        foreach (SecurityGroup global in all)
                        {
                            // string.Equals compares ordinally and case-sensitively, so "Admins"
                            // does not match "admins"; every group with exactly that name is
                            // written, so duplicates all appear.
                            if (global.Groupname.Equals(Name))
                                WriteObject(global);
                        }
                    }
                }
            }
        }

        //REMOVE

        [Cmdlet(VerbsCommon.Remove, "RDSecurityGroup")]
        public class RDSecurityGroupRemoveCommand : PSCmdlet
        {
            /// <summary>
            /// Mandatory, but an empty guid here ends the command without a warning.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid GroupId = System.Guid.Empty;


            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }


                System.Guid nullGuid = System.Guid.Empty;
                // Guid.Empty is skipped silently, whereas Set-RDSecurityGroup warns for the same
                // input.
                if (!nullGuid.Equals(GroupId))
                {
                    DataAccessor.SecurityGroupRemove(GroupId);
                }




            }
        }

        //GET

        [Cmdlet(VerbsCommon.Get, "RDSecurityGroupUsers")]
        public class RDSecurityGroupUsersGetCommand : PSCmdlet
        {
            /// <summary>
            /// Optional, yet users are only written when it holds a non-empty guid; without it the
            /// command outputs nothing.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public System.Guid GroupId = System.Guid.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                System.Guid nullGuid = System.Guid.Empty;

                if (!nullGuid.Equals(GroupId))
                {
                    SecurityGroup g = DataAccessor.SecurityGroupGet(GroupId);
                    // An unknown group id gets the same NoIdSetFailed warning that
                    // Set-RDSecurityGroup gives for a missing id.
                    if (g == null)
                    {
                        WriteWarning(Properties.Resources.NoIdSetFailed);
                        return;
                    }

                    // Each member goes out as its own SecurityGroupUsers object, so the pipeline
                    // receives them one by one.
                    foreach (SecurityGroupUsers user in g.GroupUsers)
                    {
                        WriteObject(user);
                    }
                }


            }
        }

        //REMOVE

        [Cmdlet(VerbsCommon.Remove, "RDSecurityGroupUsers")]
        public class RDSecurityGroupUsersRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid GroupId = System.Guid.Empty;
            /// <summary>
            /// Sent as the Id of the member record; only GroupId is checked against Guid.Empty.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid UserId = System.Guid.Empty;


            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                System.Guid nullGuid = System.Guid.Empty;

                if (!nullGuid.Equals(GroupId))
                {
                    // Only GroupId and Id are filled; which member is removed is decided by
                    // SecurityGroupUsersRemove from these two values.
                    DataAccessor.SecurityGroupUsersRemove(new SecurityGroupUsers()
                    {
                        GroupId = GroupId,
                        Id = UserId

                    });
                }

            }
        }

        //ADD

        [Cmdlet(VerbsCommon.Add, "RDSecurityGroupUsers")]
        public class RDSecurityGroupUsersAddCommand : PSCmdlet
        {
            /// <summary>
            /// Only GroupId can come from the pipeline; the member details below must be given as
            /// arguments.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid GroupId = System.Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Name = string.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Domain = string.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string SID = string.Empty;
            /// <summary>
            /// Must be a name of SecurityGroupUserTypes, since it is converted with Enum.Parse
            /// below.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string UserType = string.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                System.Guid nullGuid = System.Guid.Empty;

                if (!nullGuid.Equals(GroupId))
                {
                    // Enum.Parse here is case-sensitive and throws ArgumentException for a
                    // UserType that names no member, so the add call is not reached in that case;
                    // no Id is set on the new member record.
                    DataAccessor.SecurityGroupUsersAdd(new SecurityGroupUsers()
                    {
                        GroupId = GroupId,
                        Username = Name,
                        Domain = Domain,
                        UserType = (SecurityGroupUserTypes)Enum.Parse(typeof(SecurityGroupUserTypes), UserType),
                        SID = SID
                    });
                }


            }
        }

        #endregion

        #region "RDSecurityItemAssign"

        //GET

        [Cmdlet(VerbsCommon.Get, "RDSecurityItemAssign")]
        public class RDSecurityItemAssignGetCommand : PSCmdlet
        {
            /// <summary>
            /// Key of the item whose group assignments are listed.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId = System.Guid.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // The item is loaded before the rights check because SecurityItemAdmin is checked
                // against this particular item, not globally.
                CloudAdminAPI.Interfaces.IBaseItem item = DataAccessor.BaseItemGet(ItemId);

                if (!DataAccessor.SecurityItemIsAllowedForIdent(item, CloudAdminCommon.Security.SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                // An item without assignments writes nothing; each SecurityGroupAssignments object
                // describes the idents one group holds on the item.
                if(item.SecurityAssignments != null)
                {
                    foreach (SecurityGroupAssignments sec in item.SecurityAssignments)
                    {
                        WriteObject(sec);
                    }
                }
            }
        }

        //ADD

        [Cmdlet(VerbsCommon.Add, "RDSecurityItemAssign")]
        public class RDSecurityItemAssignAddCommand : PSCmdlet
        {
            /// <summary>
            /// Item to grant idents on; a Guid.Empty value leads to the not-found warning below.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId = System.Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid SecurityGroupId = System.Guid.Empty;
            /// <summary>
            /// A ';'-separated list of ident names, for example "A;B".
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Idents = string.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // item stays null for an empty ItemId, so the not-found warning below covers both
                // a missing id and an unknown item.
                CloudAdminAPI.Interfaces.IBaseItem item = null;
                if (!ItemId.Equals(System.Guid.Empty))
                    item = DataAccessor.BaseItemGet(ItemId);

                if (item == null)
                {
                    WriteWarning(Properties.Resources.ItemNotFoundSetFailed);
                    return;
                }

                // Granting idents needs SecurityItemAdmin on this item.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(item, CloudAdminCommon.Security.SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }


                SecurityGroupAssignments sga = null;


                // The loop does not stop at a match, so if several assignments carry the same
                // group id the last one is used.
                if(item.SecurityAssignments != null)
                {
                    foreach (SecurityGroupAssignments sec in item.SecurityAssignments)
                    {
                        if (sec.GroupId == SecurityGroupId)
                        {
                            sga = sec;

                        }
                    }
                }

                // A group without an assignment on this item gets a new one bound to ItemId and
                // SecurityGroupId; it is only stored by the write at the end.
                if (sga == null)
                {
                    sga = new SecurityGroupAssignments();
                    sga.ItemId = ItemId;
                    sga.GroupId = SecurityGroupId;
                }

                // Guarantees a list to add to, both for a new assignment and for a stored one
                // without idents.
                if (sga.SecurityIdents == null)
                    sga.SecurityIdents = new List<string>();

                List<ItemSecurityType> securityTypes;

                // Which idents are valid depends on the item's node type; SecurityTypesGet
                // supplies the list they are checked against.
                if (!ItemId.Equals(System.Guid.Empty))
                    securityTypes = CloudAdminAPI.Access.SecurityTypesAccessor.SecurityTypesGet(item.NodeTypeId);
                else
                {
                    securityTypes = new List<ItemSecurityType>();
                    ItemSecurityType ist = new ItemSecurityType();
                    ist.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Settings;
                    ist.SecurityIdent = "_EditPer_";
                    securityTypes.Add(ist);

                    ItemSecurityType ist2 = new ItemSecurityType();
                    ist2.NodeTypeId = CloudAdminAPI.BaseIds.NodeTypeIds.Settings;
                    ist2.SecurityIdent = "_Edit_";
                    securityTypes.Add(ist2);

                }

                // Each piece is kept only if it is a known SecurityIdent and not already present.
                // Example: current ["A"], Idents "A;B;X", known types A and B gives ["A","B"]; X
                // is dropped without a warning, and the empty piece from "A;;B" matches no type
                // and is dropped too.
                foreach(string secString in Idents.Split(new char[] {';' }))
                {
                    bool isAllowed = false;
                    foreach(ItemSecurityType securityType in securityTypes)
                    {
                        // Ordinal, case-sensitive comparison, so "a" does not match a type named
                        // "A".
                        if (securityType.SecurityIdent.Equals(secString))
                        {
                            isAllowed = true;
                            break;
                        }
                    }

                    if(isAllowed && !sga.SecurityIdents.Contains(secString))
                        sga.SecurityIdents.Add(secString);

                }

                // The whole assignment, old and new idents together, is written back for the item,
                // even when nothing was added.
                DataAccessor.SecurityIdentsOfGroupSet(item, sga);
   



            }
        }

        //REMOVE

        [Cmdlet(VerbsCommon.Remove, "RDSecurityItemAssign")]
        public class RDSecurityItemAssignRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId = System.Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid SecurityGroupId = System.Guid.Empty;
            /// <summary>
            /// A ';'-separated list of ident names to take away from the group on this item.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Idents = string.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // Unlike the Get variant, a missing item is caught here before the rights check
                // uses it.
                CloudAdminAPI.Interfaces.IBaseItem item = DataAccessor.BaseItemGet(ItemId);
                
                if(item == null)
                {
                    WriteWarning(Properties.Resources.ItemNotFoundSetFailed);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(item, CloudAdminCommon.Security.SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                // As in the add cmdlet, the last assignment with a matching group id is the one
                // edited.
                SecurityGroupAssignments sga = null;
                if(item.SecurityAssignments != null)
                {
                    foreach(SecurityGroupAssignments sec in item.SecurityAssignments)
                    {
                        if(sec.GroupId == SecurityGroupId)
                        {
                            sga = sec;
                        }
                    }
                }

                // Nothing to remove: without an assignment for the group, or without idents, no
                // write is made at all.
                if (sga == null)
                    return;
                if (sga.SecurityIdents == null)
                    return;


                // Pieces not in the list are ignored and are not checked against the security
                // types. List.Remove drops only the first occurrence, so Idents "A;C" on ["A","B"]
                // leaves ["B"].
                foreach(string secString in Idents.Split(new char[] {';' }))
                {
                    if (sga.SecurityIdents.Contains(secString))
                    {
                        sga.SecurityIdents.Remove(secString);
                    }
                }
                // Written back even if no ident was actually removed.
                DataAccessor.SecurityIdentsOfGroupSet(item, sga);
            }
        }

        #endregion

        #region "RDSecurityGlobalAssign"

        //GET

        [Cmdlet(VerbsCommon.Get, "RDSecurityGlobalAssign")]
        public class RDSecurityGlobalAssignGetCommand : PSCmdlet
        {
            /// <summary>
            /// Only assignments of this group are written; it cannot come from the pipeline.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid SecurityGroupId = System.Guid.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // Global assignments are guarded by the group-admin right, since there is no
                // specific item to check SecurityItemAdmin against.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                // Global assignments live on the single GlobalSecurityBaseItem instead of a loaded
                // item.
                CloudAdminAPI.Interfaces.IBaseItem item = DataAccessor.GlobalSecurityBaseItem;

                if (item.SecurityAssignments != null)
                {
                    foreach (SecurityGroupAssignments sec in item.SecurityAssignments)
                    {
                        // Every matching assignment is written, so more than one object can appear
                        // for the same group.
                        if (sec.GroupId == SecurityGroupId)
                        {
                            WriteObject(sec);
                        }
                    }
                }

            }
        }

        //ADD

        [Cmdlet(VerbsCommon.Add, "RDSecurityGlobalAssign")]
        public class RDSecurityGlobalAssignAddCommand : PSCmdlet
        {
            /// <summary>
            /// Group to grant global idents to.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid SecurityGroupId = System.Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Idents = string.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                // Works on the same shared GlobalSecurityBaseItem that the Get and Remove cmdlets
                // read.
                CloudAdminAPI.Interfaces.IBaseItem item = DataAccessor.GlobalSecurityBaseItem;


                SecurityGroupAssignments sga = null;


                if (item.SecurityAssignments != null)
                {
                    foreach (SecurityGroupAssignments sec in item.SecurityAssignments)
                    {
                        if (sec.GroupId == SecurityGroupId)
                        {
                            sga = sec;

                        }
                    }
                }

                if (sga == null)
                {
                    sga = new SecurityGroupAssignments();
                    // A new global assignment uses Guid.Empty as its item id, as it belongs to no
                    // single item.
                    sga.ItemId = Guid.Empty;
                    sga.GroupId = SecurityGroupId;
                }

                if (sga.SecurityIdents == null)
                    sga.SecurityIdents = new List<string>();

                List<ItemSecurityType> securityTypes;

                // The idents allowed globally are those SecurityTypesGet returns for Guid.Empty as
                // node type.
                securityTypes = CloudAdminAPI.Access.SecurityTypesAccessor.SecurityTypesGet(Guid.Empty);


                // Same filtering as for items: unknown, empty or already present pieces are
                // skipped without a warning.
                foreach (string secString in Idents.Split(new char[] { ';' }))
                {
                    bool isAllowed = false;
                    foreach (ItemSecurityType securityType in securityTypes)
                    {
                        if (securityType.SecurityIdent.Equals(secString))
                        {
                            isAllowed = true;
                            break;
                        }
                    }

                    if (isAllowed && !sga.SecurityIdents.Contains(secString))
                        sga.SecurityIdents.Add(secString);

                }

                // Writes the full ident list of the group on the global item.
                DataAccessor.SecurityIdentsOfGroupSet(item, sga);
            }
        }

        //REMOVE

        [Cmdlet(VerbsCommon.Remove, "RDSecurityGlobalAssign")]
        public class RDSecurityGlobalAssignRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public System.Guid SecurityGroupId = System.Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Idents = string.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                if (!DataAccessor.SecurityItemIsAllowedForIdent(CloudAdminCommon.Security.SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }


                // Uses the shared global item, so no item lookup or not-found check is needed.
                CloudAdminAPI.Interfaces.IBaseItem item = DataAccessor.GlobalSecurityBaseItem;

                SecurityGroupAssignments sga = null;


                if (item.SecurityAssignments != null)
                {
                    foreach (SecurityGroupAssignments sec in item.SecurityAssignments)
                    {
                        if (sec.GroupId == SecurityGroupId)
                        {
                            sga = sec;

                        }
                    }
                }

                // Unlike the item variant this does not stop when the group has no assignment: an
                // empty one is created and still written back.
                if (sga == null)
                {
                    sga = new SecurityGroupAssignments();
                    sga.ItemId = Guid.Empty;
                    sga.GroupId = SecurityGroupId;
                }

                if (sga.SecurityIdents == null)
                    sga.SecurityIdents = new List<string>();




                // Pieces not in the list are ignored; each present piece loses its first
                // occurrence only.
                foreach (string secString in Idents.Split(new char[] { ';' }))
                {
                    if (sga.SecurityIdents.Contains(secString))
                    {
                        sga.SecurityIdents.Remove(secString);
                    }
                }

                // Written back whether or not anything was removed.
                DataAccessor.SecurityIdentsOfGroupSet(item, sga);
            }
        }

        #endregion

        #region "RDSecurityItemActiveAssignments"

        //GET

        [Cmdlet(VerbsCommon.Get, "RDSecurityItemActiveAssignments")]
        public class RDSecurityItemActiveAssignmentsGetCommand : PSCmdlet
        {
            /// <summary>
            /// Item whose active assignments are listed.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public System.Guid ItemId = System.Guid.Empty;

            protected override void ProcessRecord()
            {
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(Properties.Resources.NoEnvironmentConnected);
                    return;
                }

              

                // Loaded only for the SecurityItemAdmin check; the assignments themselves are
                // fetched by id below.
                CloudAdminAPI.Interfaces.IBaseItem item = DataAccessor.BaseItemGet(ItemId);

                if (!DataAccessor.SecurityItemIsAllowedForIdent(item, CloudAdminCommon.Security.SecurityIdents.SecurityItemAdmin))
                {
                    WriteWarning(Properties.Resources.NoSecurityRights);
                    return;
                }

                // Active assignments come as XML in ad.XmlData; a null result writes nothing.
                ActiveDataForItemProperties ad = DataAccessor.GetActiveSecurityAssignmentsForItem(ItemId);

                if(ad != null)
                {
                    // The XML is turned back into a list of SecurityGroupAssignments, and a null
                    // list also writes nothing.
                    List<SecurityGroupAssignments> sga = (List<SecurityGroupAssignments>)SerializerFunctions.GetObjectFromXmlString(typeof(List<SecurityGroupAssignments>), ad.XmlData);

                    if(sga != null)
                    {
                        foreach(SecurityGroupAssignments s in sga)
                        {
                            // GroupName is filled by a group lookup for readable output; when no
                            // group is found the entry is still written with GroupName unchanged.
                            SecurityGroup g = DataAccessor.SecurityGroupGet(s.GroupId);

                            if(g != null)
                            {
                                s.GroupName = g.Groupname;
                            }

                            WriteObject(s);
                        }
                    }
                }






            }
        }

        #endregion

    }
}
