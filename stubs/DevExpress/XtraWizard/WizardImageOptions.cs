// Stands in for the ImageOptions of DevExpress.XtraWizard.WizardControl (DevExpress WinForms): the wizard's side image.
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public class WizardImageOptions : ImageOptions
    {
        public int ImageWidth { get; set; } = 164;
    }
}
