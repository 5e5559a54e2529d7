// Stands in for DevExpress.XtraBars.Bar (DevExpress WinForms): a tool bar, main menu or status bar of a BarManager.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A bar shown as a tool strip (a status strip for the manager's status bar); its strip follows ItemLinks and Visible.
    /// </summary>
    public class Bar : Component
    {
        private bool m_Visible = true;
        private ToolStrip m_Strip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (sender, e) => FillStrip();
            Appearance.Changed += (sender, e) => ApplyAppearance();
        }

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        /// <summary>
        /// Offset is stored but never applied to the strip here, whereas DevExpress uses it to
        /// shift the bar along its dock row.
        /// </summary>
        public int Offset { get; set; }

        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public Point FloatLocation { get; set; }

        public BarOptions OptionsBar { get; } = new BarOptions();

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BarItemAppearances BarAppearance { get; } = new BarItemAppearances();

        public BarManager Manager { get; internal set; }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                if (m_Strip != null)
                {
                    m_Strip.Visible = value;
                }
            }
        }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        /// <summary>
        /// The strip showing this bar, made on first use.
        /// </summary>
        internal ToolStrip GetStrip(bool statusBar)
        {
            if (m_Strip == null)
            {
                m_Strip = statusBar ? new StatusStrip() : new ToolStrip();
                m_Strip.Text = Text;
                m_Strip.Visible = m_Visible;
                if (OptionsBar.UseWholeRow)
                {
                    m_Strip.Stretch = true;
                }
                ApplyAppearance();
                FillStrip();
            }
            return m_Strip;
        }

        /// <summary>
        /// Only Appearance.BackColor reaches the strip in this stub; DevExpress also applies the
        /// appearance's font and fore color to the bar.
        /// </summary>
        private void ApplyAppearance()
        {
            if (m_Strip != null && Appearance.BackColor != Color.Empty)
            {
                m_Strip.BackColor = Appearance.BackColor;
            }
        }

        private void FillStrip()
        {
            if (m_Strip == null)
            {
                return;
            }
            m_Strip.SuspendLayout();
            BarItem.ClearStrip(m_Strip.Items);
            BarItem.FillStrip(m_Strip.Items, ItemLinks, false);
            m_Strip.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Strip != null)
            {
                m_Strip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
