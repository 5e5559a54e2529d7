/*
 * Read-only view of one properties object, keyed by item, user and role.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface IBaseItemProperties
    {
        Guid ItemId { get; }
        Guid UserId { get; }
        Guid RoleId { get; }
        object Properties { get; }
    }
}
