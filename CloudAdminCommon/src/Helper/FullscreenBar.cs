/*
 * A borderless, topmost strip form that shows an icon, a title and three buttons, and turns their
 * clicks into its own events for the owner to handle. Clicking the icon opens the popup menu given
 * through SetPopupMenu. The start position is manual, so the owner places the bar itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The small bar at the top of a connection window in full screen: title (double click),
    /// a menu with the connection's commands, minimize, leave full screen and close.
    /// </summary>
    public class FullscreenBar : Form
    {
        private readonly PictureBox m_Icon = new PictureBox();
        private readonly Label m_Title = new Label();
        private readonly Button m_Minimize = new Button();
        private readonly Button m_Toggle = new Button();
        private readonly Button m_Close = new Button();
        private PopupMenu m_PopupMenu;

        public event EventHandler CloseClicked;
        public event EventHandler MinimizeClicked;
        public event EventHandler ToggleFullscreenClicked;
        public event EventHandler TitleDoubleClicked;

        public FullscreenBar()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.ControlDark;
            // Controls sit at fixed pixel positions in this 420 by 26 area. The title spans 24 to
            // 324, and the three 26-pixel buttons start at 330, 359 and 388, 3 pixels apart, with
            // the last one ending at 414.
            Size = new Size(420, 26);

            m_Icon.SetBounds(4, 5, 16, 16);
            m_Icon.SizeMode = PictureBoxSizeMode.StretchImage;
            m_Icon.Click += (s, e) => ShowPopupMenu();
            m_Title.SetBounds(24, 5, 300, 16);
            m_Title.TextAlign = ContentAlignment.MiddleCenter;
            // Each event is raised with the bar as sender and is skipped when nothing has
            // subscribed.
            m_Title.DoubleClick += (s, e) => TitleDoubleClicked?.Invoke(this, EventArgs.Empty);
            SetupButton(m_Minimize, "_", 330, (s, e) => MinimizeClicked?.Invoke(this, EventArgs.Empty));
            SetupButton(m_Toggle, "[]", 359, (s, e) => ToggleFullscreenClicked?.Invoke(this, EventArgs.Empty));
            SetupButton(m_Close, "X", 388, (s, e) => CloseClicked?.Invoke(this, EventArgs.Empty));
            Controls.AddRange(new Control[] { m_Icon, m_Title, m_Minimize, m_Toggle, m_Close });
        }

        public SvgImage IconImage
        {
            // The SVG is rendered once into a 16 by 16 bitmap, and null clears the icon.
            set { m_Icon.Image = value != null ? value.Render(new Size(16, 16)) : null; }
        }

        public string Title
        {
            get { return m_Title.Text; }
            set { m_Title.Text = value; }
        }

        /// <summary>The menu shown when the icon is clicked (the connection's commands).</summary>
        public void SetPopupMenu(PopupMenu menu, BarManager manager)
        {
            m_PopupMenu = menu;
            // The menu needs a BarManager before it can pop up; until this method is called, an
            // icon click does nothing.
            m_PopupMenu.Manager = manager;
        }

        private void ShowPopupMenu()
        {
            // Opens at the icon's bottom-left corner, converted from client to screen coordinates.
            if (m_PopupMenu != null)
                m_PopupMenu.ShowPopup(PointToScreen(new Point(m_Icon.Left, m_Icon.Bottom)));
        }

        private static void SetupButton(Button button, string text, int x, EventHandler click)
        {
            button.Text = text;
            button.FlatStyle = FlatStyle.Flat;
            button.SetBounds(x, 2, 26, 22);
            button.Click += click;
        }
    }
}
