using System;
using System.Windows.Forms;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Position, size and state of a window as kept in the profile.
    /// </summary>
    [Serializable]
    public class WindowProperties
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public FormWindowState WindowState { get; set; }
    }
}
