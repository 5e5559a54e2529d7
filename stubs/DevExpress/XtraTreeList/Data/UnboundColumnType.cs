// Stands in for DevExpress.XtraTreeList.Data.UnboundColumnType (DevExpress WinForms): the value type of a column not bound to data.
namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType
    {
        Bound,
        String
    }
}
