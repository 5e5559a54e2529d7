// Stands in for DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler / GetCustomNodeCellStyleEventArgs (DevExpress WinForms): asks for the appearance of a cell.
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance)
        {
            Column = column;
            Node = node;
            Appearance = appearance;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public AppearanceObject Appearance { get; }
    }
}
