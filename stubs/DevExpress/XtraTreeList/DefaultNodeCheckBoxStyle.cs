// Stands in for DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle (DevExpress WinForms): whether nodes show a check box by default.
namespace DevExpress.XtraTreeList
{
    public enum DefaultNodeCheckBoxStyle
    {
        Default,
        Check
    }
}
