using System.Drawing;
using DevExpress.XtraBars.Docking;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Dock panel of the desktop: a connection can give its tab its own color, and the caption
    /// can be hidden (full-size documents).
    /// </summary>
    public class CustomDockPanel : DockPanel
    {
        private Color m_CustomBackColor = Color.Empty;
        private bool m_UseCustomBackColor;
        private bool m_ShowCaption = true;

        /// <summary>Color of the connection's tab, used while UseCustomBackColor is set.</summary>
        public Color CustomBackColor
        {
            get { return m_CustomBackColor; }
            set
            {
                m_CustomBackColor = value;
                if (UseCustomBackColor)
                    BackColor = value;
                Invalidate();
            }
        }

        public bool UseCustomBackColor
        {
            get { return m_UseCustomBackColor; }
            set
            {
                m_UseCustomBackColor = value;
                if (value)
                    BackColor = m_CustomBackColor;
                Invalidate();
            }
        }

        public bool ShowCaption
        {
            get { return m_ShowCaption; }
            set { m_ShowCaption = value; Invalidate(); }
        }
    }
}
