// Stands in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress WinForms): a text editor with a drop-down list of items.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A ButtonEdit whose Combo/DropDown button (or a click on a non-typable text) opens the list of Properties.Items;
    /// the chosen item becomes the EditValue. SelectedIndex/SelectedItem follow the EditValue.
    /// </summary>
    public class ComboBoxEdit : ButtonEdit
    {
        private int m_SelectedIndex = -1;

        public ComboBoxEdit()
        {
            m_TextBox.Click += TextBox_Click;
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (value < 0 || value >= Properties.Items.Count)
                {
                    EditValue = null;
                }
                else
                {
                    EditValue = Properties.GetItemValue(Properties.Items[value]);
                }
            }
        }

        public object SelectedItem
        {
            get { return m_SelectedIndex < 0 ? null : Properties.Items[m_SelectedIndex]; }
            set { SelectedIndex = Properties.Items.IndexOf(value); }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItemComboBox properties = new RepositoryItemComboBox();
            return properties;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Properties.Items.Changed -= Items_Changed;
            Properties.Items.Changed += Items_Changed;
        }

        private void Items_Changed(object sender, EventArgs e)
        {
            UpdateSelectedIndex();
        }

        protected override void OnEditValueChanged()
        {
            int oldIndex = m_SelectedIndex;
            m_SelectedIndex = FindIndex(EditValue);
            base.OnEditValueChanged();
            if (oldIndex != m_SelectedIndex)
            {
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The text of the item holding the value, else the value itself.</summary>
        protected override string GetDisplayText(object value)
        {
            int index = FindIndex(value);
            return index >= 0 ? GetItemText(Properties.Items[index]) : base.GetDisplayText(value);
        }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        private void TextBox_Click(object sender, EventArgs e)
        {
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor && !Properties.ReadOnly)
            {
                ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly)
            {
                return;
            }
            if (e.KeyCode == Keys.Down && m_SelectedIndex < Properties.Items.Count - 1)
            {
                SelectedIndex = m_SelectedIndex + 1;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up && m_SelectedIndex > 0)
            {
                SelectedIndex = m_SelectedIndex - 1;
                e.Handled = true;
            }
        }

        /// <summary>Opens the list of items below the editor.</summary>
        private void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled)
            {
                return;
            }
            // The list here is a context menu built on each opening, and ShowPopup is private,
            // while in DevExpress the list is a drop-down popup window and ShowPopup is a public
            // method of the editor.
            ContextMenuStrip menu = new ContextMenuStrip();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(GetItemText(Properties.Items[i]));
                menuItem.Checked = i == m_SelectedIndex;
                menuItem.Click += (s, e) => SelectedIndex = index;
                menu.Items.Add(menuItem);
            }
            menu.Closed += (s, e) => BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(this, 0, Height);
        }

        protected virtual string GetItemText(object item)
        {
            return Convert.ToString(item);
        }

        private int FindIndex(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.GetItemValue(Properties.Items[i]), value))
                {
                    return i;
                }
            }
            return -1;
        }

        private void UpdateSelectedIndex()
        {
            int index = FindIndex(EditValue);
            if (index != m_SelectedIndex)
            {
                m_SelectedIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
