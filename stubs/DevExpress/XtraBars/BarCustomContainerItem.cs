// Stands in for DevExpress.XtraBars.BarCustomContainerItem (DevExpress WinForms): a bar item holding links to other items.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// An item that opens a drop-down of its ItemLinks; the drop-downs follow changes of the links.
    /// Popup fires each time a drop-down opens.
    /// </summary>
    public class BarCustomContainerItem : BarItem
    {
        private readonly List<ToolStripDropDownItem> m_DropDowns = new List<ToolStripDropDownItem>();

        public event EventHandler Popup;

        public BarCustomContainerItem()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (sender, e) =>
            {
                foreach (ToolStripDropDownItem dropDown in m_DropDowns)
                {
                    FillDropDown(dropDown);
                }
            };
        }

        public BarItemLinkCollection ItemLinks { get; }

        protected System.Collections.Generic.IEnumerable<ToolStripDropDownItem> DropDowns => m_DropDowns.ToArray();

        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        protected override ToolStripItem CreateViewCore(bool inMenu)
        {
            ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            dropDown.DropDownOpening += (sender, e) => OnPopup();
            dropDown.Disposed += (sender, e) => m_DropDowns.Remove(dropDown);
            m_DropDowns.Add(dropDown);
            FillDropDown(dropDown);
            return dropDown;
        }

        protected virtual void OnPopup()
        {
            Popup?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void FillDropDown(ToolStripDropDownItem dropDown)
        {
            ClearStrip(dropDown.DropDownItems);
            FillStrip(dropDown.DropDownItems, ItemLinks, true);
        }
    }
}
