/*
 * Plug-in hook returning the ItemSecurityType entries it contributes.
 */
using CloudAdminAPI.Security;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInSecurityTypes
    {
        List<ItemSecurityType> GetPlugInSecurityTypes();
    }
}
