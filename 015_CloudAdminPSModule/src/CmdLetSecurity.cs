/*
 * Provides cmdlets that manage security groups and their member users through DataAccessor. Every
 * cmdlet first requires CmdLetEnvironment.Connected and then the SecurityGroupsAdmin right, which
 * is checked without reference to any item; only after that are group ids inspected. Group objects
 * are built straight from the cmdlet parameters and handed to DataAccessor in a single call, and
 * results are written one object at a time. CmdLetSecurity is partial, so the item-assignment
 * cmdlets are nested in the same container.
 */
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Misc;
using CloudAdminCommon.Security;
using PlugInSync.PlugIns;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security.Cryptography;

namespace CloudAdminPSModule
{
    public partial class CmdLetSecurity
    {
        public CmdLetSecurity()
        {
        }


        #region Set-RDSecurityGroup
        [Cmdlet(VerbsCommon.Set, "RDSecurityGroup")]
        public class RDSecurityGroupSetCommand : PSCmdlet
        {
            /// <summary>
            /// Mandatory, yet Guid.Empty still satisfies binding; the sanity check in ProcessRecord
            /// is what rejects it.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid GroupId = Guid.Empty;
            /// <summary>
            /// Name and Description default to empty strings and are sent as they are, so omitting
            /// them puts empty values into the group object.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public string Name = string.Empty;
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public string Description = string.Empty;


            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin))
                {
                    // The rights check runs before the id check, so a caller without
                    // SecurityGroupsAdmin gets the rights warning even when GroupId is unset.
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                // sanity check.
                if (Guid.Empty.Equals(GroupId))
                {
                    // An unset GroupId is refused here; otherwise a group object built from the
                    // three parameters, with Name mapped to Groupname, goes to SecurityGroupSet in
                    // one call.
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdSetFailed);
                    return;
                }

                // update or create?
                DataAccessor.SecurityGroupSet(new CloudAdminAPI.Security.SecurityGroup()
                {
                    Description = Description,
                    GroupId = GroupId,
                    Groupname = Name,
                });
            }
        }
        #endregion

        #region Get-RDSecurityGroup
        [Cmdlet(VerbsCommon.Get, "RDSecurityGroup")]
        public class RDSecurityGroupGetCommand : PSCmdlet
        {
            /// <summary>
            /// Optional; when it is set it takes precedence and Name is ignored.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid GroupId = Guid.Empty;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public string Name = string.Empty;

            /// <summary>
            /// Chooses among three outputs: the single group for a set GroupId, every group when
            /// Name is empty, or only the groups whose Groupname equals Name.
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
                if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                if (!Guid.Empty.Equals(GroupId))
                {
                    CloudAdminAPI.Security.SecurityGroup sr = DataAccessor.SecurityGroupGet(GroupId);
                    // An id that matches no group writes nothing and gives no warning.
                    if (sr != null)
                    {
                        WriteObject(sr);
                        return;
                    }
                }
                else
                {
                    // All groups are fetched and then filtered here in the cmdlet, not by the data
                    // layer.
                    List<CloudAdminAPI.Security.SecurityGroup> al = DataAccessor.SecurityGroupGetAll();
                    if (string.IsNullOrEmpty(Name))
                    {
                        foreach (CloudAdminAPI.Security.SecurityGroup s in al)
                        {
                            WriteObject(s);
                        }
                        return;
                    }
                    else
                    {
                        foreach (CloudAdminAPI.Security.SecurityGroup s in al)
                        {
                            // string.Equals makes the match exact and case-sensitive: for Name
                            // "Admins", a group named "admins" is skipped, and several groups
                            // sharing the name are all written.
                            if (s.Groupname.Equals(Name))
                            {
                                WriteObject(s);
                            }
                        }
                        return;
                    }
                }
            }
        }
        #endregion

        #region Remove-RDSecurityGroup
        [Cmdlet(VerbsCommon.Remove, "RDSecurityGroup")]
        public class RDSecurityGroupRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid GroupId = Guid.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                // An unset GroupId makes the cmdlet end silently, without a warning and without
                // calling the data layer.
                if (!Guid.Empty.Equals(GroupId))
                {
                    CloudAdminCommon.Access.DataAccessor.SecurityGroupRemove(GroupId);
                }
            }
        }
        #endregion


        #region Get-RDSecurityGroupUsers
        [Cmdlet(VerbsCommon.Get, "RDSecurityGroupUsers")]
        public class RDSecurityGroupUsersGetCommand : PSCmdlet
        {
            /// <summary>
            /// Optional; if left unset, the cmdlet writes nothing.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid GroupId = Guid.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                if (!Guid.Empty.Equals(GroupId))
                {
                    CloudAdminAPI.Security.SecurityGroup g = DataAccessor.SecurityGroupGet(GroupId);
                    // A group id that is not found is reported with the generic no-id warning.
                    if (g == null)
                    {
                        // something goes wrong!
                        WriteWarning(CloudAdminPSModule.Properties.Resources.NoIdSetFailed);
                        return;
                    }

                    // Each member is written separately so that members stream down the pipeline
                    // one by one.
                    foreach (CloudAdminAPI.Security.SecurityGroupUsers gu in g.GroupUsers)
                    {
                        WriteObject(gu);
                    }
                }
            }
        }
        #endregion

        #region Remove-RDSecurityGroupUsers
        [Cmdlet(VerbsCommon.Remove, "RDSecurityGroupUsers")]
        public class RDSecurityGroupUsersRemoveCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid GroupId = Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid UserId = Guid.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                // Only GroupId is checked for being set; UserId goes into the Id field of the
                // SecurityGroupUsers object exactly as given.
                if (!Guid.Empty.Equals(GroupId))
                {
                    CloudAdminCommon.Access.DataAccessor.SecurityGroupUsersRemove(new CloudAdminAPI.Security.SecurityGroupUsers() { GroupId = GroupId, Id = UserId });
                }
            }
        }
        #endregion

        #region Add-RDSecurityGroupUsers
        [Cmdlet(VerbsCommon.Add, "RDSecurityGroupUsers")]
        public class RDSecurityGroupUsersAddCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid GroupId = Guid.Empty;
            /// <summary>
            /// Name, Domain, SID and UserType are copied straight into the new member object; only
            /// UserType gets any checking, through its parsing.
            /// </summary>
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Name = string.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string Domain = string.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string SID = string.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = false)]
            public string UserType = string.Empty;

            protected override void ProcessRecord()
            {
                // check environment.
                if (!CmdLetEnvironment.Connected)
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoEnvironmentConnected);
                    return;
                }

                // check security rights.
                if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityGroupsAdmin))
                {
                    WriteWarning(CloudAdminPSModule.Properties.Resources.NoSecurityRights);
                    return;
                }

                if (!Guid.Empty.Equals(GroupId))
                {
                    // UserType must name a SecurityGroupUserTypes member: this Enum.Parse overload
                    // is case-sensitive and throws ArgumentException for an unknown name. The
                    // exception is raised inside the initializer, so it propagates before
                    // SecurityGroupUsersAdd is called and nothing is added.
                    CloudAdminCommon.Access.DataAccessor.SecurityGroupUsersAdd(new CloudAdminAPI.Security.SecurityGroupUsers()
                    {
                        GroupId = GroupId,
                        Username = Name,
                        Domain = Domain,
                        UserType = (CloudAdminAPI.Security.SecurityGroupUserTypes)Enum.Parse(typeof(CloudAdminAPI.Security.SecurityGroupUserTypes), UserType),
                        SID = SID
                    });
                }
            }
        }
        #endregion
    }
}
