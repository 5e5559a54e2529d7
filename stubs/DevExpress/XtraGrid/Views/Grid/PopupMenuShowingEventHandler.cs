// Stands in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler / PopupMenuShowingEventArgs (DevExpress WinForms): a grid context menu is about to open.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// The menu about to be shown (a handler fills it; an empty menu is not shown) and its kind.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, GridMenuType menuType)
        {
            Menu = menu;
            MenuType = menuType;
        }

        public DXPopupMenu Menu { get; set; }

        public GridMenuType MenuType { get; }

        public bool Allow { get; set; } = true;
    }
}
