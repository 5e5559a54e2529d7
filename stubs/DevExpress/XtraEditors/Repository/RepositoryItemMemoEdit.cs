// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress WinForms): the settings of a MemoEdit.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a multi-line text editor.
    /// </summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        protected override BaseEdit CreateEditorInstance()
        {
            return new MemoEdit();
        }
    }
}
