// Stands in for DevExpress.XtraBars.BarStaticItem (DevExpress WinForms): a text label in a bar.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;

        /// <summary>
        /// Ignored by this stub; DevExpress indents the caption by it.
        /// </summary>
        public int LeftIndent { get; set; }

        public bool VisibleInSearchMenu { get; set; } = true;

        protected override bool ClickRaisesItemClick => false;

        protected override ToolStripItem CreateViewCore(bool inMenu)
        {
            return new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        }
    }
}
