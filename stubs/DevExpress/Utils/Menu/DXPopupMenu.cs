// Stands in for DevExpress.Utils.Menu.DXPopupMenu (DevExpress WinForms): a context menu of DXMenuItem items.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A context menu of the controls; its Items are DXMenuItem objects.
    /// </summary>
    public class DXPopupMenu : ContextMenuStrip
    {
        /// <summary>How deep sub-menus may nest (kept as set; Windows Forms menus nest without limit).</summary>
        public static int MaxSubMenuLevel { get; set; } = 1;
    }
}
