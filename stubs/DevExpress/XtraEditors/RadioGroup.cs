// Stands in for DevExpress.XtraEditors.RadioGroup (DevExpress WinForms): a group of radio buttons.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Radio buttons for Properties.Items in Properties.Columns columns; EditValue is the chosen option's Value.
    /// </summary>
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel m_Table = new TableLayoutPanel();
        private int m_SelectedIndex = -1;
        private bool m_Updating;

        public RadioGroup()
        {
            m_Table.Dock = DockStyle.Fill;
            Controls.Add(m_Table);
            BuildButtons();
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        protected override void OnPropertiesChanged()
        {
            BuildButtons();
        }

        private void BuildButtons()
        {
            m_Updating = true;
            m_Table.SuspendLayout();
            m_Table.Controls.Clear();
            int count = Properties.Items.Count;
            int columns = Properties.Columns > 0 ? Properties.Columns : Math.Max(count, 1);
            m_Table.ColumnCount = columns;
            m_Table.RowCount = (count + columns - 1) / columns;
            m_Table.ColumnStyles.Clear();
            for (int c = 0; c < columns; c++)
            {
                m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            }
            for (int i = 0; i < count; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton button = new RadioButton();
                button.Text = item.Description;
                button.Enabled = item.Enabled && !Properties.ReadOnly;
                button.AutoSize = true;
                button.Checked = i == m_SelectedIndex;
                int index = i;
                button.CheckedChanged += (s, e) =>
                {
                    if (!m_Updating && ((RadioButton)s).Checked)
                    {
                        SelectedIndex = index;
                    }
                };
                m_Table.Controls.Add(button, i % columns, i / columns);
            }
            m_Table.ResumeLayout();
            m_Updating = false;
        }

        protected override void OnEditValueChanged()
        {
            int index = -1;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.Items[i].Value, EditValue))
                {
                    index = i;
                    break;
                }
            }
            bool changed = index != m_SelectedIndex;
            m_SelectedIndex = index;
            m_Updating = true;
            for (int i = 0; i < m_Table.Controls.Count; i++)
            {
                ((RadioButton)m_Table.Controls[i]).Checked = i == index;
            }
            m_Updating = false;
            base.OnEditValueChanged();
            if (changed)
            {
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
