// Stands in for DevExpress.XtraTreeList.ScrollVisibility (DevExpress WinForms): when a scroll bar is shown.
namespace DevExpress.XtraTreeList
{
    public enum ScrollVisibility
    {
        Auto,
        Always
    }
}
