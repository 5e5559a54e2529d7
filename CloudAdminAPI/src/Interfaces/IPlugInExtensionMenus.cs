/*
 * Returns DevExpress menu items for item and favItem. The details argument is passed by ref and
 * can be replaced.
 */
using DevExpress.Utils.Menu;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInExtensionMenus
    {
        List<DXMenuItem> GetPlugInNodeTypeExtensionMenus(IBaseItem item, IBaseItem favItem, ref object details);
    }
}
