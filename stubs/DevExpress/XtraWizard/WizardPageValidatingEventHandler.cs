// Stands in for DevExpress.XtraWizard.WizardPageValidatingEventHandler / WizardPageValidatingEventArgs (DevExpress WinForms): may the wizard leave a page.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    /// <summary>
    /// A handler clears Valid to keep the wizard on the page; ErrorText is then shown with ErrorIconType.
    /// </summary>
    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction)
        {
            Direction = direction;
        }

        public Direction Direction { get; }

        public bool Valid { get; set; } = true;

        public string ErrorText { get; set; } = string.Empty;

        public MessageBoxIcon ErrorIconType { get; set; } = MessageBoxIcon.Error;
    }
}
