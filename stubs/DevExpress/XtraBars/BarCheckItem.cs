// Stands in for DevExpress.XtraBars.BarCheckItem (DevExpress WinForms): a check button in bars and menus.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A bar item with a checked state; a click toggles it and raises CheckedChanged, then ItemClick.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private readonly List<ToolStripItem> m_CheckViews = new List<ToolStripItem>();
        private bool m_Checked;

        public event ItemClickEventHandler CheckedChanged;

        public BarCheckItem()
        {
        }

        public BarCheckItem(BarManager manager) : this(manager, false)
        {
        }

        public BarCheckItem(BarManager manager, bool check)
        {
            m_Checked = check;
            manager?.Items.Add(this);
        }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                {
                    return;
                }
                m_Checked = value;
                foreach (ToolStripItem view in m_CheckViews)
                {
                    SetViewChecked(view);
                }
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected internal override BarItemLink CreateLink()
        {
            return new BarCheckItemLink(this);
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        protected override ToolStripItem CreateViewCore(bool inMenu)
        {
            ToolStripItem view = base.CreateViewCore(inMenu);
            SetViewChecked(view);
            view.Disposed += (sender, e) => m_CheckViews.Remove(view);
            m_CheckViews.Add(view);
            return view;
        }

        private void SetViewChecked(ToolStripItem view)
        {
            if (view is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = m_Checked;
            }
            else if (view is ToolStripButton button)
            {
                button.Checked = m_Checked;
            }
        }
    }
}
