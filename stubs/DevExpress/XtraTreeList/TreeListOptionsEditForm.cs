// Stands in for DevExpress.XtraTreeList.TreeListOptionsEditForm (DevExpress WinForms): when a TreeList opens its edit form.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsEditForm
    {
        public DefaultBoolean ShowOnF2Key { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowOnEnterKey { get; set; } = DefaultBoolean.Default;
    }
}
