// Stands in for DevExpress.XtraTreeList.ViewInfo.RowInfo (DevExpress WinForms): the layout of one shown node.
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        public RowInfo(TreeListNode node)
        {
            Node = node;
            SelectImageIndex = node.ImageIndex;
        }

        public TreeListNode Node { get; }

        public int SelectImageIndex { get; set; }

        /// <summary>The state image of the row; this TreeList shows none (-1).</summary>
        public int StateImageIndex { get; set; } = -1;

        public Rectangle SelectImageBounds { get; set; }

        public Rectangle StateImageBounds { get; set; }
    }
}
