// Stands in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (DevExpress WinForms): the settings of a LookUpEdit.
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a LookUpEdit: the list of records (DataSource), the field shown (DisplayMember) and
    /// held as value (ValueMember), and the columns of the drop-down list.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public object DataSource { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        public string KeyMember { get; set; }

        public LookUpColumnInfoCollection Columns { get; }

        public SearchMode SearchMode { get; set; }

        public DefaultBoolean AcceptEditorTextAsNewValue { get; set; }

        public int DropDownRows { get; set; } = 7;

        public int PopupWidth { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new LookUpEdit();
        }
    }
}
