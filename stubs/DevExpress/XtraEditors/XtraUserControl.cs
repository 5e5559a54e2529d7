// Stands in for DevExpress.XtraEditors.XtraUserControl (DevExpress WinForms): a skinnable user control.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A Windows Forms user control with an Appearance (colours and font applied to it).
    /// </summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; }
    }
}
