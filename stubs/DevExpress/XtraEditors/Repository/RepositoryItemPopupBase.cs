// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase (DevExpress WinForms): the settings of an editor with a popup.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor that opens a popup window: its size.
    /// </summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public Size PopupFormSize { get; set; }
    }
}
