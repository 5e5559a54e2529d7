// Stands in for DevExpress.XtraBars.BarItem (DevExpress WinForms): a command shown in bars and menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A command (caption, image, shortcut, ItemClick) shown through its links as tool strip items.
    /// Property changes are passed on to every strip item made for it.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> m_Views = new List<ToolStripItem>();
        private string m_Caption = string.Empty;
        private bool m_Enabled = true;
        private BarItemVisibility m_Visibility = BarItemVisibility.Always;

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return m_Caption; }
            set
            {
                m_Caption = value ?? string.Empty;
                foreach (ToolStripItem view in m_Views)
                {
                    SetCaption(view);
                }
            }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                foreach (ToolStripItem view in m_Views)
                {
                    view.Enabled = value;
                }
            }
        }

        public BarItemVisibility Visibility
        {
            get { return m_Visibility; }
            set
            {
                m_Visibility = value;
                foreach (ToolStripItem view in m_Views)
                {
                    view.Visible = IsShown;
                }
            }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Description { get; set; }

        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        public Guid CategoryGuid { get; set; }

        public BarShortcut ItemShortcut { get; set; }

        public BarItemPaintStyle PaintStyle { get; set; }

        public BarItemLinkAlignment Alignment { get; set; }

        public ImageOptions ImageOptions { get; } = new ImageOptions();

        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public BarManager Manager { get; set; }

        /// <summary>The size the item takes in its bar (its first shown strip item), or empty.</summary>
        public System.Drawing.Size Size => m_Views.Count > 0 ? m_Views[0].Size : System.Drawing.Size.Empty;

        private bool IsShown => m_Visibility == BarItemVisibility.Always || m_Visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>
        /// Raises ItemClick as a click on the item does.
        /// </summary>
        public void PerformClick()
        {
            OnClick(null);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        protected internal virtual BarItemLink CreateLink()
        {
            return new BarItemLink(this);
        }

        /// <summary>
        /// Makes the strip item that shows this item in a tool bar (inMenu false) or a drop-down menu.
        /// </summary>
        protected virtual ToolStripItem CreateViewCore(bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }

        /// <summary>
        /// True when a click on the strip item is passed on as ItemClick.
        /// </summary>
        protected virtual bool ClickRaisesItemClick => true;

        internal ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = CreateViewCore(inMenu);
            SetCaption(view);
            view.Enabled = m_Enabled;
            view.Visible = IsShown;
            view.Tag = link;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (!inMenu && PaintStyle != BarItemPaintStyle.Standard && PaintStyle != BarItemPaintStyle.CaptionGlyph)
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            view.Image = ImageOptions.GetImage();
            if (view.Image == null)
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            if (ClickRaisesItemClick)
            {
                view.Click += (sender, e) => OnClick(link);
            }
            view.Disposed += (sender, e) => m_Views.Remove(view);
            m_Views.Add(view);
            return view;
        }

        private void SetCaption(ToolStripItem view)
        {
            // An editor's text is its value, not the caption.
            if (view is ToolStripControlHost)
            {
                view.ToolTipText = m_Caption;
            }
            else
            {
                view.Text = m_Caption;
            }
        }

        /// <summary>
        /// Fills a strip with the items of the links, a separator before each link that begins a group.
        /// </summary>
        internal static void FillStrip(ToolStripItemCollection items, BarItemLinkCollection links, bool inMenu)
        {
            foreach (BarItemLink link in links.ToList())
            {
                if (link.BeginGroup && items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }
                items.Add(link.Item.CreateView(link, inMenu));
            }
        }

        /// <summary>
        /// Disposes the strip items of a strip, so the items no longer update them.
        /// </summary>
        internal static void ClearStrip(ToolStripItemCollection items)
        {
            while (items.Count > 0)
            {
                items[0].Dispose();
            }
        }
    }
}
