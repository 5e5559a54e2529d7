// Stands in for DevExpress.Utils.HorzAlignment (DevExpress WinForms): horizontal alignment.
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
