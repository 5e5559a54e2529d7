// Stands in for DevExpress.XtraTreeList.CustomRowFilterEventHandler / CustomRowFilterEventArgs (DevExpress WinForms): decides whether a node passes the filter.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void CustomRowFilterEventHandler(object sender, CustomRowFilterEventArgs e);

    public class CustomRowFilterEventArgs : EventArgs
    {
        public CustomRowFilterEventArgs(TreeListNode node, bool visible)
        {
            Node = node;
            Visible = visible;
        }

        public TreeListNode Node { get; }

        public bool Visible { get; set; }

        public bool Handled { get; set; }
    }
}
