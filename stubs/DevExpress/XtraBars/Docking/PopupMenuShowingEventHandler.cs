// Stands in for DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler / PopupMenuShowingEventArgs (DevExpress WinForms): a dock panel's caption menu is about to open.
using System;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Control control, DXPopupMenu menu)
        {
            Control = control;
            Menu = menu;
        }

        /// <summary>The dock panel the menu is for.</summary>
        public Control Control { get; }

        public DXPopupMenu Menu { get; }

        public bool Allow { get; set; } = true;
    }
}
