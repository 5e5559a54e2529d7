// Stands in for DevExpress.XtraTreeList.Localization.TreeListStringId (DevExpress WinForms): ids of the TreeList's standard texts and menu items.
namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId
    {
        MenuColumnSortAscending,
        MenuColumnSortDescending
    }
}
