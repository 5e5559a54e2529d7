// Stands in for DevExpress.XtraEditors.TextEdit (DevExpress WinForms): a single-line text editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A text box whose EditValue is its text (converted to the mask's "valueType" when one is set).
    /// A mask in Properties.MaskSettings limits typed characters and reverts an incomplete text on leaving.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox m_TextBox = new TextBox();
        private bool m_Updating;
        private string m_LastValidText = string.Empty;

        public TextEdit()
        {
            m_TextBox.Dock = DockStyle.Fill;
            m_TextBox.BorderStyle = BorderStyle.FixedSingle;
            m_TextBox.TextChanged += TextBox_TextChanged;
            m_TextBox.KeyPress += TextBox_KeyPress;
            m_TextBox.Validating += TextBox_Validating;
            HookKeys(m_TextBox);
            Controls.Add(m_TextBox);
            Size = new Size(100, 20);
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        [Browsable(true)]
        public override string Text
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value ?? string.Empty; }
        }

        public int SelectionStart
        {
            get { return m_TextBox.SelectionStart; }
            set { m_TextBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return m_TextBox.SelectionLength; }
            set { m_TextBox.SelectionLength = value; }
        }

        public string SelectedText
        {
            get { return m_TextBox.SelectedText; }
            set { m_TextBox.SelectedText = value; }
        }

        public void Select(int start, int length)
        {
            m_TextBox.Select(start, length);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        protected override void OnPropertiesChanged()
        {
            RepositoryItemTextEdit properties = Properties;
            m_TextBox.ReadOnly = properties.ReadOnly;
            m_TextBox.UseSystemPasswordChar = properties.UseSystemPasswordChar;
            if (properties.Appearance.Options.UseBackColor)
            {
                m_TextBox.BackColor = properties.Appearance.BackColor;
            }
            if (properties.Appearance.Options.UseFont)
            {
                m_TextBox.Font = properties.Appearance.Font;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_TextBox.Focus();
        }

        protected override void OnEditValueChanged()
        {
            if (!m_Updating)
            {
                ShowText(Properties.RaiseCustomDisplayText(this, EditValue, GetDisplayText(EditValue)));
            }
            base.OnEditValueChanged();
        }

        /// <summary>The text shown for a value.</summary>
        protected virtual string GetDisplayText(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value);
        }

        /// <summary>Puts a text into the box without taking it back as a new value.</summary>
        protected void ShowText(string text)
        {
            m_Updating = true;
            m_TextBox.Text = text;
            m_Updating = false;
            m_LastValidText = text;
            OnTextChanged(EventArgs.Empty);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_Updating)
            {
                return;
            }
            OnTextChanged(e);
            m_Updating = true;
            EditValue = ParseText(m_TextBox.Text);
            m_Updating = false;
        }

        /// <summary>The value for a typed text: the text, or the mask's value type, or null for an empty typed value.</summary>
        protected virtual object ParseText(string text)
        {
            Type valueType = Properties.MaskSettings.Get("valueType") as Type;
            if (valueType == null)
            {
                return text;
            }
            if (text.Length == 0)
            {
                return null;
            }
            try
            {
                return Convert.ChangeType(text, valueType);
            }
            catch (FormatException)
            {
                return text;
            }
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskManager mask = Properties.MaskSettings.CreateManager();
            // Only typed characters are checked; pasted text gets past the mask until Validating
            // reverts it, whereas DevExpress masks filter pasted input as well.
            if (mask != null && !mask.AcceptsChar(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            MaskManager mask = Properties.MaskSettings.CreateManager();
            if (mask == null || mask.IsValid(m_TextBox.Text))
            {
                m_LastValidText = m_TextBox.Text;
                return;
            }
            m_TextBox.Text = m_LastValidText;
        }
    }
}
