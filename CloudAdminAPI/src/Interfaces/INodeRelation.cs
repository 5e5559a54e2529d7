/*
 * Read-only link between a node type and a parent node type, with a sequence number and two
 * new-item flags.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface INodeRelation
    {
        Guid NodeTypeId { get; }
        Guid NodeParentTypeId { get; }
        int Sequence { get; }
        bool DefaultNew { get; }
        bool ReadOnlyNew { get; }
    }
}
