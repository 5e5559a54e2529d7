/*
 * Read-only id and display text of a node role group.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface INodeRoleGroup
    {
        Guid NodeRoleGroupId { get; }
        string Text { get; }
    }
}
