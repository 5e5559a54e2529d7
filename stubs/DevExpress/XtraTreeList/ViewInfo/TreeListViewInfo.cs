// Stands in for DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (DevExpress WinForms): lays out the images of the shown nodes.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>
    /// Works out where a node's select (node) image and state image go within its indent;
    /// an override can change the bounds, an empty bound means the image takes no room.
    /// </summary>
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; }

        public ResourceCache RC { get; } = new ResourceCache();

        /// <summary>
        /// The image bounds of a node whose indent (the room before its text) is indentBounds.
        /// </summary>
        internal RowInfo CalcRowInfo(Nodes.TreeListNode node, Rectangle indentBounds)
        {
            Size imageSize = TreeList.SelectImages?.ImageSize ?? Size.Empty;
            RC.SelectImageSize = imageSize;
            RowInfo rInfo = new RowInfo(node);
            CalcStateImageBounds(rInfo, indentBounds);
            CalcSelectImageBounds(rInfo, indentBounds);
            return rInfo;
        }

        protected virtual void CalcSelectImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            int left = rInfo.StateImageBounds.IsEmpty ? indentBounds.Left : rInfo.StateImageBounds.Right;
            rInfo.SelectImageBounds = new Rectangle(left, indentBounds.Top, RC.SelectImageSize.Width, RC.SelectImageSize.Height);
        }

        protected virtual void CalcStateImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            rInfo.StateImageBounds = Rectangle.Empty;
        }
    }
}
