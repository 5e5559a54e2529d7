/*
 * Declares how a plug-in supplies DevExpress menu items built from two IBaseItem arguments.
 */
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInConnectAsMenuExtension
    {
        /// <summary>
        /// The contract sets no rule on null arguments or an empty returned list.
        /// </summary>
        List<DXMenuItem> GetPlugInConnectAsExtensionMenuItems(IBaseItem item, IBaseItem favItem);

    }
}
