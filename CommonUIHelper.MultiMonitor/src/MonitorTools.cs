/*
 * Reads the layout of all attached screens and derives summaries from it: counts, monitors with
 * the largest or smallest area, an overall bounding rectangle, a text grid of the arrangement,
 * corner and outermost monitors, and readable strings for resolution, device name, DPI and theme.
 * The drawing path starts in GetMonitorSetup, which divides every screen's bounds by one factor so
 * the whole layout fits a requested size, and stores each scaled rectangle in a MyMonitor.
 * GetMonitorSetupImage then paints each of these as a rounded, gradient-filled box labelled with
 * its number and resolution. Outermost monitors are found by starting at the primary screen and
 * jumping to the screen with the farthest edge, and several methods build their overall rectangle
 * from those. Every query reads Screen.AllScreens afresh, so results follow the display
 * configuration at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.ComponentModel;
using System.Threading;

namespace CommonUIHelper.MultiMonitor
{
    public class MonitorTools
    {
        /// <summary>
        /// One screen placed in a scaled layout. Bounds is in drawing coordinates, not desktop
        /// pixels, while RealScreen keeps the screen it was built from.
        /// </summary>
        public class MyMonitor
        {
            private RectangleF m_bounds;
            private int m_number;
            private Screen m_realScreen;

            public RectangleF Bounds
            {
                get { return m_bounds; }
                set { m_bounds = value; }
            }

            public int Number
            {
                get { return m_number; }
                set { m_number = value; }
            }

            public Screen RealScreen
            {
                get { return m_realScreen; }
                set { m_realScreen = value; }
            }

            /// <summary>
            /// Reads the real screen's full bounds, so it reports desktop resolution even though
            /// Bounds is scaled; it needs RealScreen to be set.
            /// </summary>
            public string ReadableResolution
            {
                get { return MonitorTools.GetReadableResolution(m_realScreen); }
            }
        }

        /// <summary>
        /// Scaled snapshot of all screens. Size is the target drawing size, Div is the factor
        /// desktop pixels were divided by, and Monitors holds one entry per screen.
        /// </summary>
        public class MonitorSetup
        {
            private Size m_size;
            private float m_div;
            private List<MyMonitor> m_monitors;

            public Size Size
            {
                get { return m_size; }
                set { m_size = value; }
            }

            public float Div
            {
                get { return m_div; }
                set { m_div = value; }
            }

            public List<MonitorTools.MyMonitor> Monitors
            {
                get { return m_monitors; }
                set { m_monitors = value; }
            }

            /// <summary>
            /// Returns the first monitor, in Monitors order, whose scaled rectangle contains the
            /// point, or null if none does. The point must be in drawing coordinates, such as a
            /// click on a picture box of the same Size.
            /// </summary>
            public MyMonitor GetMonitorFromPoint(Point point)
            {
                foreach (MyMonitor monitor in m_monitors)
                {
                    if (monitor.Bounds.Contains(point))
                        return monitor;
                }
                return null;
            }
        }

        /// <summary>
        /// Grows sourceBounds to take in newBounds. Traced with two 1920x1080 screens side by side,
        /// starting from an empty rectangle: the first makes Width 1920 and Height 1080, and the
        /// second has Right 3840 &gt; 1920, so Width becomes 1920 + (3840 - 1920) = 3840. Leftward
        /// or upward growth only moves X or Y.
        /// </summary>
        private static Rectangle AddBounds(Rectangle sourceBounds, Rectangle newBounds)
        {
            if (newBounds.Right > sourceBounds.Right)
                sourceBounds.Width += (newBounds.Right - sourceBounds.Width);
            if (newBounds.Bottom > sourceBounds.Bottom)
                sourceBounds.Height += (newBounds.Bottom - sourceBounds.Height);

            if (newBounds.Left < sourceBounds.Left)
                sourceBounds.X = newBounds.X;
            if (newBounds.Top < sourceBounds.Top)
                sourceBounds.Y = newBounds.Y;

            return sourceBounds;
        }

        /// <summary>
        /// Moves the rectangle by p and adds the same amounts to width and height.
        /// GetOverallMonitorBounds uses it to push a layout with negative coordinates back to the
        /// origin.
        /// </summary>
        private static Rectangle ZeroRectangle(Rectangle r, Point p)
        {
            return new Rectangle(r.X + p.X, r.Y + p.Y, r.Width + p.X, r.Height + p.Y);
        }

        #region basic1
        ///<summary>
        /// Returns number of monitors
        ///</summary>
        public static int GetMonitorCount()
        {
            return Screen.AllScreens.Length;
        }

        ///<summary>
        /// Checks to see if the point given is on any monitor
        ///</summary>
        public static bool IsPointOnScreen(Point point, out Screen screen)
        {
            bool result = false;
            screen = null;
            // Returns the first screen in AllScreens order whose bounds contain the point.
            // Rectangle.Contains excludes the right and bottom edges, so a point at x = Right
            // belongs to the neighbouring screen or to none.
            for (int n = 0; n < Screen.AllScreens.Length; n++)
            {
                if (Screen.AllScreens[n].Bounds.Contains(point))
                {
                    screen = Screen.AllScreens[n];
                    result = true;
                    break;
                }
            }
            return result;
        }
        public static bool IsPointOnScreen(Point point)
        {
            Screen temp;
            // The screen found is discarded; only the yes/no answer is kept.
            return IsPointOnScreen(point, out temp);
        }

        ///<summary>
        /// Checks to see if all monitors are the same resolution
        ///</summary>
        public static bool AllMonitorsSameBounds()
        {
            // Rectangle.Empty marks that no screen has been seen yet, so the first screen is not
            // compared. Comparing each size only with the previous one is enough, because equal
            // sizes chain. No screens or one screen gives true.
            Rectangle lastRectangle = Rectangle.Empty;
            bool result = true;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (lastRectangle != Rectangle.Empty)
                {
                    if (lastRectangle.Size != screen.Bounds.Size)
                    {
                        result = false;
                        break;
                    }
                }
                lastRectangle = screen.Bounds;
            }
            return result;
        }

        ///<summary>
        /// Checks to see if all monitors have the same working area size
        ///</summary>
        public static bool AllMonitorsSameWorkingArea()
        {
            // Same chained comparison as AllMonitorsSameBounds, but on working areas, which leave
            // out taskbars and docked bars, so monitors with equal resolution can still differ
            // here.
            Rectangle lastRectangle = Rectangle.Empty;
            bool result = true;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (lastRectangle != Rectangle.Empty)
                {
                    if (lastRectangle.Size != screen.WorkingArea.Size)
                    {
                        result = false;
                        break;
                    }
                }
                lastRectangle = screen.WorkingArea;
            }
            return result;
        }

        ///<summary>
        /// Returns monitor with largest bounds
        ///</summary>
        public static Screen GetMonitorWithLargestBounds()
        {
            // Size.Empty marks the first screen. The comparison is strict, so among equal areas
            // the earliest screen in AllScreens order wins. With 1920x1080 (2,073,600) followed by
            // 2560x1440 (3,686,400), the second is returned. No screens gives null.
            Size lastSize = Size.Empty;
            Screen largest = null;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (lastSize != Size.Empty)
                {
                    int lastArea = lastSize.Width * lastSize.Height;
                    if ((screen.Bounds.Size.Width * screen.Bounds.Size.Height) > lastArea)
                    {
                        lastSize = screen.Bounds.Size;
                        largest = screen;
                    }
                }
                else
                {
                    lastSize = screen.Bounds.Size;
                    largest = screen;
                }
            }
            return largest;
        }

        ///<summary>
        /// Returns monitor with smallest bounds
        ///</summary>
        public static Screen GetMonitorWithSmallestBounds()
        {
            // Mirror of the largest-bounds search with the comparison reversed; ties keep the
            // earliest screen, and no screens gives null.
            Size lastSize = Size.Empty;
            Screen smallest = null;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (lastSize != Size.Empty)
                {
                    int lastArea = lastSize.Width * lastSize.Height;
                    if ((screen.Bounds.Size.Width * screen.Bounds.Size.Height) < lastArea)
                    {
                        lastSize = screen.Bounds.Size;
                        smallest = screen;
                    }
                }
                else
                {
                    lastSize = screen.Bounds.Size;
                    smallest = screen;
                }
            }
            return smallest;
        }

        ///<summary>
        /// Returns monitor with largest working area
        ///</summary>
        public static Screen GetMonitorWithLargestWorkingArea()
        {
            // Same search as GetMonitorWithLargestBounds, measured on working-area size.
            Size lastSize = Size.Empty;
            Screen largest = null;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (lastSize != Size.Empty)
                {
                    int lastArea = lastSize.Width * lastSize.Height;
                    if ((screen.WorkingArea.Size.Width * screen.WorkingArea.Size.Height) > lastArea)
                    {
                        lastSize = screen.WorkingArea.Size;
                        largest = screen;
                    }
                }
                else
                {
                    lastSize = screen.WorkingArea.Size;
                    largest = screen;
                }
            }
            return largest;
        }

        ///<summary>
        /// Returns monitor with smallest working area
        ///</summary>
        public static Screen GetMonitorWithSmallestWorkingArea()
        {
            // Same search as GetMonitorWithSmallestBounds, measured on working-area size.
            Size lastSize = Size.Empty;
            Screen smallest = null;

            foreach (Screen screen in Screen.AllScreens)
            {
                if (lastSize != Size.Empty)
                {
                    int lastArea = lastSize.Width * lastSize.Height;
                    if ((screen.WorkingArea.Size.Width * screen.WorkingArea.Size.Height) < lastArea)
                    {
                        lastSize = screen.WorkingArea.Size;
                        smallest = screen;
                    }
                }
                else
                {
                    lastSize = screen.WorkingArea.Size;
                    smallest = screen;
                }
            }
            return smallest;
        }

        ///<summary>
        /// Gets the overall monitor resolution
        ///</summary>
        public static Rectangle GetOverallMonitorBounds()
        {
            Screen[] s = Screen.AllScreens;
            // Starting from an empty rectangle at the origin means X and Y can only move to 0 or
            // below, so the result always includes the point 0,0.
            Rectangle overallBounds = new Rectangle();
            Point zeroPoint = new Point();

            foreach (Screen screen in s)
            {
                overallBounds = AddBounds(overallBounds, screen.Bounds);
            }
            // Both offsets are zero or positive, so ZeroRectangle leaves the returned rectangle's
            // X and Y at exactly 0.
            if (overallBounds.X < 0)
                zeroPoint.X = Math.Abs(overallBounds.X);

            if (overallBounds.Y < 0)
                zeroPoint.Y = Math.Abs(overallBounds.Y);

            return ZeroRectangle(overallBounds, zeroPoint);
        }
        #endregion basic1
        #region Monitor Text Rep
        /// <summary>
        /// Works form 1 to 8 monitors
        /// </summary>
        public static string GetMonitorSetupString()
        {
            // Recognises only uniform grids. It compares the overall size with whole multiples of
            // the first screen's size, draws one '#' per monitor and separates rows with CRLF, and
            // returns an empty string for any layout it does not match.
            Screen[] s = Screen.AllScreens;
            Rectangle overallBounds = GetOverallMonitorBounds();

            // A single screen is always "#", without checking any sizes.
            if (s.Length == 1) return "#";

            #region 2
            if (s.Length == 2)
            {
                // Two 1920x1080 screens side by side give an overall size of 3840x1080, which
                // equals 2 x 1920 by 1 x 1080, so the result is "##".
                if (overallBounds.Width == (s[0].Bounds.Width * 2))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "##";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 2))
                        return "#\r\n#";
                return string.Empty;
            }
            #endregion

            #region 3
            if (s.Length == 3)
            {
                if (overallBounds.Width == (s[0].Bounds.Width * 3))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "###";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 3))
                        return "#\r\n#\r\n#";
                return string.Empty;
            }
            #endregion

            #region 4
            if (s.Length == 4)
            {
                if (overallBounds.Width == (s[0].Bounds.Width * 4))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "####";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 4))
                        return "#\r\n#\r\n#\r\n#";

                // With four screens, a layout matching none of the three shapes falls past this
                // block to the final empty return.
                if (overallBounds.Width == (s[0].Bounds.Width * 2))
                    if (overallBounds.Height == (s[0].Bounds.Height * 2))
                        return "##\r\n##";
            }
            #endregion

            #region 5
            else if (s.Length == 5)
            {
                if (overallBounds.Width == (s[0].Bounds.Width * 5))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "#####";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 5))
                        return "#\r\n#\r\n#\r\n#\r\n#";
                return string.Empty;
            }
            #endregion

            #region 6
            else if (s.Length == 6)
            {
                if (overallBounds.Width == (s[0].Bounds.Width * 6))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "######";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 6))
                        return "#\r\n#\r\n#\r\n#\r\n#\r\n#";

                if (overallBounds.Width == (s[0].Bounds.Width * 3))
                    if (overallBounds.Height == (s[0].Bounds.Height * 2))
                        return "###\r\n###";

                if (overallBounds.Width == (s[0].Bounds.Width * 2))
                    if (overallBounds.Height == (s[0].Bounds.Height * 3))
                        return "##\r\n##\r\n##";
            }
            #endregion

            #region 7
            else if (s.Length == 7)
            {
                if (overallBounds.Width == (s[0].Bounds.Width * 7))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "#######";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 7))
                        return "#\r\n#\r\n#\r\n#\r\n#\r\n#\r\n#";
                return string.Empty;
            }
            #endregion

            #region 8
            else if (s.Length == 8)
            {
                if (overallBounds.Width == (s[0].Bounds.Width * 8))
                    if (overallBounds.Height == s[0].Bounds.Height)
                        return "########";

                if (overallBounds.Width == s[0].Bounds.Width)
                    if (overallBounds.Height == (s[0].Bounds.Height * 8))
                        return "#\r\n#\r\n#\r\n#\r\n#\r\n#\r\n#\r\n#";
                if (overallBounds.Width == (s[0].Bounds.Width * 4))
                    if (overallBounds.Height == (s[0].Bounds.Height * 2))
                        return "####\r\n####";

                if (overallBounds.Width == (s[0].Bounds.Width * 2))
                    if (overallBounds.Height == (s[0].Bounds.Height * 4))
                        return "##\r\n##\r\n##\r\n##";
            }
            #endregion

            else return string.Empty;

            return string.Empty;
        }

        public static bool SymetricMonitorSetup()
        {
            // Every non-empty string GetMonitorSetupString can return is listed below, so this is
            // true exactly when that method recognised a grid.
            string setup = GetMonitorSetupString();
            switch (setup)
            {
                case "#":
                case "##":
                case "#\r\n#":
                case "###":
                case "#\r\n#\r\n#":
                case "####":
                case "#\r\n#\r\n#\r\n#":
                case "##\r\n##":
                case "#####":
                case "#\r\n#\r\n#\r\n#\r\n#":
                case "######":
                case "#\r\n#\r\n#\r\n#\r\n#\r\n#":
                case "###\r\n###":
                case "##\r\n##\r\n##":
                case "#######":
                case "#\r\n#\r\n#\r\n#\r\n#\r\n#\r\n#":
                case "########":
                case "#\r\n#\r\n#\r\n#\r\n#\r\n#\r\n#\r\n#":
                case "####\r\n####":
                case "##\r\n##\r\n##\r\n##":
                    return true;
                default:
                    return false;
            }


        }

        #endregion Monitor Text Rep

        #region Get edge monitors
        public enum EdgeSide
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// Returns the monitor whose corner coincides with the chosen corner of the whole layout,
        /// or null when no single screen fills that corner, for example in an L-shaped layout or
        /// when screens of different heights leave a gap.
        /// </summary>
        public static Screen GetEdgeMonitor(EdgeSide side)
        {
            Screen[] s = Screen.AllScreens;
            // The overall origin is the leftmost monitor's Left and the topmost monitor's Top.
            Point p = new Point(GetOutterMonitor(ScreenSide.Left).Bounds.Left, GetOutterMonitor(ScreenSide.Top).Bounds.Top);
            // Adding |p.X| cancels a negative origin. For example, with a monitor at -1920 and the
            // rightmost Right at 1920, the width is 3840 and the rectangle's Right comes back to
            // 1920; the same holds for the bottom edge.
            Size size = new Size(GetOutterMonitor(ScreenSide.Right).Bounds.Right + Math.Abs(p.X),
                GetOutterMonitor(ScreenSide.Bottom).Bounds.Bottom + Math.Abs(p.Y));
            Rectangle overallBounds = new Rectangle(p, size);

            // Screens are tested in AllScreens order, and the first one matching both edges is
            // returned.
            foreach (Screen screen in s)
            {
                switch (side)
                {
                    case EdgeSide.TopLeft:
                        if (screen.Bounds.Left == overallBounds.Left)
                            if (screen.Bounds.Top == overallBounds.Top)
                                return screen;
                        break;

                    case EdgeSide.TopRight:
                        if (screen.Bounds.Right == overallBounds.Right)
                            if (screen.Bounds.Top == overallBounds.Top)
                                return screen;
                        break;

                    case EdgeSide.BottomLeft:
                        if (screen.Bounds.Left == overallBounds.Left)
                            if (screen.Bounds.Bottom == overallBounds.Bottom)
                                return screen;
                        break;

                    case EdgeSide.BottomRight:
                        if (screen.Bounds.Right == overallBounds.Right)
                            if (screen.Bounds.Bottom == overallBounds.Bottom)
                                return screen;
                        break;
                }

            }
            // Not found
            return null;
        }
        #endregion Get edge monitors
        #region Get specific monitor
        public enum ScreenSide
        {
            Left,
            Top,
            Right,
            Bottom
        }

        /// <summary>
        /// Starts at the primary screen and keeps asking GetNextMonitor for something farther out
        /// on that side until it returns null. Because GetNextMonitor already jumps to the most
        /// extreme screen, the loop runs at most twice.
        /// </summary>
        public static Screen GetOutterMonitor(ScreenSide side)
        {
            // start in primary
            Screen current = null;

            while (true)
            {
                if (current == null)
                    current = Screen.PrimaryScreen;

                // A null result means nothing lies farther out than current, so current is the
                // outermost monitor.
                Screen next = GetNextMonitor(current, side);
                if (next == null)
                    break;
                else
                    current = next;
            }
            return current;
        }

        /// <summary>
        /// Scans all screens, keeping a running best whose edge is strictly beyond the current best
        /// on the given side, so one pass ends at the most extreme screen rather than the nearest
        /// neighbour; ties keep the earlier screen. It returns null when screenFrom is already the
        /// most extreme.
        /// </summary>
        public static Screen GetNextMonitor(Screen screenFrom, ScreenSide side)
        {
            Screen[] s = Screen.AllScreens;
            Screen currentScreen = screenFrom;

            foreach (Screen screen in s)
            {
                switch (side)
                {
                    case ScreenSide.Left:
                        if (screen.Bounds.Left < currentScreen.Bounds.Left)
                            currentScreen = screen;
                        break;
                    case ScreenSide.Top:
                        if (screen.Bounds.Top < currentScreen.Bounds.Top)
                            currentScreen = screen;
                        break;
                    case ScreenSide.Right:
                        if (screen.Bounds.Right > currentScreen.Bounds.Right)
                            currentScreen = screen;
                        break;
                    case ScreenSide.Bottom:
                        if (screen.Bounds.Bottom > currentScreen.Bounds.Bottom)
                            currentScreen = screen;
                        break;
                }
            }
            // if nothing was found it will be the same as the one we passed
            if (screenFrom == currentScreen)
                return null;

            return currentScreen;
        }
        #endregion Get specific monitor
        #region monitor setup image
        /// <summary>
        /// Builds the scaled layout that both the picture and click hit-testing rely on. Every
        /// screen is shifted so the leftmost and topmost edges land at 0, then divided by one
        /// factor.
        /// </summary>
        public static MonitorSetup GetMonitorSetup(Size size)
        {
            MonitorSetup result = new MonitorSetup();
            result.Size = size;
            result.Monitors = new List<MyMonitor>();

            float x = size.Width;
            float y = size.Height;
            Rectangle monitorBounds = GetOverallMonitorBounds();

            // Takes the larger of the height ratio and the width ratio, so the whole layout fits
            // inside size with its aspect kept. For 3840x1080 into 384x149: 1080 / 149 ≈ 7.25, and
            // 3840 / 7.25 ≈ 530 exceeds 384, so div becomes 3840 / 384 = 10 and each 1920x1080
            // screen is drawn at 192x108.
            float div = monitorBounds.Height / y;
            if (monitorBounds.Width / div > x)
                div = (monitorBounds.Width / x);
            result.Div = div;

            Screen left = GetOutterMonitor(ScreenSide.Left);
            Screen top = GetOutterMonitor(ScreenSide.Top);

            // The absolute values of the outermost edges become offsets. A monitor at -1920 maps
            // to x = (-1920 + 1920) / div = 0.
            float mLeft = Math.Abs(left.Bounds.Left);
            float mTop = Math.Abs(top.Bounds.Top);

            foreach (Screen screen in Screen.AllScreens)
            {

                MyMonitor monitor = new MyMonitor();

                // The number is parsed from the device name and is -1 when it cannot be read.
                int number = GetMonitorNumber(screen);
                RectangleF monRec = new RectangleF(new PointF((screen.Bounds.Left + mLeft) / div, (screen.Bounds.Top + mTop) / div),
                        new SizeF(screen.Bounds.Width / div, screen.Bounds.Height / div));

                monitor.RealScreen = screen;
                monitor.Number = number;
                monitor.Bounds = monRec;

                result.Monitors.Add(monitor);
            }
            return result;
        }

        public static Image GetMonitorSetupImage(MonitorSetup setup, List<MonitorTools.MyMonitor> selectedMonitors)
        {
            // A zero or negative target size returns null instead of a bitmap; callers must allow
            // for that.
            if (setup.Size.Width <= 0 || setup.Size.Height <= 0)
                return null;

            // A new bitmap is created on every call and handed to the caller, who holds the only
            // reference.
            Bitmap result = new Bitmap(setup.Size.Width, setup.Size.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                        
                float pwidth = 0f;
                float fsize = 0f;
                float fstart = 0f;
                // The thresholds run in rising order and each matching one overwrites the previous
                // values, so the last one that matches wins. A div of 10 matches above 5 but not
                // above 10, which gives a 5-pixel pen, 12-point text and a 32-pixel text inset.
                // Larger divs mean smaller drawings, so lines and text shrink with them.
                if (setup.Div > 0f)
                {
                    pwidth = 9f;
                    fsize = 18f;
                    fstart = 60f;
                }
                if (setup.Div > 3f)
                {
                    pwidth = 7f;
                    fsize = 16f;
                    fstart = 45f;
                }
                if (setup.Div > 5f)
                {
                    pwidth = 5f;
                    fsize = 12f;
                    fstart = 32f;
                }
                if (setup.Div > 10f)
                {
                    pwidth = 3f;
                    fsize = 10f;
                    fstart = 24f;
                }
                if (setup.Div > 13f)
                {
                    pwidth = 2f;
                    fsize = 8f;
                    fstart = 18f;
                }
                if (setup.Div > 18f)
                {
                    pwidth = 1f;
                    fsize = 6f;
                    fstart = 10f;
                }

                foreach (MyMonitor monitor in setup.Monitors)
                {
                    // create the brushes & pen
                    LinearGradientBrush fillBrush = new LinearGradientBrush(new PointF(monitor.Bounds.Right, monitor.Bounds.Top), new PointF(monitor.Bounds.Left, monitor.Bounds.Bottom),
                        Color.FromArgb(70, 96, 159), Color.FromArgb(124, 146, 198));

                    LinearGradientBrush outlineBrush = null;
                    // Selected monitors are matched by reference and get a light-blue outline; all
                    // others get a near-black one.
                    if (selectedMonitors != null && selectedMonitors.Contains(monitor))
                    {
                        outlineBrush = new LinearGradientBrush(new PointF(monitor.Bounds.Left, monitor.Bounds.Top), new PointF(monitor.Bounds.Left, monitor.Bounds.Bottom),
                            Color.FromArgb(140, 199, 239), Color.FromArgb(122, 176, 212));
                    }
                    else
                    {
                        outlineBrush = new LinearGradientBrush(new PointF(monitor.Bounds.Left, monitor.Bounds.Top), new PointF(monitor.Bounds.Left, monitor.Bounds.Bottom),
                            Color.FromArgb(43, 43, 43), Color.FromArgb(33, 33, 33));
                    }

                    Pen pen = new Pen(outlineBrush, pwidth);

                    // The radius of 10 is clamped inside DrawRoundedRectangle when a monitor is
                    // drawn smaller than 20 pixels.
                    DrawRoundedRectangle(g, monitor.Bounds, 10, pen, fillBrush);

                    // ok now that the rectangle is drawn we are going to put the text in
                    Font numberFont = new Font(FontFamily.GenericSansSerif, fsize, FontStyle.Bold);
                    // The resolution line uses a font 3 points smaller than the number, which is 3
                    // points at the smallest tier.
                    Font resolutionFont = new Font(FontFamily.GenericSansSerif, fsize - 3f, FontStyle.Regular);
                    // Draws the monitor number, with " (Primary)" added for the primary screen,
                    // inset by fstart from the top-left corner of the scaled box.
                    g.DrawString(monitor.Number.ToString() + (monitor.RealScreen.Primary ? " (Primary)" : string.Empty), numberFont,
                        new SolidBrush(Color.White), new PointF(monitor.Bounds.Left + fstart, monitor.Bounds.Top + fstart));
                    // The second line sits below the first at fstart + fstart / 3 + fsize. With
                    // fstart 32 and fsize 12, that is about 54.7 pixels below the top.
                    g.DrawString(monitor.ReadableResolution, resolutionFont,
                        new SolidBrush(Color.White), new PointF(monitor.Bounds.Left + fstart, monitor.Bounds.Top + fstart + fstart / 3 + fsize));

                }

            }

            return result;
        }

        public static Image GetMonitorSetupImage(MonitorSetup setup)
        {
            // Draws the layout with no monitor highlighted.
            return GetMonitorSetupImage(setup, null);
        }

        public static Image GetMonitorSetupImage(Size size)
        {
            // Builds a fresh layout for the size, then draws it.
            return GetMonitorSetupImage(GetMonitorSetup(size));
        }

        public static Image GetMonitorSetupImage()
        {
            // Uses the overall desktop size, so div is 1 and the drawing is at full scale with the
            // thickest pen and largest text.
            return GetMonitorSetupImage(GetOverallMonitorBounds().Size);
        }

        private static void DrawRoundedRectangle(System.Drawing.Graphics gfx, RectangleF Bounds, float CornerRadius, Pen DrawPen, Brush FillBrush)
        {
            // Shrinks the box by the pen width rounded up on every side, so the stroke is drawn
            // inside the monitor's scaled bounds, and keeps at least 1 pixel in each direction.
            float strokeOffset = Convert.ToSingle(Math.Ceiling(DrawPen.Width));
            Bounds = RectangleF.Inflate(Bounds, -strokeOffset, -strokeOffset);

            if (Bounds.Width < 1f)
                Bounds.Width = 1f;

            if (Bounds.Height < 1f)
                Bounds.Height = 1f;

            // The radius is capped at half the width and height so opposite corner arcs never
            // overlap.
            if (Bounds.Width / 2f < CornerRadius)
                CornerRadius = Bounds.Width / 2f;

            if (Bounds.Height / 2f < CornerRadius)
                CornerRadius = Bounds.Height / 2f;

            // This changes the caps on the caller's pen, not on a copy.
            DrawPen.EndCap = DrawPen.StartCap = LineCap.Round;

            GraphicsPath gfxPath = new GraphicsPath();
            // CornerRadius is used as the width and height of each arc's bounding box. The four
            // quarter-arcs run clockwise from the top-left, and CloseAllFigures joins them with
            // straight sides.
            gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
            gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
            gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
            gfxPath.CloseAllFigures();

            gfx.FillPath(FillBrush, gfxPath);
            gfx.DrawPath(DrawPen, gfxPath);
        }

        #endregion monitor setup image
        #region Misc

        #region Monitor numbers
        /// <summary>
        /// A null screen gives -1, the same value used for a name that cannot be parsed.
        /// </summary>
        public static int GetMonitorNumber(Screen screen)
        {
            if (screen == null)
                return -1;

            return MonitorNumberFromName(screen.DeviceName);
        }

        public static int MonitorNumberFromName(string name)
        {
            string displayPrefix = "DISPLAY";
            // Keeps everything after the first "DISPLAY", matched without regard to case, so
            // "\\.\DISPLAY2" leaves "2".
            name = name.Substring(name.IndexOf(displayPrefix, StringComparison.CurrentCultureIgnoreCase) + displayPrefix.Length);
            if (name.Length > 1)
            {
                // A remainder containing a NUL is cut at the NUL so multi-digit numbers survive,
                // for example "3\0\0" becomes "3". Any other remainder longer than one character
                // keeps only its first character.
                if (name.Contains("\0"))
                {
                    // This is needed because we need to consider numbers with more than 1 digit...
                    name = name.Substring(0, name.IndexOf("\0"));
                }
                else
                    name = name.Substring(0, 1); // Incase we have a 0 in the name;
            }

            try
            {
                // Text that is empty or not numeric throws here, and the exception is swallowed so
                // the method returns -1.
                return Convert.ToInt32(name);
            }
            catch (Exception) { }
            return -1;
        }
        #endregion Monitor numbers

        #region Get rectangle
        /// <summary>
        /// Retrieves the monitor rectangle. Top right of monitor 0, is 0 and then it goes down to the bottom right of the bottom left most monitor.
        /// </summary>
        public static Rectangle GetMonitorRectangle()
        {
            // The location is the leftmost Left and topmost Top, and the size takes the rightmost
            // Right and bottommost Bottom directly as width and height. With a monitor at -1920
            // and the right edge at 1920, the result is (-1920, 0, 1920, 1080).
            Point p = new Point(GetOutterMonitor(ScreenSide.Left).Bounds.Left, GetOutterMonitor(ScreenSide.Top).Bounds.Top);
            Size size = new Size(GetOutterMonitor(ScreenSide.Right).Bounds.Right, GetOutterMonitor(ScreenSide.Bottom).Bounds.Bottom);
            return new Rectangle(p, size);
        }

        #endregion Get rectangle
        #region Readable Screen String
        /// <summary>
        /// Returns the screens resolution in a readable string
        /// </summary>
        public static string GetReadableResolution(Screen screen)
        {
            // Uses full bounds, for example "1920x1080"; taskbars are not subtracted.
            return screen.Bounds.Width.ToString() + "x" + screen.Bounds.Height.ToString();
        }
        /// <summary>
        /// Returns the working area in a readable string
        /// </summary>
        public static string GetReadableWorkingArea(Screen screen)
        {
            // Same format as GetReadableResolution, but on the working area, so it is smaller
            // whenever a taskbar or docked bar is present.
            return screen.WorkingArea.Width.ToString() + "x" + screen.WorkingArea.Height.ToString();
        }
        public static string GetReadableColorDepth(Screen screen)
        {
            // For example "32 bit".
            return screen.BitsPerPixel.ToString() + " bit";
        }

        public static bool IsPrimary(Screen screen)
        {
            return screen.Primary;
        }

        #endregion Readable Screen String
        #region Device Name
        /// <returns>returns a string containing something like [\\.\DISPLAY1] DISPLAY1 = DEVICENAME</returns>
        public static string GetDeviceName(Screen screen)
        {
            string result = screen.DeviceName;
            string displayPrefix = "DISPLAY";
            // Keeps the device name up to and including "DISPLAY", matched with case, and then
            // appends the parsed number, which drops any trailing characters after it.
            // "\\.\DISPLAY1" gives "\\.\DISPLAY" + "1".
            result = result.Substring(0, result.IndexOf(displayPrefix) + displayPrefix.Length);
            result += GetMonitorNumber(screen).ToString();
            return result;
        }
        #endregion

        #region Device Info
        public static string GetRealDeviceName(Screen screen)
        {
            string result = string.Empty;
            // The device string is used only when exactly one entry comes back; otherwise the
            // result stays empty.
            List<WinApi.DISPLAY_DEVICE> devices = WinApi.GetDisplayDevices(GetDeviceName(screen));
            if (devices.Count == 1)
                result = devices[0].DeviceString;
            return result;
        }
        public static WinApi.DISPLAY_DEVICE GetExtendedMonitorInfo(Screen screen)
        {
            List<WinApi.DISPLAY_DEVICE> devices = WinApi.GetDisplayDevices(GetDeviceName(screen));
            // When there is not exactly one match, a default-initialised structure is returned
            // instead of null.
            if (devices.Count == 1)
                return devices[0];
            else
                return new WinApi.DISPLAY_DEVICE();
        }

        #endregion Device Info

        #region Graphic Card
        /// <summary>
        /// Returns the graphic cards
        /// </summary>
        public static List<Wmi.Win32_DisplayConfiguration> GetGraphicCards()
        {
            return Wmi.GetGraphicCards();
        }
        #endregion Graphic Card

        #region DPi
        public static float GetDpi()
        {
            // A temporary form supplies a Graphics object to read the horizontal DPI from; both
            // are disposed before returning.
            Form form = new Form();
            Graphics g = form.CreateGraphics();
            float result = g.DpiX;
            g.Dispose();
            form.Dispose();
            return result;
        }
        #endregion
        /// <summary>
        /// Returns the current theme name
        /// </summary>
        public static string GetThemeName()
        {
            // Falls back to the registry only when visual styles report a blank name.
            string result = System.Windows.Forms.VisualStyles.VisualStyleInformation.DisplayName;
            if (result.Trim() == string.Empty)
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Plus!\Themes\Current", RegistryKeyPermissionCheck.ReadSubTree);
                if (regKey != null)
                {
                    // The key's default value is checked for "classic" in any case. Any other
                    // value leaves the blank name as the result.
                    if (regKey.GetValue("").ToString().ToLowerInvariant().Contains("classic"))
                    {
                        result = "Windows Classic";
                    }
                    regKey.Close();
                }
            }
            return result;
        }
        #endregion Misc
    }

}
