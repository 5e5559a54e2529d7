// Stands in for DevExpress.XtraTreeList.BeforeDragNodeEventHandler / BeforeDragNodeEventArgs (DevExpress WinForms): nodes are about to be dragged.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class BeforeDragNodeEventArgs : EventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node, System.Collections.Generic.IList<TreeListNode> nodes)
        {
            Node = node;
            Nodes = nodes;
        }

        public TreeListNode Node { get; }

        public System.Collections.Generic.IList<TreeListNode> Nodes { get; }

        public bool CanDrag { get; set; } = true;
    }
}
