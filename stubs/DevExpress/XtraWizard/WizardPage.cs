// Stands in for DevExpress.XtraWizard.WizardPage (DevExpress WinForms): an interior wizard page with a title and description.
namespace DevExpress.XtraWizard
{
    public class WizardPage : BaseWizardPage
    {
        private string m_DescriptionText = string.Empty;

        /// <summary>The text under the page title.</summary>
        public string DescriptionText
        {
            get { return m_DescriptionText; }
            set { m_DescriptionText = value ?? string.Empty; Owner?.RefreshHeader(); }
        }
    }
}
