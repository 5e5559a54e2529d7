// Stands in for DevExpress.Utils.WordWrap (DevExpress WinForms): whether text wraps.
namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }
}
