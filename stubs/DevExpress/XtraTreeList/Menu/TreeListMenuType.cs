// Stands in for DevExpress.XtraTreeList.Menu.TreeListMenuType (DevExpress WinForms): the kind of a TreeList context menu.
namespace DevExpress.XtraTreeList.Menu
{
    public enum TreeListMenuType
    {
        Column,
        Node
    }
}
