// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit (DevExpress WinForms): the settings of a MemoExEdit.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a MemoExEdit.
    /// </summary>
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public bool ShowIcon { get; set; } = true;

        protected override BaseEdit CreateEditorInstance()
        {
            return new MemoExEdit();
        }
    }
}
