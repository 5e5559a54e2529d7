// Stands in for the OptionsEditForm of DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress WinForms): the column in the edit form.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnOptionsEditForm
    {
        public DefaultBoolean Visible { get; set; } = DefaultBoolean.Default;
    }
}
