// Stands in for DevExpress.Utils.Menu.DXMenuItem (DevExpress WinForms): a popup menu item.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A menu item (caption, image, Click event) shown in the popup menus of the controls; BeginGroup puts a
    /// separator before it.
    /// </summary>
    public class DXMenuItem : ToolStripMenuItem
    {
        public DXMenuItem()
        {
            ImageOptions = new ImageOptions();
            ImageOptions.Changed += (s, e) => Image = ImageOptions.GetImage();
        }

        public DXMenuItem(string caption)
            : this()
        {
            Text = caption;
        }

        public DXMenuItem(string caption, EventHandler click)
            : this(caption)
        {
            Click += click;
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Whether a separator is shown before this item.</summary>
        public bool BeginGroup { get; set; }

        public ImageOptions ImageOptions { get; }

        public Shortcut Shortcut
        {
            get { return (Shortcut)ShortcutKeys; }
            set { ShortcutKeys = (Keys)value; }
        }
    }
}
