// Stands in for DevExpress.XtraBars.BarLinkContainerItem (DevExpress WinForms): a group of links shown as one item.
namespace DevExpress.XtraBars
{
    public class BarLinkContainerItem : BarCustomContainerItem
    {
    }
}
