// Stands in for DevExpress.XtraBars.SkinDropDownButtonItem (DevExpress WinForms): a drop-down button choosing the skin. Skins are names only here, so it holds no entries.
namespace DevExpress.XtraBars
{
    public class SkinDropDownButtonItem : BarCustomContainerItem
    {
    }
}
