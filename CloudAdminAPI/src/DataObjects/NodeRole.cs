/*
 * Holds one node role record for the INodeRole interface: its own Guid, the Guid of its role
 * group, a display text, an image Guid and three flags. All members are plain get/set properties
 * with no checks, so any Guid, including Guid.Empty, and a null Text are accepted. Both ids start
 * as Guid.Empty, and Text stays null until set.
 */
using System;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.BaseIds;

namespace CloudAdminAPI.DataObjects
{
    public class NodeRole : INodeRole
    {
        private Guid m_NodeRoleId = Guid.Empty;
        private Guid m_NodeRoleGroupId = Guid.Empty;
        private string m_Text;
        private Guid m_ImageId = Guid.Empty;
        private Boolean m_InheritFromParent = false;
        private Boolean m_NotForQuickConnect = false;
        /// <summary>
        /// Has no initializer, so it starts at the bool default false, like the other two flags.
        /// </summary>
        private bool m_ShowAlways;
    
        #region INodeRole members

        public Guid NodeRoleId
        {
            get { return this.m_NodeRoleId; }
            set { this.m_NodeRoleId = value; }
        }

        public Guid NodeRoleGroupId
        {
            get { return this.m_NodeRoleGroupId; }
            set { this.m_NodeRoleGroupId = value; }
        }

        public String Text
        {
            get { return this.m_Text; }
            set { this.m_Text = value; }
        }

        public Guid ImageId
        {
            get { return this.m_ImageId; }
            set { this.m_ImageId = value; }
        }

        public Boolean InheritFromParent
        {
            get { return this.m_InheritFromParent; }
            set { this.m_InheritFromParent = value; }
        }

        public Boolean NotForQuickConnect
        {
            get { return this.m_NotForQuickConnect; }
            set { this.m_NotForQuickConnect = value; }
        }

        public bool ShowAlways 
        {
            get { return this.m_ShowAlways; }
            set { this.m_ShowAlways = value; }
        }

        #endregion

    }
}
