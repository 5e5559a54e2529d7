// Stands in for DevExpress.XtraTreeList.TreeListHitInfo (DevExpress WinForms): what lies under a point of a TreeList.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        /// <summary>The node under the point, or null.</summary>
        public TreeListNode Node { get; }

        /// <summary>The column whose text is shown there, or null.</summary>
        public TreeListColumn Column { get; }
    }
}
