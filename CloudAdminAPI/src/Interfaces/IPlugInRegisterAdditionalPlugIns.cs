/*
 * Plug-in hook returning the DLL names of further plug-ins as strings.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInRegisterAdditionalPlugIns
    {
        List<string> RegisterPlugInDllNames();
    }
}
