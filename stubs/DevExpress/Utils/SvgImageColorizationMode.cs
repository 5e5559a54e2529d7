// Stands in for DevExpress.Utils.SvgImageColorizationMode (DevExpress WinForms): how SVG images are tinted.
namespace DevExpress.Utils
{
    public enum SvgImageColorizationMode
    {
        Default,
        None,
        Full
    }
}
