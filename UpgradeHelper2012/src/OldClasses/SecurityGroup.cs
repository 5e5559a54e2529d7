/*
 * Holds a security group's id, name, description, built-in flag and member list; two groups are
 * equal whenever their GroupIds match, whatever the other fields hold.
 */
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
    public class SecurityGroup
    {
        private int m_GroupId;
        private string m_Groupname;
        private string m_Description;
        private bool m_BuiltInGroup;
        /// <summary>
        /// Null until assigned; SecurityDb gives each group it builds a new list.
        /// </summary>
        private List<SecurityGroupUser> m_GroupUsers;

        #region publicProps

        public int GroupId
        {
            get { return m_GroupId; }
            set { m_GroupId = value; }
        }

        public string Groupname
        {
            get { return m_Groupname; }
            set { m_Groupname = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public bool BuiltInGroup
        {
            get { return m_BuiltInGroup; }
            set { m_BuiltInGroup = value; }
        }
        public List<SecurityGroupUser> GroupUsers
        {
            get { return m_GroupUsers; }
            set { m_GroupUsers = value; }
        }
        #endregion

        public override bool Equals(object obj)
        {
            if(!(obj is SecurityGroup))
            {
                return false;
            }

            // Only the id counts, so the built-in admin entry with id -1 equals any other group
            // carrying id -1.
            if(((SecurityGroup)obj).GroupId == this.GroupId)
            {
                return true; 
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
