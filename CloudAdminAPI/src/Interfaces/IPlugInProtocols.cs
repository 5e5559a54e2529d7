/*
 * Plug-in hook returning the IConnectionProtocol entries it contributes.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInProtocols
    {
        List<IConnectionProtocol> GetPlugInProtocols();
    }
}
