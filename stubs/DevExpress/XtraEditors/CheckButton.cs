// Stands in for DevExpress.XtraEditors.CheckButton (DevExpress WinForms): a button that stays pressed.
using System;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A SimpleButton that toggles Checked on each click and shows the checked state as pressed.
    /// </summary>
    public class CheckButton : SimpleButton
    {
        private bool m_Checked;

        public event EventHandler CheckedChanged;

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
                FlatStyle = value ? System.Windows.Forms.FlatStyle.Flat : System.Windows.Forms.FlatStyle.Standard;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }
}
