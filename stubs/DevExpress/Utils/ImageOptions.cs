// Stands in for DevExpress.Utils.ImageOptions (DevExpress WinForms): the image (bitmap or SVG) shown by a control or item.
using System;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    /// <summary>
    /// The image of a control, item or form: a bitmap or an SVG image drawn at SvgImageSize.
    /// Owners listen to Changed and show GetImage().
    /// </summary>
    public class ImageOptions
    {
        private Image m_Image;
        private SvgImage m_SvgImage;
        private Size m_SvgImageSize = Size.Empty;

        public event EventHandler Changed;

        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; OnChanged(); }
        }

        public SvgImage SvgImage
        {
            get { return m_SvgImage; }
            set { m_SvgImage = value; OnChanged(); }
        }

        public Size SvgImageSize
        {
            get { return m_SvgImageSize; }
            set { m_SvgImageSize = value; OnChanged(); }
        }

        /// <summary>
        /// The image to show: the bitmap, else the SVG image rendered at SvgImageSize (16x16 when unset), else null.
        /// </summary>
        public Image GetImage()
        {
            if (m_Image != null)
            {
                return m_Image;
            }
            if (m_SvgImage != null)
            {
                return m_SvgImage.Render(m_SvgImageSize.IsEmpty ? new Size(16, 16) : m_SvgImageSize);
            }
            return null;
        }

        /// <summary>
        /// Takes over the image of another options object.
        /// </summary>
        public virtual void Assign(ImageOptions source)
        {
            m_Image = source.Image;
            m_SvgImage = source.SvgImage;
            m_SvgImageSize = source.SvgImageSize;
            OnChanged();
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
