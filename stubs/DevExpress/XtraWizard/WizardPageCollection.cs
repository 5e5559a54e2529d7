// Stands in for DevExpress.XtraWizard.WizardPageCollection (DevExpress WinForms): the pages of a WizardControl in order.
using System.Collections.ObjectModel;

namespace DevExpress.XtraWizard
{
    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        private readonly WizardControl m_Wizard;

        internal WizardPageCollection(WizardControl wizard)
        {
            m_Wizard = wizard;
        }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages)
            {
                if (!Contains(page))
                {
                    Add(page);
                }
            }
        }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            m_Wizard.OnPageAdded(item);
        }
    }
}
