// Stands in for DevExpress.Utils.Menu.DXSubMenuItem (DevExpress WinForms): a menu item with a sub-menu.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A menu item whose Items open as a sub-menu.
    /// </summary>
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem()
        {
        }

        public DXSubMenuItem(string caption)
            : base(caption)
        {
        }

        public ToolStripItemCollection Items => DropDownItems;
    }
}
