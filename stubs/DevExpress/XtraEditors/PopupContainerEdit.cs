// Stands in for DevExpress.XtraEditors.PopupContainerEdit (DevExpress WinForms): an editor whose popup hosts a control.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor whose popup shows Properties.PopupControl (e.g. a tree to pick the value from); the code that owns
    /// the control sets EditValue.
    /// </summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        protected override void FillPopup(Form form)
        {
            Control control = Properties.PopupControl;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
            }
        }
    }
}
