// Stands in for DevExpress.XtraTreeList.FilterMode (DevExpress WinForms): which nodes a filter keeps shown.
namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        EntireBranch,
        ExtendedFindPanel
    }
}
