// Stands in for DevExpress.XtraTab.TabHeaderCustomDrawEventHandler / TabHeaderCustomDrawEventArgs (DevExpress WinForms): a tab header is drawn.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraTab
{
    public delegate void TabHeaderCustomDrawEventHandler(object sender, TabHeaderCustomDrawEventArgs e);

    /// <summary>
    /// Drawing a tab header: a handler may draw it itself (with the DefaultDraw… parts) and set Handled.
    /// </summary>
    public class TabHeaderCustomDrawEventArgs : EventArgs
    {
        private readonly string m_Text;
        private readonly Image m_Image;

        public TabHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, object page, string text, Image image, Font font)
        {
            Cache = new GraphicsCache(graphics);
            Bounds = bounds;
            m_Text = text;
            m_Image = image;
            TabHeaderInfo = new TabHeaderInfoArgs(page, font);
        }

        public GraphicsCache Cache { get; }

        public Rectangle Bounds { get; }

        public TabHeaderInfoArgs TabHeaderInfo { get; }

        public bool Handled { get; set; }

        /// <summary>Draws the header background.</summary>
        public void DefaultDraw()
        {
            Color back = TabHeaderInfo.PaintAppearance.BackColor;
            using (Brush brush = new SolidBrush(back.IsEmpty ? SystemColors.Control : back))
            {
                Cache.Graphics.FillRectangle(brush, Bounds);
            }
        }

        public void DefaultDrawImage()
        {
            if (m_Image != null)
            {
                Cache.Graphics.DrawImage(m_Image, Bounds.X + 4, Bounds.Y + (Bounds.Height - m_Image.Height) / 2);
            }
        }

        public void DefaultDrawText()
        {
            int left = m_Image != null ? m_Image.Width + 8 : 4;
            Rectangle textBounds = new Rectangle(Bounds.X + left, Bounds.Y, Bounds.Width - left, Bounds.Height);
            Color fore = TabHeaderInfo.PaintAppearance.ForeColor;
            System.Windows.Forms.TextRenderer.DrawText(Cache.Graphics, m_Text, TabHeaderInfo.PaintAppearance.GetFont(TabHeaderInfo.Font),
                textBounds, fore.IsEmpty ? SystemColors.ControlText : fore,
                System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.EndEllipsis);
        }

        /// <summary>Draws the header's buttons (the tabs here have none).</summary>
        public void DefaultDrawButtons()
        {
        }

        /// <summary>
        /// The page whose header is drawn and the appearance it is drawn with.
        /// </summary>
        public class TabHeaderInfoArgs
        {
            internal TabHeaderInfoArgs(object page, Font font)
            {
                Page = page;
                Font = font;
            }

            public object Page { get; }

            public AppearanceObject PaintAppearance { get; } = new AppearanceObject();

            internal Font Font { get; }
        }
    }
}
