/*
 * Plug-in hook returning the INodeRoleGroup entries it contributes.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInNodeRoleGroups
    {
        List<INodeRoleGroup> GetPlugInNodeRoleGroups();
    }
}
