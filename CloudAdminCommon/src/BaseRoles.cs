using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;

namespace CloudAdminCommon
{
    /// <summary>
    /// Property page of the item's roles (NodeRolePropertyIds.BaseRoles): the roles the item
    /// can take, checked when assigned. Properties is the list of assigned role ids; checking a
    /// role shows its property pages in the dialog.
    /// </summary>
    public class BaseRoles : XtraUserControl, IPropertiesControl
    {
        private readonly CheckedListBox m_Roles = new CheckedListBox();
        private bool m_Loading;

        public BaseRoles()
        {
            m_Roles.Dock = DockStyle.Fill;
            m_Roles.CheckOnClick = true;
            m_Roles.ItemCheck += Roles_ItemCheck;
            Controls.Add(m_Roles);
        }

        /// <summary>The properties dialog that lists the roles and shows their pages.</summary>
        public IPropertiesDialogRoleAccessor RoleAccessor { get; set; }

        /// <summary>Lists the roles the edited item can take, none checked.</summary>
        public void LoadRoles()
        {
            m_Loading = true;
            m_Roles.Items.Clear();
            foreach (Guid roleId in RoleAccessor.GetAllRoles())
            {
                INodeRole role = NodeRolesAccessor.GetNodeRole(roleId);
                if (role != null)
                    m_Roles.Items.Add(new RoleEntry(role));
            }
            m_Loading = false;
        }

        public object Properties
        {
            get
            {
                List<Guid> assigned = new List<Guid>();
                foreach (RoleEntry entry in m_Roles.CheckedItems)
                    assigned.Add(entry.Role.NodeRoleId);
                return assigned;
            }
            set
            {
                List<Guid> assigned = value as List<Guid> ?? new List<Guid>();
                m_Loading = true;
                for (int i = 0; i < m_Roles.Items.Count; i++)
                    m_Roles.SetItemChecked(i, assigned.Contains(((RoleEntry)m_Roles.Items[i]).Role.NodeRoleId));
                m_Loading = false;
            }
        }

        public bool ReadOnly
        {
            set { m_Roles.Enabled = !value; }
        }

        private void Roles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_Loading && RoleAccessor != null)
                RoleAccessor.SetNodeRole(((RoleEntry)m_Roles.Items[e.Index]).Role, e.NewValue == CheckState.Checked);
        }

        private class RoleEntry
        {
            public RoleEntry(INodeRole role)
            {
                Role = role;
            }

            public INodeRole Role { get; private set; }

            public override string ToString()
            {
                return Role.Text;
            }
        }
    }
}
