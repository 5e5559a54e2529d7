/*
 * Settable pairing of one item id with the list of role ids assigned to it.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IBaseItemRoleAssignments
    {
        Guid ItemId { get; set; }
        List<Guid> RoleIds { get; set; }
    }
}
