// Stands in for DevExpress.XtraWizard.WizardPageChangingEventHandler / WizardPageChangingEventArgs (DevExpress WinForms): a wizard is about to move to another page.
using System;

namespace DevExpress.XtraWizard
{
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    /// <summary>
    /// A handler may pick another target page (Page) or stay (Cancel).
    /// </summary>
    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }

        public BaseWizardPage Page { get; set; }

        public Direction Direction { get; }

        public bool Cancel { get; set; }
    }
}
