/*
 * Plug-in hook that runs a check and returns ComponentCheckData results.
 */
using CloudAdminAPI.DataObjects;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInComponentCheck
    {
        List<ComponentCheckData> ExecuteCheck();
    }
}
