// Stands in for DevExpress.XtraEditors.FormIconOptions (DevExpress WinForms): the icon of an XtraForm.
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The icon of a form: an Icon, or an image (SVG or bitmap) turned into one; ShowIcon hides it.
    /// </summary>
    public class FormIconOptions : ImageOptions
    {
        private Icon m_Icon;
        private bool m_ShowIcon = true;

        public Icon Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; OnChanged(); }
        }

        public bool ShowIcon
        {
            get { return m_ShowIcon; }
            set { m_ShowIcon = value; OnChanged(); }
        }

        /// <summary>The icon to show: the set Icon, else one made from the image, else null.</summary>
        internal Icon GetIcon()
        {
            if (m_Icon != null)
            {
                return m_Icon;
            }
            Bitmap image = GetImage() as Bitmap;
            return image == null ? null : Icon.FromHandle(image.GetHicon());
        }
    }
}
