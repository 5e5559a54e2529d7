// Stands in for DevExpress.XtraWizard.WelcomeWizardPage (DevExpress WinForms): the first page of a wizard.
namespace DevExpress.XtraWizard
{
    public class WelcomeWizardPage : BaseWizardPage
    {
    }
}
