// Stands in for DevExpress.XtraBars.BarItemPaintStyle (DevExpress WinForms): caption and/or image of a bar item.
namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle
    {
        Standard,
        CaptionInMenu,
        CaptionGlyph
    }
}
