// Stands in for DevExpress.XtraWizard.WizardButtonClickEventHandler / WizardButtonClickEventArgs (DevExpress WinForms): a wizard button was clicked.
using System.ComponentModel;

namespace DevExpress.XtraWizard
{
    public delegate void WizardButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

    public class WizardButtonClickEventArgs : CancelEventArgs
    {
        public WizardButtonClickEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; }

        public bool Handled { get; set; }
    }
}
