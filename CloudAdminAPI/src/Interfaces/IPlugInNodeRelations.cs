/*
 * Plug-in hook returning the INodeRelation entries it contributes.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInNodeRelations
    {
        List<INodeRelation> GetPlugInNodeRelations();
    }
}
