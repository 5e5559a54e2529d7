// Stands in for DevExpress.XtraTreeList.AfterDropNodeEventHandler / AfterDropNodeEventArgs (DevExpress WinForms): nodes were dropped.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void AfterDropNodeEventHandler(object sender, AfterDropNodeEventArgs e);

    public class AfterDropNodeEventArgs : NodeEventArgs
    {
        public AfterDropNodeEventArgs(TreeListNode node, TreeListNode destinationNode, bool isCopy) : base(node)
        {
            DestinationNode = destinationNode;
            IsCopy = isCopy;
        }

        public TreeListNode DestinationNode { get; }

        public bool IsCopy { get; }
    }
}
