// Stands in for DevExpress.XtraBars.BarItemLinkAlignment (DevExpress WinForms): left or right placement of an item in a bar.
namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment
    {
        Default,
        Right
    }
}
