using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CloudAdminCommon.Helper
{
    /// <summary>Pictures of a control as shown on the screen: screenshots and overview thumbnails.</summary>
    public static class ScreenCapture
    {
        /// <summary>Size of the thumbnails made by CaptureWindow.</summary>
        public static int ThumbWidth { get; set; } = 192;
        public static int ThumbHeight { get; set; } = 144;

        /// <summary>A thumbnail (ThumbWidth x ThumbHeight) of the control; null when it cannot be captured.</summary>
        public static Image CaptureWindow(Control control)
        {
            using (Image image = CaptureWindowNoThumb(control))
            {
                if (image == null)
                    return null;
                Bitmap thumb = new Bitmap(ThumbWidth, ThumbHeight);
                using (Graphics g = Graphics.FromImage(thumb))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, new Rectangle(0, 0, ThumbWidth, ThumbHeight));
                }
                return thumb;
            }
        }

        /// <summary>The control as it is shown on the screen, in full size; null when it is not visible or cannot be captured.</summary>
        public static Image CaptureWindowNoThumb(Control control)
        {
            if (control == null || !control.Visible || control.Width <= 0 || control.Height <= 0)
                return null;
            try
            {
                Bitmap image = new Bitmap(control.Width, control.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    // only the part on the screen is copied (X11 refuses a region beyond it)
                    Point origin = control.PointToScreen(Point.Empty);
                    Rectangle shown = Rectangle.Intersect(new Rectangle(origin, control.Size), SystemInformation.VirtualScreen);
                    if (!shown.IsEmpty)
                        g.CopyFromScreen(shown.Location, new Point(shown.X - origin.X, shown.Y - origin.Y), shown.Size);
                }
                return image;
            }
            catch (Exception ex)
            {
                TraceHelper.LogTraceEntry("Screen capture failed - " + ex.Message);
                return null;
            }
        }
    }
}
