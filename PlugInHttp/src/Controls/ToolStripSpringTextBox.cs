/*
 * Sizes a toolstrip text box to fill the horizontal space left over by the strip's other visible
 * items. That space is split evenly among all such boxes, and no box gets less than its default
 * width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PlugInHttp.Controls
{
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // Items in the overflow menu or on a vertical strip keep their default size.
            if (this.IsOnOverflow || this.Owner.Orientation == Orientation.Vertical)
            {
                return this.DefaultSize;
            }

            int width = this.Owner.DisplayRectangle.Width;
            if (this.Owner.OverflowButton.Visible)
            {
                width = width - this.Owner.OverflowButton.Width - this.Owner.OverflowButton.Margin.Horizontal;
            }

            int springBoxCount = 0;
            int otherItemsWidth = 0;
            // Example: display width 500 with the overflow button hidden, one visible button 100
            // wide with horizontal margin 4, and two spring boxes with margin 2 each.
            // otherItemsWidth is 108, width becomes 392, and each box gets 196.
            foreach (ToolStripItem item in this.Owner.Items)
            {
                if (!item.IsOnOverflow && item.Visible)
                {
                    if (item is ToolStripSpringTextBox)
                    {
                        springBoxCount++;
                        otherItemsWidth += item.Margin.Horizontal;
                    }
                    else
                    {
                        otherItemsWidth += item.Width + item.Margin.Horizontal;
                    }
                }
            }

            width -= otherItemsWidth;
            // Only spring boxes count toward the divisor; the greater-than-one test also avoids
            // dividing by zero.
            if (springBoxCount > 1)
            {
                width /= springBoxCount;
            }

            if (width < this.DefaultSize.Width)
            {
                width = this.DefaultSize.Width;
            }

            Size preferredSize = base.GetPreferredSize(constrainingSize);
            preferredSize.Width = width;
            return preferredSize;
        }
    }
}
