// Stands in for DevExpress.Utils.VertAlignment (DevExpress WinForms): vertical alignment.
namespace DevExpress.Utils
{
    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }
}
