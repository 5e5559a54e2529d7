// Stands in for DevExpress.XtraEditors.ProgressBarControl (DevExpress WinForms): a progress bar.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A progress bar whose Position (and EditValue) is the shown value within Properties.Minimum..Maximum.
    /// </summary>
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar m_Bar = new ProgressBar();

        public ProgressBarControl()
        {
            m_Bar.Dock = DockStyle.Fill;
            Controls.Add(m_Bar);
            EditValue = 0;
        }

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public int Position
        {
            get { return m_Bar.Value; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemProgressBar();
        }

        protected override void OnPropertiesChanged()
        {
            m_Bar.Minimum = Properties.Minimum;
            m_Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
        }

        protected override void OnEditValueChanged()
        {
            int value = EditValue == null ? m_Bar.Minimum : Convert.ToInt32(EditValue);
            m_Bar.Value = Math.Max(m_Bar.Minimum, Math.Min(m_Bar.Maximum, value));
            base.OnEditValueChanged();
        }
    }
}
