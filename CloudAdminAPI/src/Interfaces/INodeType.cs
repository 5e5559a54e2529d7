/*
 * Read-only node type with an id, text, image, tree number and its list of child INodeRelation
 * entries.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface INodeType
    {
        Guid NodeTypeId { get; }
        string Text { get; }
        Guid ImageId { get; }
        List<INodeRelation> Childs { get; }
        int TreeNum { get; }
    }
}
