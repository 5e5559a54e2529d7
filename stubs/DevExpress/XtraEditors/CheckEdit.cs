// Stands in for DevExpress.XtraEditors.CheckEdit (DevExpress WinForms): a check box editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A check box whose EditValue is its checked state (a bool); its text is Properties.Caption.
    /// </summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox m_CheckBox = new CheckBox();

        public CheckEdit()
        {
            m_CheckBox.Dock = DockStyle.Fill;
            m_CheckBox.CheckedChanged += CheckBox_CheckedChanged;
            HookKeys(m_CheckBox);
            Controls.Add(m_CheckBox);
            Size = new Size(75, 20);
            EditValue = false;
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public bool Checked
        {
            get { return m_CheckBox.Checked; }
            set { EditValue = value; }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        protected override void OnPropertiesChanged()
        {
            RepositoryItemCheckEdit properties = Properties;
            m_CheckBox.Text = properties.Caption;
            m_CheckBox.AutoCheck = !properties.ReadOnly;
            if (properties.Appearance.Options.UseBackColor)
            {
                m_CheckBox.BackColor = properties.Appearance.BackColor;
            }
            if (properties.Appearance.Options.UseForeColor)
            {
                m_CheckBox.ForeColor = properties.Appearance.ForeColor;
            }
        }

        protected override void OnEditValueChanged()
        {
            // Only a boxed true checks the box in this stub, while DevExpress compares EditValue
            // with Properties.ValueChecked and ValueUnchecked and can also show a grayed state.
            bool isChecked = EditValue is bool && (bool)EditValue;
            if (m_CheckBox.Checked != isChecked)
            {
                m_CheckBox.Checked = isChecked;
            }
            base.OnEditValueChanged();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_CheckBox.Focus();
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EditValue = m_CheckBox.Checked;
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
