// Stands in for DevExpress.XtraBars.ToolbarForm.ToolbarFormControl (DevExpress WinForms): the toolbar in the title area of a ToolbarForm.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.ToolbarForm
{
    /// <summary>
    /// A menu strip at the top of the form showing TitleItemLinks, followed by the form's text when it shows it.
    /// </summary>
    public class ToolbarFormControl : MenuStrip, ISupportInitialize
    {
        private readonly ToolStripLabel m_Title = new ToolStripLabel { Alignment = ToolStripItemAlignment.Right, Visible = false };
        private ToolbarForm m_ToolbarForm;

        public ToolbarFormControl()
        {
            TitleItemLinks = new BarItemLinkCollection();
            TitleItemLinks.Changed += (sender, e) => FillItems();
            Dock = DockStyle.Top;
            FillItems();
        }

        public BarItemLinkCollection TitleItemLinks { get; }

        /// <summary>
        /// Manager is only stored here, and the control is a menu strip docked at the top, while in
        /// DevExpress the control draws its items inside the form's title bar.
        /// </summary>
        public BarManager Manager { get; set; }

        public ToolbarForm ToolbarForm
        {
            get { return m_ToolbarForm; }
            set
            {
                if (m_ToolbarForm != null)
                {
                    m_ToolbarForm.TextChanged -= Form_TextChanged;
                }
                m_ToolbarForm = value;
                if (value != null)
                {
                    value.TextChanged += Form_TextChanged;
                }
                UpdateTitle();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Form_TextChanged(object sender, System.EventArgs e)
        {
            UpdateTitle();
        }

        internal void UpdateTitle()
        {
            m_Title.Text = m_ToolbarForm?.Text ?? string.Empty;
            m_Title.Visible = m_ToolbarForm != null && m_ToolbarForm.TitleShownInToolbar;
        }

        private void FillItems()
        {
            SuspendLayout();
            Items.Remove(m_Title);
            BarItem.ClearStrip(Items);
            BarItem.FillStrip(Items, TitleItemLinks, true);
            Items.Add(m_Title);
            ResumeLayout();
        }
    }
}
