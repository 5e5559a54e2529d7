/*
 * A property page for an item's security that lists every security group paired with every right
 * of the item's node type, each as a check box. The setter rebuilds the whole list from the groups
 * and types it looks up and checks the pairs found in the given assignments. The getter groups the
 * checked pairs by group into new SecurityGroupAssignments. BaseItem must be set before Properties
 * is read or written, because both use it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CloudAdminCommon.Access;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of the item's security (NodeRolePropertyIds.BaseSecurity): one entry per
    /// security group and right of the item's type, checked when the group has that right on
    /// the item. Properties is the list of SecurityGroupAssignments of the groups with a right.
    /// </summary>
    public class BaseSecurityControl : XtraUserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess
    {
        private readonly CheckedListBox m_Rights = new CheckedListBox();

        public BaseSecurityControl()
        {
            m_Rights.Dock = DockStyle.Fill;
            m_Rights.CheckOnClick = true;
            Controls.Add(m_Rights);
        }

        /// <summary>
        /// Supplies the node type for the rights list and the ItemId for new assignments; it is
        /// null until the caller sets it.
        /// </summary>
        public IBaseItem BaseItem { get; set; }

        public object Properties
        {
            get
            {
                // A new list on every read; a group with no checked right gets no assignment at
                // all.
                List<SecurityGroupAssignments> result = new List<SecurityGroupAssignments>();
                foreach (RightEntry entry in m_Rights.CheckedItems)
                {
                    // One assignment per group: checking group A for read and for write gives one
                    // assignment for A holding both security idents.
                    SecurityGroupAssignments assignment = result.Find(cp => cp.GroupId == entry.Group.GroupId);
                    if (assignment == null)
                    {
                        assignment = new SecurityGroupAssignments { ItemId = BaseItem.ItemId, GroupId = entry.Group.GroupId, GroupName = entry.Group.Groupname };
                        result.Add(assignment);
                    }
                    assignment.SecurityIdents.Add(entry.Type.SecurityIdent);
                }
                return result;
            }
            set
            {
                List<SecurityGroupAssignments> assignments = value as List<SecurityGroupAssignments> ?? new List<SecurityGroupAssignments>();
                // Clearing first keeps repeated loads from adding the same pairs twice.
                m_Rights.Items.Clear();
                List<ItemSecurityType> types = SecurityTypesAccessor.SecurityTypesGet(BaseItem.NodeTypeId);
                // Sorting once gives every group its rights in the same order.
                types.Sort();
                foreach (SecurityGroup group in DataAccessor.SecurityGroupGetAll())
                {
                    // A group with no assignment shows all its rights unchecked; an assignment for
                    // a group missing from SecurityGroupGetAll shows nowhere and drops out of the
                    // next read.
                    SecurityGroupAssignments assignment = assignments.Find(cp => cp.GroupId == group.GroupId);
                    foreach (ItemSecurityType type in types)
                        m_Rights.Items.Add(new RightEntry(group, type), assignment != null && assignment.SecurityIdents.Contains(type.SecurityIdent));
                }
            }
        }

        public bool ReadOnly
        {
            set { m_Rights.Enabled = !value; }
        }

        /// <summary>
        /// Pairs a group with a right; ToString supplies the "group: right" text that the
        /// CheckedListBox shows.
        /// </summary>
        private class RightEntry
        {
            public RightEntry(SecurityGroup group, ItemSecurityType type)
            {
                Group = group;
                Type = type;
            }

            public SecurityGroup Group { get; private set; }

            public ItemSecurityType Type { get; private set; }

            public override string ToString()
            {
                return Group.Groupname + ": " + Type.ResourceText;
            }
        }
    }
}
