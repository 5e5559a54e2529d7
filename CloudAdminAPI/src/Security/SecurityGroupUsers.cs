using System;

namespace CloudAdminAPI.Security
{
    /// <summary>
    /// One member of a security group, identified by name, domain and SID.
    /// </summary>
    [Serializable]
    public class SecurityGroupUsers
    {
        public Guid Id { get; set; }
        public Guid GroupId { get; set; }
        public SecurityGroupUserTypes UserType { get; set; }
        public string Username { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string SID { get; set; } = string.Empty;

        /// <summary>
        /// The same account (name, domain and SID) is equal whatever group or id it has.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is SecurityGroupUsers item))
            {
                return false;
            }
            return item.Username == this.Username && item.Domain == this.Domain && item.SID == this.SID;
        }

        public override int GetHashCode()
        {
            return (Username + "\\" + Domain + "\\" + SID).GetHashCode();
        }
    }
}
