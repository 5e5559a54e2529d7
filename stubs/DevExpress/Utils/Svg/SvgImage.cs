// Stands in for DevExpress.Utils.Svg.SvgImage (DevExpress WinForms): an SVG image kept as its XML bytes.
using System.Drawing;
using System.IO;

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG image. A .resx ResXFileRef of this type is loaded through this stream constructor.
    /// </summary>
    public class SvgImage
    {
        private readonly byte[] m_Data;

        public SvgImage(Stream stream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                m_Data = ms.ToArray();
            }
        }

        /// <summary>
        /// Draws the image as a placeholder bitmap of the given size (the SVG itself is not rasterised).
        /// </summary>
        public Image Render(Size size)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                g.DrawRectangle(Pens.Gray, 0, 0, size.Width - 1, size.Height - 1);
            }
            return bmp;
        }
    }
}
