// Stands in for DevExpress.XtraEditors.XtraForm (DevExpress WinForms): a skinnable form.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A Windows Forms form whose icon is set through IconOptions.
    /// </summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions();
            IconOptions.Changed += IconOptions_Changed;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; }

        public FormIconOptions IconOptions { get; }

        public FormBorderEffect FormBorderEffect { get; set; }

        /// <summary>The skin settings the form uses (the application's).</summary>
        public UserLookAndFeel GetActiveLookAndFeel()
        {
            return UserLookAndFeel.Default;
        }

        private void IconOptions_Changed(object sender, EventArgs e)
        {
            ShowIcon = IconOptions.ShowIcon;
            Icon icon = IconOptions.GetIcon();
            if (icon != null)
            {
                Icon = icon;
            }
        }
    }
}
