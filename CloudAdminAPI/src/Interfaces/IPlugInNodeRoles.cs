/*
 * Plug-in hook returning the INodeRole entries it contributes.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInNodeRoles
    {
        List<INodeRole> GetPlugInNodeRoles();
    }
}
