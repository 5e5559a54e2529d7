// Stands in for DevExpress.XtraBars.SkinBarSubItem (DevExpress WinForms): a sub-menu choosing the skin. Skins are names only here, so it holds no entries.
namespace DevExpress.XtraBars
{
    public class SkinBarSubItem : BarCustomContainerItem
    {
    }
}
