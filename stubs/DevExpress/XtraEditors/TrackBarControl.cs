// Stands in for DevExpress.XtraEditors.TrackBarControl (DevExpress WinForms): a track bar.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A track bar whose Value (and EditValue) lies within Properties.Minimum..Maximum.
    /// </summary>
    public class TrackBarControl : BaseEdit
    {
        private readonly TrackBar m_Bar = new TrackBar();
        private bool m_Updating;

        public TrackBarControl()
        {
            m_Bar.Dock = DockStyle.Fill;
            m_Bar.ValueChanged += (s, e) => { if (!m_Updating) EditValue = m_Bar.Value; };
            Controls.Add(m_Bar);
            EditValue = 0;
        }

        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;

        public int Value
        {
            get { return m_Bar.Value; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTrackBar();
        }

        protected override void OnPropertiesChanged()
        {
            m_Bar.Minimum = Properties.Minimum;
            m_Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            m_Bar.Enabled = !Properties.ReadOnly;
        }

        protected override void OnEditValueChanged()
        {
            int value = EditValue == null ? m_Bar.Minimum : Convert.ToInt32(EditValue);
            m_Updating = true;
            m_Bar.Value = Math.Max(m_Bar.Minimum, Math.Min(m_Bar.Maximum, value));
            m_Updating = false;
            base.OnEditValueChanged();
        }
    }
}
