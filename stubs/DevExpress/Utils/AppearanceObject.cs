// Stands in for DevExpress.Utils.AppearanceObject (DevExpress WinForms): colours, font and text layout of a control element.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Appearance settings of a control or of one of its elements. Raises Changed so the owner can apply them.
    /// </summary>
    public class AppearanceObject
    {
        private Color m_BackColor = Color.Empty;
        private Color m_ForeColor = Color.Empty;
        private Font m_Font;
        private int m_FontSizeDelta;
        private FontStyle m_FontStyleDelta = FontStyle.Regular;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; }

        public TextOptions TextOptions { get; }

        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; Options.UseFont = true; OnChanged(); }
        }

        /// <summary>Points added to the owner's font size.</summary>
        public int FontSizeDelta
        {
            get { return m_FontSizeDelta; }
            set { m_FontSizeDelta = value; OnChanged(); }
        }

        /// <summary>Styles added to the owner's font style.</summary>
        public FontStyle FontStyleDelta
        {
            get { return m_FontStyleDelta; }
            set { m_FontStyleDelta = value; OnChanged(); }
        }

        /// <summary>
        /// The font to draw with, starting from the owner's font: the set Font, then the size and style deltas.
        /// </summary>
        public Font GetFont(Font baseFont)
        {
            Font font = m_Font ?? baseFont;
            if (m_FontSizeDelta == 0 && m_FontStyleDelta == FontStyle.Regular)
            {
                return font;
            }
            return new Font(font.FontFamily, font.SizeInPoints + m_FontSizeDelta, font.Style | m_FontStyleDelta);
        }

        /// <summary>
        /// Applies the colours and font to a Windows Forms control (deltas on top of its parent's font).
        /// </summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            Font baseFont = control.Parent != null ? control.Parent.Font : System.Windows.Forms.Control.DefaultFont;
            if (!m_BackColor.IsEmpty)
            {
                control.BackColor = m_BackColor;
            }
            if (!m_ForeColor.IsEmpty)
            {
                control.ForeColor = m_ForeColor;
            }
            if (m_Font != null || m_FontSizeDelta != 0 || m_FontStyleDelta != FontStyle.Regular)
            {
                control.Font = GetFont(baseFont);
            }
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
