// Stands in for DevExpress.XtraTreeList.TreeListOptionsNavigation (DevExpress WinForms): the keyboard navigation options of a TreeList.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsNavigation
    {
        public bool AutoFocusNewNode { get; set; }

        public bool AutoMoveRowFocus { get; set; }
    }
}
