using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminDataAccess
{
    /// <summary>
    /// The role ids assigned to one item.
    /// </summary>
    public class BaseItemRoleAssignments : IBaseItemRoleAssignments
    {
        public Guid ItemId { get; set; }
        public List<Guid> RoleIds { get; set; } = new List<Guid>();
    }
}
