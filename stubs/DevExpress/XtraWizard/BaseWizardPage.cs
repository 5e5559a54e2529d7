// Stands in for DevExpress.XtraWizard.BaseWizardPage (DevExpress WinForms): a page of a WizardControl.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// A page of a wizard; AllowNext/AllowBack/AllowCancel enable the wizard's buttons while it is shown.
    /// </summary>
    public class BaseWizardPage : Panel
    {
        private bool m_AllowNext = true;
        private bool m_AllowBack = true;
        private bool m_AllowCancel = true;
        private bool m_PageVisible = true;

        public event WizardPageValidatingEventHandler PageValidating;

        public BaseWizardPage()
        {
            Dock = DockStyle.Fill;
        }

        public WizardControl Owner => Parent as WizardControl ?? Parent?.Parent as WizardControl;

        /// <summary>False makes the wizard skip this page.</summary>
        public new bool Visible
        {
            get { return m_PageVisible; }
            set { m_PageVisible = value; Owner?.OnPageVisibleChanged(this); }
        }

        public bool AllowNext
        {
            get { return m_AllowNext; }
            set { m_AllowNext = value; Owner?.UpdateButtons(); }
        }

        public bool AllowBack
        {
            get { return m_AllowBack; }
            set { m_AllowBack = value; Owner?.UpdateButtons(); }
        }

        public bool AllowCancel
        {
            get { return m_AllowCancel; }
            set { m_AllowCancel = value; Owner?.UpdateButtons(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Owner?.RefreshHeader();
        }

        internal bool Validate(Direction direction, out WizardPageValidatingEventArgs e)
        {
            e = new WizardPageValidatingEventArgs(direction);
            PageValidating?.Invoke(this, e);
            return e.Valid;
        }
    }
}
