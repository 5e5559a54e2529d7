// Stands in for DevExpress.XtraEditors.Controls.ItemCheckEventHandler / ItemCheckEventArgs (DevExpress WinForms): a list item was checked or unchecked.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    /// <summary>
    /// The index of the item whose check state changed, and its new state.
    /// </summary>
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; }

        public CheckState State { get; }
    }
}
