// Stands in for DevExpress.Utils.Menu.DXMenuItem (DevExpress WinForms): a popup menu item.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A menu item (text, image, Click event) shown in the popup menus of the controls.
    /// </summary>
    public class DXMenuItem : ToolStripMenuItem
    {
    }
}
