// Stands in for DevExpress.XtraWizard.WizardPageChangedEventHandler / WizardPageChangedEventArgs (DevExpress WinForms): a wizard moved to another page.
using System;

namespace DevExpress.XtraWizard
{
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }

        public BaseWizardPage Page { get; }

        public Direction Direction { get; }
    }
}
