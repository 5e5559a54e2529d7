// Stands in for DevExpress.XtraTreeList.PopupMenuShowingEventHandler / PopupMenuShowingEventArgs (DevExpress WinForms): a TreeList context menu is about to open.
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Menu;

namespace DevExpress.XtraTreeList
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// The menu about to be shown; a handler may replace it (Menu) or cancel it (Allow).
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListMenu menu, TreeListMenuType menuType, Point point)
        {
            Menu = menu;
            MenuType = menuType;
            Point = point;
        }

        public TreeListMenu Menu { get; set; }

        public TreeListMenuType MenuType { get; }

        public Point Point { get; }

        public bool Allow { get; set; } = true;
    }
}
