/*
 * Offers a static helper, CreateDockWindow, that receives a SandDock dock control, the user
 * control meant to sit inside it and an icon for it.
 */
using System.Windows.Forms;
using CloudAdminApi.Scripting;
using CloudAdminUI.Controls;
using System.Drawing;
using DevComponents.DotNetBar;
using TD.SandDock;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using CloudAdminResources.Properties;

namespace CloudAdminUI.Helper
{
    /// <summary>
    /// Internal, so only code in this assembly can reach it; its one method is static and needs no
    /// instance.
    /// </summary>
    internal class StandardDockWindowsHandler
    {
        //--------------------------------------------------------------------------------------

        public static void CreateDockWindow(DockControl dockControl, UserControl innerControl, Icon icon)
        {
        }

        //--------------------------------------------------------------------------------------

    }
}
