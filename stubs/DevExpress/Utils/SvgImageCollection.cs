// Stands in for DevExpress.Utils.SvgImageCollection (DevExpress WinForms): a list of SVG images used by index.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    /// <summary>
    /// SVG images addressed by index (node and item images), drawn at ImageSize.
    /// </summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly List<SvgImage> m_Images = new List<SvgImage>();

        public SvgImageCollection()
        {
        }

        public SvgImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public int Count => m_Images.Count;

        public void Add(SvgImage image)
        {
            m_Images.Add(image);
        }

        public void Clear()
        {
            m_Images.Clear();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The image at an index drawn at ImageSize, or null for an index out of range.</summary>
        public Image GetImage(int index)
        {
            return index >= 0 && index < m_Images.Count && m_Images[index] != null ? m_Images[index].Render(ImageSize) : null;
        }
    }
}
