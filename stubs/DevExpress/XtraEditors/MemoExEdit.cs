// Stands in for DevExpress.XtraEditors.MemoExEdit (DevExpress WinForms): a one-line editor whose popup edits several lines.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Shows the first line of its text; its popup edits all lines, taken over when the popup closes.
    /// </summary>
    public class MemoExEdit : PopupBaseEdit
    {
        private TextBox m_Memo;

        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)base.Properties;

        public string[] Lines
        {
            get
            {
                string text = EditValue == null ? string.Empty : Convert.ToString(EditValue);
                return text.Length == 0 ? new string[0] : text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            }
            set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoExEdit();
        }

        protected override string GetDisplayText(object value)
        {
            string text = base.GetDisplayText(value);
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            return end < 0 ? text : text.Substring(0, end);
        }

        protected override object ParseText(string text)
        {
            // The box shows the first line only: typing there replaces that line.
            string[] lines = Lines;
            if (lines.Length <= 1)
            {
                return text;
            }
            lines[0] = text;
            return string.Join(Environment.NewLine, lines);
        }

        protected override void FillPopup(Form form)
        {
            m_Memo = new TextBox();
            m_Memo.Multiline = true;
            m_Memo.AcceptsReturn = true;
            m_Memo.ScrollBars = ScrollBars.Both;
            m_Memo.Dock = DockStyle.Fill;
            form.Controls.Add(m_Memo);
            form.VisibleChanged += (s, e) =>
            {
                if (form.Visible)
                {
                    m_Memo.Text = string.Join(Environment.NewLine, Lines);
                }
            };
        }

        protected override void AcceptPopupValue()
        {
            EditValue = m_Memo.Text;
        }
    }
}
