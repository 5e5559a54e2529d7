// Stands in for DevExpress.XtraEditors.SimpleButtonImageOptions (DevExpress WinForms): the image of a SimpleButton.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The image of a button and where it sits beside the text.
    /// </summary>
    public class SimpleButtonImageOptions : ImageOptions
    {
        private ImageAlignToText m_ImageToTextAlignment;

        public ImageAlignToText ImageToTextAlignment
        {
            get { return m_ImageToTextAlignment; }
            set { m_ImageToTextAlignment = value; OnChanged(); }
        }
    }
}
