/*
 * Plug-in hook returning a list of AdministrationMenuItem objects.
 */
using CloudAdminAPI.DataObjects;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInAdministrationMenuItems
    {
        List<AdministrationMenuItem> GetAdministrationMenuItems();
    }
}
