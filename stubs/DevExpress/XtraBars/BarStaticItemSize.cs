// Stands in for DevExpress.XtraBars.BarStaticItemSize (DevExpress WinForms): how a static item is sized in its bar.
namespace DevExpress.XtraBars
{
    public enum BarStaticItemSize
    {
        Content,
        Spring
    }
}
