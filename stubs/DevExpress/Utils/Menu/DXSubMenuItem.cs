// Stands in for DevExpress.Utils.Menu.DXSubMenuItem (DevExpress WinForms): a menu item with a sub-menu.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A menu item whose Items open as a sub-menu. Like the library's, the item is no control: its Items go
    /// into the drop-down (a control, which would install the window's synchronization context on the
    /// thread that makes it) only when the sub-menu opens.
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

        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        public override bool HasDropDownItems => Items.Count != 0;

        protected override void OnDropDownShow(EventArgs e)
        {
            DropDownItems.Clear();
            DropDownItems.AddRange(Items.ToArray());
            base.OnDropDownShow(e);
        }
    }
}
