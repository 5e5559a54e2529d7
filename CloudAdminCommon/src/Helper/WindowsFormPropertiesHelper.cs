using System;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraBars.Docking;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Stores and restores the size, position and state of windows and floating dock panels in
    /// the profile, and keeps restored windows on a screen that exists.
    /// </summary>
    public static class WindowsFormPropertiesHelper
    {
        /// <summary>The form's normal bounds and its state (minimized is stored as normal).</summary>
        public static WindowProperties SaveWindowProperties(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            return new WindowProperties
            {
                X = bounds.X,
                Y = bounds.Y,
                Width = bounds.Width,
                Height = bounds.Height,
                WindowState = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState
            };
        }

        /// <summary>Restores position and size.</summary>
        public static void LoadWindowProperties(Form form, WindowProperties props)
        {
            if (props == null || props.Width <= 0 || props.Height <= 0)
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(props.X, props.Y, props.Width, props.Height);
        }

        /// <summary>Restores position, size and state.</summary>
        public static void LoadWindowPropertiesFull(Form form, WindowProperties props)
        {
            LoadWindowProperties(form, props);
            LoadWindowPropertiesOnlyState(form, props);
        }

        /// <summary>Restores only the state (normal or maximized).</summary>
        public static void LoadWindowPropertiesOnlyState(Form form, WindowProperties props)
        {
            if (props == null)
                return;
            form.WindowState = props.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : props.WindowState;
        }

        /// <summary>Moves the window onto the screen it mostly lies on (or the primary one), shrinking it to fit.</summary>
        public static void CheckForValidScreen(Form form, WindowProperties props)
        {
            EnsureOnScreen(form, true, false);
        }

        /// <summary>Like CheckForValidScreen, but a window that lay outside every screen is centered.</summary>
        public static void CheckForValidScreenOrCenter(Form form, WindowProperties props)
        {
            EnsureOnScreen(form, true, true);
        }

        /// <summary>Moves the window onto a screen without changing its size.</summary>
        public static void CheckForValidScreenWithoutResize(Form form, WindowProperties props)
        {
            EnsureOnScreen(form, false, false);
        }

        /// <summary>The size of a floating dock panel.</summary>
        public static DockPanelProperties SaveDockPanelProperties(DockPanel panel)
        {
            Size size = panel.Dock == DockingStyle.Float ? panel.FloatSize : panel.Size;
            return new DockPanelProperties { LastWidth = size.Width, LastHeight = size.Height };
        }

        /// <summary>Gives a floating dock panel its stored size, centered on the screen of the main window.</summary>
        public static void SetDockPanelScreenAndSize(DockPanel panel, DockPanelProperties props)
        {
            if (props == null || props.LastWidth <= 0 || props.LastHeight <= 0)
                return;
            Form owner = panel.FindForm();
            Rectangle area = owner != null ? Screen.FromControl(owner).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            Size size = new Size(Math.Min(props.LastWidth, area.Width), Math.Min(props.LastHeight, area.Height));
            panel.FloatSize = size;
            panel.FloatLocation = new Point(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2);
        }

        private static void EnsureOnScreen(Form form, bool resize, bool center)
        {
            if (form.WindowState != FormWindowState.Normal)
                return;
            Rectangle bounds = form.Bounds;
            Screen screen = Screen.FromRectangle(bounds);
            Rectangle area = screen.WorkingArea;
            bool visible = false;
            foreach (Screen s in Screen.AllScreens)
            {
                if (s.WorkingArea.IntersectsWith(bounds))
                    visible = true;
            }
            if (!visible)
                area = Screen.PrimaryScreen.WorkingArea;

            int width = resize ? Math.Min(bounds.Width, area.Width) : bounds.Width;
            int height = resize ? Math.Min(bounds.Height, area.Height) : bounds.Height;
            int x, y;
            if (!visible && center)
            {
                x = area.X + (area.Width - width) / 2;
                y = area.Y + (area.Height - height) / 2;
            }
            else
            {
                x = Math.Max(area.X, Math.Min(bounds.X, area.Right - width));
                y = Math.Max(area.Y, Math.Min(bounds.Y, area.Bottom - height));
            }
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(x, y, width, height);
        }
    }
}
