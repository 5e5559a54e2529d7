// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit (DevExpress WinForms): the settings of a PopupContainerEdit.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a PopupContainerEdit: the control shown in its popup.
    /// </summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public Control PopupControl { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new PopupContainerEdit();
        }
    }
}
