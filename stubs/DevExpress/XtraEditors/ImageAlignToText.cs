// Stands in for DevExpress.XtraEditors.ImageAlignToText (DevExpress WinForms): where an image sits beside the text.
namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText
    {
        None,
        LeftTop,
        LeftCenter,
        LeftBottom,
        TopLeft,
        TopCenter,
        RightCenter
    }
}
