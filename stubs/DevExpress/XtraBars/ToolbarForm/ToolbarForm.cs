// Stands in for DevExpress.XtraBars.ToolbarForm.ToolbarForm (DevExpress WinForms): a form with a toolbar in its title area.
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.ToolbarForm
{
    /// <summary>
    /// A form whose ToolbarFormControl is its top menu; with advanced title painting the toolbar also shows the
    /// form's text (ShowText).
    /// </summary>
    public class ToolbarForm : XtraForm
    {
        private ToolbarFormControl m_ToolbarFormControl;
        private bool m_ShowText = true;

        public bool AllowMdiBar { get; set; }

        public bool ShowText
        {
            get { return m_ShowText; }
            set { m_ShowText = value; m_ToolbarFormControl?.UpdateTitle(); }
        }

        public ToolbarFormControl ToolbarFormControl
        {
            get { return m_ToolbarFormControl; }
            set
            {
                m_ToolbarFormControl = value;
                if (value != null)
                {
                    MainMenuStrip = value;
                    value.UpdateTitle();
                }
            }
        }

        /// <summary>
        /// True when the toolbar takes the place of the title bar (and so shows the form's text).
        /// </summary>
        protected virtual bool SupportAdvancedTitlePainting => true;

        internal bool TitleShownInToolbar => m_ShowText && SupportAdvancedTitlePainting;
    }
}
