// Stands in for DevExpress.XtraTreeList.CellValueChangedEventHandler / CellValueChangedEventArgs (DevExpress WinForms): a cell value was changed.
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value, bool changedByUser)
        {
            Column = column;
            Node = node;
            Value = value;
            ChangedByUser = changedByUser;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public object Value { get; }

        public bool ChangedByUser { get; }
    }
}
