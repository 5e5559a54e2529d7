/*
 * Receives an item id and a node type id on double-click and returns a bool.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInNodeDoubleClick
    {
        bool DoubleClick(Guid itemId, Guid nodeTypeId);
    }
}
