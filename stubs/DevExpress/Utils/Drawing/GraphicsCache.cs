// Stands in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress WinForms): drawing helpers over a Graphics.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// Draws on a Graphics.
    /// </summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        public void FillRectangle(Brush brush, Rectangle rectangle)
        {
            Graphics.FillRectangle(brush, rectangle);
        }
    }
}
