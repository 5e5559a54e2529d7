// Stands in for DevExpress.XtraTreeList.CheckNodeEventHandler / CheckNodeEventArgs (DevExpress WinForms): the check state of a node is about to change.
using System;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node)
        {
            PrevState = prevState;
            State = state;
        }

        public CheckState PrevState { get; }

        public CheckState State { get; set; }

        public bool CanCheck { get; set; } = true;
    }
}
