// Stands in for DevExpress.XtraEditors.SimpleButton (DevExpress WinForms): a push button with appearance and image.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A push button showing its Appearance and ImageOptions; ToolTip is shown on hover.
    /// </summary>
    public class SimpleButton : Button
    {
        private string m_ToolTip;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            ImageOptions = new SimpleButtonImageOptions();
            ImageOptions.Changed += (s, e) => ApplyImage();
        }

        public AppearanceObject Appearance { get; }

        public SimpleButtonImageOptions ImageOptions { get; }

        /// <summary>
        /// Only stored: the caption is never parsed for tags, while in DevExpress a True value
        /// makes the button draw HTML-style formatting tags in its text.
        /// </summary>
        public DefaultBoolean AllowHtmlDraw { get; set; }

        public string ToolTip
        {
            get { return m_ToolTip; }
            set { m_ToolTip = value; XtraControlHelper.SetToolTip(this, value); }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextAlign = XtraControlHelper.ToContentAlignment(Appearance.TextOptions, ContentAlignment.MiddleCenter);
        }

        private void ApplyImage()
        {
            Image = ImageOptions.GetImage();
            if (Image == null)
            {
                return;
            }
            // Alignments not listed, such as the bottom, right-top or right-bottom ones, leave
            // TextImageRelation as it was, whereas DevExpress places the image where each value
            // asks.
            switch (ImageOptions.ImageToTextAlignment)
            {
                case ImageAlignToText.LeftCenter:
                case ImageAlignToText.LeftTop:
                case ImageAlignToText.LeftBottom:
                    TextImageRelation = TextImageRelation.ImageBeforeText;
                    break;
                case ImageAlignToText.TopLeft:
                case ImageAlignToText.TopCenter:
                    TextImageRelation = TextImageRelation.ImageAboveText;
                    break;
                case ImageAlignToText.RightCenter:
                    TextImageRelation = TextImageRelation.TextBeforeImage;
                    break;
            }
        }
    }
}
