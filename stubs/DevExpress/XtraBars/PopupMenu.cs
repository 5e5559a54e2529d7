// Stands in for DevExpress.XtraBars.PopupMenu (DevExpress WinForms): a context menu of bar items.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A context menu showing its ItemLinks.
    /// </summary>
    public class PopupMenu : Component, IDXDropDownControl, ISupportInitialize
    {
        private readonly ContextMenuStrip m_Strip = new ContextMenuStrip();

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        /// <summary>
        /// Shows the menu at a screen point.
        /// </summary>
        public void ShowPopup(Point screenPoint)
        {
            BarItem.ClearStrip(m_Strip.Items);
            BarItem.FillStrip(m_Strip.Items, ItemLinks, true);
            m_Strip.Show(screenPoint);
        }

        /// <summary>
        /// Shows the menu at a point of a control (the drop-down of a button).
        /// </summary>
        public void Show(Control owner, Point location)
        {
            ShowPopup(owner.PointToScreen(location));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Strip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
