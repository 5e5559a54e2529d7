// Stands in for DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView (DevExpress WinForms): documents shown as tabs.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>
    /// Shows the documents as the tabs of one document group; DocumentSelected/DocumentDeselected follow the selected tab.
    /// </summary>
    public class TabbedView : BaseView
    {
        public event DocumentEventHandler DocumentSelected;
        public event DocumentEventHandler DocumentDeselected;

        private TabHeaderCustomDrawEventHandler m_CustomDrawTabHeader;

        /// <summary>
        /// Raised to draw each tab header; a handler that does not set Handled leaves the default drawing.
        /// </summary>
        public event TabHeaderCustomDrawEventHandler CustomDrawTabHeader
        {
            add
            {
                m_CustomDrawTabHeader += value;
                Tabs.DrawMode = TabDrawMode.OwnerDrawFixed;
            }
            remove
            {
                m_CustomDrawTabHeader -= value;
                Tabs.DrawMode = m_CustomDrawTabHeader == null ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
            }
        }

        public TabbedView()
        {
            // This stub always keeps exactly one document group, while a DevExpress tabbed view
            // can hold several, added when documents are moved into new tab groups.
            DocumentGroups = new List<DocumentGroup> { new DocumentGroup(this) };
            Tabs.DrawItem += Tabs_DrawItem;
        }

        public TabbedView(IContainer container) : this()
        {
            container?.Add(this);
        }

        public new TabbedViewController Controller => (TabbedViewController)base.Controller;

        /// <summary>The tab groups; the view has one.</summary>
        public List<DocumentGroup> DocumentGroups { get; }

        public TabbedViewDocumentProperties DocumentProperties { get; } = new TabbedViewDocumentProperties();

        public TabbedViewPageAppearance AppearancePage { get; } = new TabbedViewPageAppearance();

        /// <summary>
        /// These options are only stored in this stub and change nothing, while in DevExpress they
        /// alter the layout reset, the free layout, floating and the document selector.
        /// </summary>
        public DefaultBoolean AllowResetLayout { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean EnableFreeLayoutMode { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean FloatDocumentsAlwaysOnTop { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean UseDocumentSelector { get; set; } = DefaultBoolean.Default;

        public FloatingDocumentContainer FloatingDocumentContainer { get; set; }

        private void Tabs_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage page = Tabs.TabPages[e.Index];
            Image image = page.ImageIndex >= 0 && Tabs.ImageList != null && page.ImageIndex < Tabs.ImageList.Images.Count ? Tabs.ImageList.Images[page.ImageIndex] : null;
            TabHeaderCustomDrawEventArgs args = new TabHeaderCustomDrawEventArgs(e.Graphics, e.Bounds, page, page.Text, image, e.Font);
            m_CustomDrawTabHeader?.Invoke(this, args);
            if (!args.Handled)
            {
                args.DefaultDraw();
                args.DefaultDrawImage();
                args.DefaultDrawText();
            }
        }

        protected override BaseViewController CreateController()
        {
            return new TabbedViewController(this);
        }

        protected override void OnDocumentSelected(BaseDocument document)
        {
            DocumentSelected?.Invoke(this, new DocumentEventArgs(document));
        }

        protected override void OnDocumentDeselected(BaseDocument document)
        {
            DocumentDeselected?.Invoke(this, new DocumentEventArgs(document));
        }
    }
}
