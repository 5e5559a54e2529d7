// Stands in for DevExpress.XtraEditors.MemoEdit (DevExpress WinForms): a multi-line text editor.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A TextEdit with several lines, Enter starting a new line, and scroll bars.
    /// </summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            m_TextBox.Multiline = true;
            m_TextBox.AcceptsReturn = true;
            m_TextBox.ScrollBars = ScrollBars.Vertical;
            m_TextBox.WordWrap = true;
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }
    }
}
