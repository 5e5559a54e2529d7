// Stands in for DevExpress.XtraGrid.Views.Grid.GridMenuType (DevExpress WinForms): which part of a grid a context menu is for.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        User,
        Column,
        Row,
        Group,
        Summary
    }
}
