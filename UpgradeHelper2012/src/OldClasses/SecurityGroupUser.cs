/*
 * Describes one member of a security group by id, group id, user type, username, domain and SID.
 */
using System;

namespace UpgradeHelper2012.OldClasses
{
	public class SecurityGroupUser
	{
		public int Id;
		public int GroupId;
		public SecurityGroupUserTypes UserType;
		public string Username = String.Empty;
		public string Domain = String.Empty;
        public string SID = String.Empty;

        public override bool Equals(object obj)
        {
            if (!(obj is SecurityGroupUser))
            {
                return false;
            }

            SecurityGroupUser item = (SecurityGroupUser)obj;
            // Id, GroupId and UserType are ignored, so the same account listed under two groups
            // compares equal.
            if (item.Username == this.Username && item.Domain == this.Domain && item.SID == this.SID)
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
