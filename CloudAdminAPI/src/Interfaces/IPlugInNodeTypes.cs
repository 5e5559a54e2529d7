/*
 * Plug-in hook returning the INodeType entries it contributes.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInNodeTypes
    {
        List<INodeType> GetPlugInNodeTypes();
    }
}
