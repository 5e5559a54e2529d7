/*
 * Plug-in hook returning the INodeRoleProperties entries it contributes.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInNodeRoleProperties
    {
        List<INodeRoleProperties> GetPlugInNodeRoleProperties();
    }
}
