// Stands in for DevExpress.XtraTreeList.Menu.TreeListMenu (DevExpress WinForms): a context menu of a TreeList.
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Localization;

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>
    /// A TreeList context menu; items that begin a group get a separator before them when it is shown.
    /// </summary>
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; }

        /// <summary>
        /// Removes the standard item of this id (its Tag).
        /// </summary>
        public void Remove(TreeListStringId id)
        {
            foreach (ToolStripItem item in Items.Cast<ToolStripItem>().Where(i => i.Tag is TreeListStringId itemId && itemId == id).ToList())
            {
                Items.Remove(item);
            }
        }

        internal void ShowAt(Control control, System.Drawing.Point location)
        {
            for (int i = Items.Count - 1; i > 0; i--)
            {
                if (Items[i] is DXMenuItem item && item.BeginGroup && !(Items[i - 1] is ToolStripSeparator))
                {
                    Items.Insert(i, new ToolStripSeparator());
                }
            }
            Show(control, location);
        }
    }
}
