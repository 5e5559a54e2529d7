using System;
using System.Drawing;
using System.Windows.Forms;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Puts a connection window into full screen (its screen, only the work area, all screens
    /// with span, or the remote monitors' bounds with multi-monitor) and back, with the
    /// full-screen bar at the top: pinned, or shown while the mouse is at the top edge.
    /// </summary>
    public class FullscreenController : IDisposable
    {
        private const int TopEdgeHeight = 3;
        private readonly Form m_Form;
        private readonly Timer m_BarTimer = new Timer { Interval = 300 };
        private FormBorderStyle m_BorderStyle;
        private Rectangle m_NormalBounds;
        private FormWindowState m_WindowState;
        private bool m_TopMost;
        private bool m_PinBar;

        public FullscreenController(Form form)
        {
            m_Form = form;
            Bar = new FullscreenBar { Title = form.Text };
            m_BarTimer.Tick += BarTimer_Tick;
        }

        public FullscreenBar Bar { get; private set; }

        /// <summary>Bounds of the remote monitors (multi-monitor sessions); empty when not used.</summary>
        public Rectangle MultiMonBounds { get; set; }

        public bool IsFullscreen { get; private set; }

        public void Fullscreen(bool span, bool onlyWorkArea, bool pinBar, bool multiMonitor)
        {
            if (!IsFullscreen)
            {
                m_BorderStyle = m_Form.FormBorderStyle;
                m_NormalBounds = m_Form.WindowState == FormWindowState.Normal ? m_Form.Bounds : m_Form.RestoreBounds;
                m_WindowState = m_Form.WindowState;
                m_TopMost = m_Form.TopMost;
            }
            Rectangle bounds;
            if (span)
            {
                bounds = Rectangle.Empty;
                foreach (Screen screen in Screen.AllScreens)
                    bounds = bounds.IsEmpty ? screen.Bounds : Rectangle.Union(bounds, screen.Bounds);
            }
            else if (multiMonitor && !MultiMonBounds.IsEmpty)
            {
                bounds = MultiMonBounds;
            }
            else
            {
                Screen screen = Screen.FromControl(m_Form);
                bounds = onlyWorkArea ? screen.WorkingArea : screen.Bounds;
            }
            m_Form.WindowState = FormWindowState.Normal;
            m_Form.FormBorderStyle = FormBorderStyle.None;
            m_Form.Bounds = bounds;
            m_Form.TopMost = !onlyWorkArea;
            IsFullscreen = true;

            m_PinBar = pinBar;
            Bar.Title = m_Form.Text;
            Bar.Location = new Point(bounds.X + (bounds.Width - Bar.Width) / 2, bounds.Y);
            Bar.Show(m_Form);
            m_BarTimer.Start();
        }

        public void Restore()
        {
            if (!IsFullscreen)
                return;
            m_BarTimer.Stop();
            Bar.Hide();
            m_Form.TopMost = m_TopMost;
            m_Form.FormBorderStyle = m_BorderStyle;
            m_Form.Bounds = m_NormalBounds;
            m_Form.WindowState = m_WindowState;
            IsFullscreen = false;
        }

        /// <summary>An unpinned bar shows while the mouse is at the top edge or over the bar.</summary>
        private void BarTimer_Tick(object sender, EventArgs e)
        {
            if (m_PinBar || !IsFullscreen)
                return;
            Point mouse = Cursor.Position;
            bool atTop = mouse.Y <= m_Form.Top + TopEdgeHeight && mouse.X >= m_Form.Left && mouse.X < m_Form.Right;
            bool show = atTop || Bar.Bounds.Contains(mouse);
            if (show != Bar.Visible)
            {
                if (show)
                    Bar.Show(m_Form);
                else
                    Bar.Hide();
            }
        }

        public void Dispose()
        {
            m_BarTimer.Dispose();
            Bar.Dispose();
        }
    }
}
