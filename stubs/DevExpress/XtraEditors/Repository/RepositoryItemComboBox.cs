// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress WinForms): the settings of a ComboBoxEdit.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a ComboBoxEdit: its items and how many rows the drop-down list shows.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
        }

        public ComboBoxItemCollection Items { get; }

        public int DropDownRows { get; set; } = 7;

        /// <summary>The value an editor holds when an item is chosen.</summary>
        protected internal virtual object GetItemValue(object item)
        {
            return item;
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ComboBoxEdit();
        }
    }
}
