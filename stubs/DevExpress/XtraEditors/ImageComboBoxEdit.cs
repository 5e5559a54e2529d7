// Stands in for DevExpress.XtraEditors.ImageComboBoxEdit (DevExpress WinForms): a combo box of ImageComboBoxItem items.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A ComboBoxEdit whose items are ImageComboBoxItem objects; its EditValue is the chosen item's Value.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }
    }
}
