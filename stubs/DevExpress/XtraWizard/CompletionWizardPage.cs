// Stands in for DevExpress.XtraWizard.CompletionWizardPage (DevExpress WinForms): the last page of a wizard.
namespace DevExpress.XtraWizard
{
    public class CompletionWizardPage : BaseWizardPage
    {
        private string m_FinishText = string.Empty;

        /// <summary>The text shown on the page above the Finish button.</summary>
        public string FinishText
        {
            get { return m_FinishText; }
            set { m_FinishText = value ?? string.Empty; Owner?.RefreshHeader(); }
        }
    }
}
