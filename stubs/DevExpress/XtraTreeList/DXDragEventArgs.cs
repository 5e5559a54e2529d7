// Stands in for DevExpress.XtraTreeList.DXDragEventArgs and the GetDXDragEventArgs extension (DevExpress WinForms): a drag over a TreeList in TreeList terms.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The dragged nodes, the node under the mouse and where a drop there would put them.
    /// </summary>
    public class DXDragEventArgs
    {
        internal DXDragEventArgs(IList<TreeListNode> nodes, TreeListNode targetNode, DragInsertPosition position)
        {
            Nodes = nodes;
            Node = nodes.Count > 0 ? nodes[0] : null;
            TargetNode = targetNode;
            DragInsertPosition = position;
        }

        /// <summary>The first dragged node.</summary>
        public TreeListNode Node { get; }

        public IList<TreeListNode> Nodes { get; }

        /// <summary>The node under the mouse, or null.</summary>
        public TreeListNode TargetNode { get; }

        public DragInsertPosition DragInsertPosition { get; }
    }

    public static class DragEventArgsExtensions
    {
        /// <summary>
        /// Reads a drag event of a TreeList in its terms.
        /// </summary>
        public static DXDragEventArgs GetDXDragEventArgs(this DragEventArgs e, TreeList treeList)
        {
            return treeList.CreateDragArgs(e);
        }
    }
}
