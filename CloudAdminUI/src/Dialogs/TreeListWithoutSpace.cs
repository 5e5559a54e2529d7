using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// Treelist control without indent
    /// </summary>
    public class TreeListWithoutSpace : TreeList
    {
        /// <summary>
        /// Tree list without space constructor
        /// </summary>
        public TreeListWithoutSpace() : base()
        { 

        }

        /// <summary>
        /// Create view info
        /// reimplement to create TreeList without indent custom view info.
        /// </summary>
        /// <returns></returns>
        protected override TreeListViewInfo CreateViewInfo()
        {
            // Every layout pass of this list goes through the view info below, so this override is
            // what applies its custom image bounds.
            return new TreeListWithoutSpaceViewInfo(this);
        }
    }

    /// <summary>
    /// Tree List without space custom view info
    /// </summary>
    public class TreeListWithoutSpaceViewInfo : TreeListViewInfo
    {
        /// <summary>
        /// Tree list without space custom view info constructor
        /// </summary>
        /// <param name="treeList">Tree list to be processed</param>
        public TreeListWithoutSpaceViewInfo(TreeList treeList) : base(treeList)
        {

        }

        /// <summary>
        /// Calculate select image bounds
        /// </summary>
        /// <param name="rInfo">Row info</param>
        /// <param name="indentBounds">Bounds</param>
        protected override void CalcSelectImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            base.CalcSelectImageBounds(rInfo, indentBounds);
            // An index of -1 means the row has no select image. Clearing the bounds stops an empty
            // image slot from taking width before the cell text.
            if (-1 == rInfo.SelectImageIndex)
                rInfo.SelectImageBounds = Rectangle.Empty;
        }

        /// <summary>
        /// Calculate state image bounds
        /// </summary>
        /// <param name="rInfo">Row info</param>
        /// <param name="indentBounds">Bounds</param>
        protected override void CalcStateImageBounds(RowInfo rInfo, Rectangle indentBounds)
        {
            base.CalcStateImageBounds(rInfo, indentBounds);
            // The state image slot is cleared only when RC.SelectImageSize is set and the row has
            // no state image. In every other case the base bounds stay.
            if ((Size.Empty != RC.SelectImageSize) && (-1 == rInfo.StateImageIndex))
                rInfo.StateImageBounds = Rectangle.Empty;
        }
    }
}
