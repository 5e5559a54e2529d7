// Stands in for DevExpress.XtraBars.SkinPaletteDropDownButtonItem (DevExpress WinForms): a drop-down button choosing the skin palette. Skins are names only here, so it holds no entries.
namespace DevExpress.XtraBars
{
    public class SkinPaletteDropDownButtonItem : BarCustomContainerItem
    {
    }
}
