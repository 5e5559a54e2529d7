using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Security
{
    /// <summary>
    /// One security group with its members.
    /// </summary>
    [Serializable]
    public class SecurityGroup : IComparable
    {
        /// <summary>
        /// Fixed id of the built-in administrators group.
        /// </summary>
        public static readonly Guid AdminGroupId = new Guid("5A1C0E3B-7D2F-4E8A-9B61-0C4D2E7F8A10");

        public Guid GroupId { get; set; }
        public string Groupname { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public bool BuiltInGroup { get; set; }
        public string ExtraTag { get; set; } = string.Empty;
        public List<SecurityGroupUsers> GroupUsers { get; set; } = new List<SecurityGroupUsers>();

        /// <summary>
        /// Groups sort by name.
        /// </summary>
        public int CompareTo(object obj)
        {
            return string.Compare(Groupname, (obj as SecurityGroup)?.Groupname, StringComparison.CurrentCulture);
        }
    }
}
