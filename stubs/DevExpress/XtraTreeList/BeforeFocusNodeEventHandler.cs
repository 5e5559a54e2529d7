// Stands in for DevExpress.XtraTreeList.BeforeFocusNodeEventHandler / BeforeFocusNodeEventArgs (DevExpress WinForms): a node is about to get the focus.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class BeforeFocusNodeEventArgs : EventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }

        public bool CanFocus { get; set; } = true;
    }
}
