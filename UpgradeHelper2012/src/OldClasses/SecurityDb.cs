/*
 * Reads security groups, their members and group assignments from a database through an
 * IDbProvider obtained from GetDbProvider for the given connection string. Each query method sets
 * a named command, adds any parameters, executes it and walks the rows. It closes the connection
 * in a finally block, so the connection is released even when reading throws. Several methods turn
 * a flat result into nested objects by remembering the key of the previous row and starting a new
 * object only when that key changes. Those methods therefore rely on rows with the same key
 * arriving next to each other. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Security.Principal;
using CommonHelper.Helper;

namespace UpgradeHelper2012.OldClasses
{
    public class SecurityDb
    {
        /// <summary>
        /// Returns a list whose first entry is a built-in "admin" group with id -1 and an empty
        /// description, followed by one entry per run of group ids in the result; each row with a
        /// non-empty Username adds a member to the current group.
        /// </summary>
        public static List<SecurityGroup> GetAllSecurityGroups(string connectionString)
        {
            List<SecurityGroup> retValues = new List<SecurityGroup>();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            SecurityGroup item = null;

            try
            {
                // Starts at -1, the admin group's id, so rows with GroupId -1 that come before any
                // other group add their members to the built-in admin entry instead of creating a
                // second one.
                int tempGroupId = -1;

                //for temp admin group
                item = new SecurityGroup();
                item.GroupId = -1;
                item.Groupname = "admin";
                item.Description = "";
                item.BuiltInGroup = true;
                retValues.Add(item);
                item.GroupUsers = new List<SecurityGroupUser>();

                p.SetCommand("vConsoleSelectAllSecurityGroups");
                p.ExecuteReader();

                while (p.ReadNextRow())
                {
                    int actGroupId = p.GetInt32FromReader("GroupId");
                    // A new group starts only when the id differs from the previous row's; rows
                    // for ids 4, 4, 7 yield two groups, the first with both members.
                    if (actGroupId != tempGroupId)
                    {
                        tempGroupId = actGroupId;
                        item = new SecurityGroup();
                        item.GroupId = actGroupId;
                        item.Groupname = p.GetStringFromReader("Groupname");
                        item.Description = p.GetStringFromReader("Description");
                        retValues.Add(item);
                        item.GroupUsers = new List<SecurityGroupUser>();
                    }

                    // A group row without a Username still creates the group, which is left with
                    // an empty member list.
                    if (!string.IsNullOrEmpty(p.GetStringFromReader("Username")))
                    {
                        SecurityGroupUser user = new SecurityGroupUser();
                        user.GroupId = tempGroupId;
                        user.Id = p.GetInt32FromReader("UserId");
                        user.Domain = p.GetStringFromReader("Domain");
                        user.SID = p.GetStringFromReader("SID");
                        user.Username = p.GetStringFromReader("Username");
                        item.GroupUsers.Add(user);
                    }
                }
            }
            finally
            {
                p.CloseConnection();
            }

            return retValues;
        }

        /// <summary>
        /// Delegates with an empty external id.
        /// </summary>
        public static List<SecurityGroupAssignments> GetSecurityAssignmentsForItem(string connectionString, int itemId, ObjectTypes objectType)
        {
            return GetSecurityAssignmentsForItem(connectionString, itemId, objectType, string.Empty);
        }

        public static List<SecurityGroupAssignments> GetSecurityAssignmentsForItem(string connectionString, int itemId, ObjectTypes objectType, string externalId)
        {
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                List<SecurityGroupAssignments> retValues = new List<SecurityGroupAssignments>();
                int tempGroupId = -1;
                SecurityGroupAssignments item = null;

                p.SetCommand("vConsoleSelectSecurityGroupAssignmentsForItem");
                p.AddParameter("@DataId", DbType.Int32, 4, itemId);
                p.ExecuteReader();

                while (p.ReadNextRow())
                {
                    int actGroupId = p.GetInt32FromReader("GroupId");
                    if (actGroupId != tempGroupId)
                    {
                        tempGroupId = actGroupId;
                        item = new SecurityGroupAssignments();
                        item.GroupId = actGroupId;
                        item.DataId = itemId;

                        // Group -1 is named "admin" rather than read from the Groupname column.
                        if (item.GroupId == -1)
                        {
                            item.GroupName = "admin";
                        }
                        else
                        {
                            item.GroupName = p.GetStringFromReader("Groupname");
                        }
                        retValues.Add(item);
                        item.SecurityIdents = new List<string>();
                    }
                    string ident = p.GetStringFromReader("SecurityIdent");
                    if (!string.IsNullOrEmpty(ident))
                    {
                        item.SecurityIdents.Add(ident);
                    }
                }

                return retValues;
            }
            finally
            {
                p.CloseConnection();
            }
        }

        /// <summary>
        /// Builds one assignment per run of rows sharing DataId, ObjectType, ExternalId and
        /// GroupId, and collects the non-empty SecurityIdent values of that run into it.
        /// </summary>
        public static List<SecurityGroupAssignments> GetSecurityAssignmentsForAllItems(string connectionString)
        {
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            List<SecurityGroupAssignments> retValues = new List<SecurityGroupAssignments>();

            try
            {
                // -1111 and ObjectTypes.All act as a previous-row key that a first row with a real
                // DataId does not match, so that row opens a new entry.
                int tempDataId = -1111;
                int tempGroupId = -1111;
                ObjectTypes tempObjectType = ObjectTypes.All;
				string tempExternalId = string.Empty;

                SecurityGroupAssignments item = null;

                p.SetCommand("vConsoleSelectSecurityGroupAssignmentsForAllItems");
                p.ExecuteReader();

                while (p.ReadNextRow())
                {
                    int actDataId = p.GetInt32FromReader("DataId");
                    int actGroupId = p.GetInt32FromReader("GroupId");
                    ObjectTypes actObjectType = (ObjectTypes)p.GetInt32FromReader("ObjectType");
					string actExternalId = p.GetStringFromReader("ExternalId");

					// A change of item key opens a new entry and also resets the remembered group,
					// so the branch below does not handle a group change on the same row a second
					// time.
					if (actDataId != tempDataId || actObjectType != tempObjectType || actExternalId != tempExternalId)
                    {
                        tempGroupId = actGroupId;
                        tempDataId = actDataId;
                        tempObjectType = actObjectType;
						tempExternalId = actExternalId;

                        item = new SecurityGroupAssignments();
                        item.GroupId = actGroupId;
                        item.DataId = actDataId;
                        item.ObjectType = actObjectType;
						item.ExternalId = actExternalId;

                        if (item.GroupId == -1)
                        {
                            item.GroupName = "admin";
                        }
                        else
                        {
                            item.GroupName = p.GetStringFromReader("Groupname");
                        }
                        retValues.Add(item);
                        item.SecurityIdents = new List<string>();
                    }
                    else if (actGroupId != tempGroupId)
                    {
                        // Same item, different group: rows (5,g2),(5,g2),(5,g3),(6,g2) give the
                        // entries (5,g2) with two idents, (5,g3) and (6,g2).
                        tempGroupId = actGroupId;

                        item = new SecurityGroupAssignments();
                        item.GroupId = actGroupId;
                        item.DataId = actDataId;
                        item.ObjectType = actObjectType;
						item.ExternalId = actExternalId;

                        if (item.GroupId == -1)
                        {
                            item.GroupName = "admin";
                        }
                        else
                        {
                            item.GroupName = p.GetStringFromReader("Groupname");
                        }
                        retValues.Add(item);
                        item.SecurityIdents = new List<string>();
                    }
                    // Each row's ident goes to whichever entry is current, either the one just
                    // created or the one carried over from the previous row.
                    string ident = p.GetStringFromReader("SecurityIdent");
                    if (!string.IsNullOrEmpty(ident))
                    {
                        item.SecurityIdents.Add(ident);
                    }
                }
            }
            finally
            {
                p.CloseConnection();
            }

            return retValues;
        }

        /// <summary>
        /// Collects the non-empty SecurityIdent values the command returns for one group id and
        /// item id, in row order.
        /// </summary>
        public static List<string> GetSecurityAssignmentsForGroup(string connectionString, int groupId, int itemId)
        {
            List<string> retValues = new List<string>();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);

            try
            {
                p.SetCommand("vConsoleSelectSecurityIdentsForGroup");
                p.AddParameter("@GroupId", DbType.Int32, 4, groupId);
                p.AddParameter("@DataId", DbType.Int32, 4, itemId);
                p.ExecuteReader();

                while (p.ReadNextRow())
                {
                    string ident = p.GetStringFromReader("SecurityIdent");
                    if (!string.IsNullOrEmpty(ident))
                    {
                        retValues.Add(ident);
                    }
                }
            }
            finally
            {
                p.CloseConnection();
            }

            return retValues;
        }

        /// <summary>
        /// Finds the ids of all groups assigned to any of the given SIDs. The SIDs are sent as one
        /// quoted, comma-separated string per call and are split over several calls when the string
        /// would grow too long. Returns null if anything throws, which callers must tell apart from
        /// an empty list.
        /// </summary>
        public static List<int> GetAllAssignedGroupsForSids(string connectionString, IdentityReferenceCollection sids)
        {
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            List<int> returnValue = new List<int>();

            try
            {
                DataTable dt;
                bool allSid;
                // i persists across batches, so each pass of the outer loop continues with the
                // first SID the previous pass did not send.
                int i = 0;
                do
                {
                    System.Text.StringBuilder groupsBuilder = new System.Text.StringBuilder();
                    allSid = true;

                    // With no SIDs the inner loop is skipped and one call is made with an empty
                    // string.
                    while (i < sids.Count)
                    {
                        groupsBuilder.Append("'" + sids[i].ToString() + "'");
                        i++;
                        if (i < sids.Count)
                        {
                            // The 3 counts the two quotes and the comma. With 46-character SIDs
                            // the string is 49k-1 long after k of them, so after 69 the check
                            // gives 3380+49 > 3400 and the batch stops at 69 SIDs.
                            if (groupsBuilder.Length + sids[i].ToString().Length + 3 > 3400)
                            {
                                // 3400 = 3500 - buffer
                                allSid = false;
                                break;
                            }
                            groupsBuilder.Append(",");
                        }
                    }

                    p.SetCommand("vConsoleSecuritySelectGroupsForSids");
                    // Parameters are cleared on each pass so @Sids is not added twice to the
                    // reused provider.
                    p.ClearAllParameters();
                    p.AddParameter("@Sids", DbType.String, 3500, groupsBuilder.ToString());
                    dt = p.ExecuteDataSet().Tables[0];

                    foreach(DataRow row in dt.Rows)
                    {
                        int gId = DataRowHelper.GetIntFromDataRow(row, "GroupId");
                        // Group id 0 is skipped, and ids already found in earlier batches are not
                        // repeated.
                        if (gId != 0 && !returnValue.Contains(gId))
                        {
                            returnValue.Add(gId);
                        }
                    }
                }
                while (!allSid);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                p.CloseConnection();
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the distinct non-zero group ids for a username in the order first seen; errors
        /// propagate after the connection is closed.
        /// </summary>
        public static List<int> GetAllAssignedGroupsForUsername(string connectionString, string username)
        {
            List<int> retValues = new List<int>();

            IDbProvider p = GetDbProvider.GetProvider(connectionString);

            try
            {
                p.SetCommand("vConsoleSecuritySelectGroupsForUsername");
                p.AddParameter("@Username", DbType.String, 150, username);
                p.ExecuteReader();

                while (p.ReadNextRow())
                {
                    int groupId = p.GetInt32FromReader("GroupId");
                    if (groupId != 0 && !retValues.Contains(groupId))
                    {
                        retValues.Add(groupId);
                    }
                }

            }
            finally
            {
                p.CloseConnection();
            }

            return retValues;
        }

        /// <summary>
        /// Returns every Username value the command yields, without filtering out empty values or
        /// duplicates.
        /// </summary>
        public static List<string> GetAuthSingleUsernames(string connectionString)
        {
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            List<string> retValues = new List<string>();

            try
            {
                p.SetCommand("vConsoleSecurityGetSingleUsernames");
                p.ExecuteReader();

                while (p.ReadNextRow())
                {
                    retValues.Add(p.GetStringFromReader("Username"));
                }
            }
            finally
            {
                p.CloseConnection();
            }
            return retValues;
        }
    }
}
