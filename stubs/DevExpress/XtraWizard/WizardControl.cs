// Stands in for DevExpress.XtraWizard.WizardControl (DevExpress WinForms): a wizard of pages with Back/Next/Cancel buttons.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Shows one page at a time under a header (page title and description) and above the buttons. Next validates
    /// the page (PageValidating), raises SelectedPageChanging (which may redirect or cancel) and SelectedPageChanged;
    /// on the last page it is Finish. Finish and Cancel close the form (OK / Cancel) unless their handlers cancel.
    /// </summary>
    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Panel m_PageHost = new Panel { Dock = DockStyle.Fill };
        private readonly Label m_Title = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label m_Description = new Label { Dock = DockStyle.Top, Height = 34 };
        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        private readonly Button m_Cancel = new Button();
        private readonly Button m_Next = new Button();
        private readonly Button m_Back = new Button();
        private readonly Button m_Help = new Button();
        private BaseWizardPage m_SelectedPage;
        private bool m_ShowBackButton = true;
        private string m_NextText = "&Next >";
        private string m_PreviousText = "< &Back";
        private string m_CancelText = "Cancel";
        private string m_FinishText = "&Finish";
        private WizardButtonClickEventHandler m_HelpClick;

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        public event WizardButtonClickEventHandler HelpClick
        {
            add { m_HelpClick += value; UpdateButtons(); }
            remove { m_HelpClick -= value; UpdateButtons(); }
        }

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            m_Cancel.Click += (sender, e) => OnCancel();
            m_Next.Click += (sender, e) => OnNext();
            m_Back.Click += (sender, e) => Navigate(Direction.Backward);
            m_Help.Click += (sender, e) => m_HelpClick?.Invoke(this, new WizardButtonClickEventArgs(m_SelectedPage));
            m_Help.Text = "&Help";
            m_Buttons.Controls.AddRange(new Control[] { m_Cancel, m_Next, m_Back, m_Help });
            Controls.Add(m_PageHost);
            Controls.Add(m_Description);
            Controls.Add(m_Title);
            Controls.Add(m_Buttons);
            UpdateButtons();
        }

        public WizardPageCollection Pages { get; }

        public WizardImageOptions ImageOptions { get; } = new WizardImageOptions();

        public string NextText
        {
            get { return m_NextText; }
            set { m_NextText = value; UpdateButtons(); }
        }

        public string PreviousText
        {
            get { return m_PreviousText; }
            set { m_PreviousText = value; UpdateButtons(); }
        }

        public string CancelText
        {
            get { return m_CancelText; }
            set { m_CancelText = value; UpdateButtons(); }
        }

        public string FinishText
        {
            get { return m_FinishText; }
            set { m_FinishText = value; UpdateButtons(); }
        }

        public bool ShowBackButton
        {
            get { return m_ShowBackButton; }
            set { m_ShowBackButton = value; UpdateButtons(); }
        }

        public BaseWizardPage SelectedPage
        {
            get { return m_SelectedPage; }
            set { ShowPage(value, m_SelectedPage == null || Pages.IndexOf(value) >= Pages.IndexOf(m_SelectedPage) ? Direction.Forward : Direction.Backward); }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each property set during designer
        /// initialization refreshes the buttons at once, unlike the DevExpress control, which holds
        /// such updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage page)
            {
                // Pages live in the page area; Pages.AddRange gives their order.
                Controls.Remove(page);
                m_PageHost.Controls.Add(page);
                ((Control)page).Visible = page == m_SelectedPage;
            }
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            if (page.Parent != m_PageHost)
            {
                m_PageHost.Controls.Add(page);
            }
            ((Control)page).Visible = false;
            if (m_SelectedPage == null)
            {
                SetSelected(page);
            }
        }

        /// <summary>A hidden page is not shown: hiding the selected one selects the first visible page.</summary>
        internal void OnPageVisibleChanged(BaseWizardPage page)
        {
            BaseWizardPage first = Pages.FirstOrDefault(p => p.Visible);
            if (page == m_SelectedPage && !page.Visible && first != null)
            {
                SetSelected(first);
            }
        }

        private void SetSelected(BaseWizardPage page)
        {
            if (m_SelectedPage != null)
            {
                ((Control)m_SelectedPage).Visible = false;
            }
            m_SelectedPage = page;
            ((Control)page).Visible = true;
            RefreshHeader();
            UpdateButtons();
        }

        /// <summary>
        /// Shows the selected page's title and description (or finish / introduction text) above it.
        /// </summary>
        internal void RefreshHeader()
        {
            BaseWizardPage page = m_SelectedPage;
            m_Title.Text = page?.Text ?? string.Empty;
            m_Description.Text = page is WizardPage wizardPage ? wizardPage.DescriptionText
                : page is CompletionWizardPage completion ? completion.FinishText : string.Empty;
        }

        private bool IsLastPage => m_SelectedPage is CompletionWizardPage || Pages.Where(p => p.Visible).LastOrDefault() == m_SelectedPage;

        internal void UpdateButtons()
        {
            BaseWizardPage page = m_SelectedPage;
            m_Cancel.Text = m_CancelText;
            m_Back.Text = m_PreviousText;
            m_Next.Text = IsLastPage ? m_FinishText : m_NextText;
            m_Back.Visible = m_ShowBackButton;
            m_Help.Visible = m_HelpClick != null;
            m_Back.Enabled = page != null && page.AllowBack && Pages.TakeWhile(p => p != page).Any(p => p.Visible);
            m_Next.Enabled = page != null && page.AllowNext;
            m_Cancel.Enabled = page == null || page.AllowCancel;
        }

        private void OnNext()
        {
            if (m_SelectedPage == null)
            {
                return;
            }
            if (!m_SelectedPage.Validate(Direction.Forward, out WizardPageValidatingEventArgs validating))
            {
                if (!string.IsNullOrEmpty(validating.ErrorText))
                {
                    MessageBox.Show(FindForm(), validating.ErrorText, FindForm()?.Text ?? string.Empty, MessageBoxButtons.OK, validating.ErrorIconType);
                }
                return;
            }
            if (IsLastPage)
            {
                CancelEventArgs e = new CancelEventArgs();
                FinishClick?.Invoke(this, e);
                CloseForm(e.Cancel, DialogResult.OK);
                return;
            }
            Navigate(Direction.Forward);
        }

        private void OnCancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            CloseForm(e.Cancel, DialogResult.Cancel);
        }

        private void CloseForm(bool cancel, DialogResult result)
        {
            Form form = FindForm();
            if (cancel || form == null || form.IsDisposed || !form.Visible)
            {
                return;
            }
            form.DialogResult = result;
            form.Close();
        }

        private void Navigate(Direction direction)
        {
            int index = Pages.IndexOf(m_SelectedPage);
            BaseWizardPage target = direction == Direction.Forward
                ? Pages.Skip(index + 1).FirstOrDefault(p => p.Visible)
                : Pages.Take(Math.Max(index, 0)).LastOrDefault(p => p.Visible);
            if (target != null)
            {
                ShowPage(target, direction);
            }
        }

        private void ShowPage(BaseWizardPage target, Direction direction)
        {
            BaseWizardPage previous = m_SelectedPage;
            if (target == null || target == previous)
            {
                return;
            }
            WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(previous, target, direction);
            SelectedPageChanging?.Invoke(this, changing);
            if (changing.Cancel || changing.Page == null)
            {
                return;
            }
            SetSelected(changing.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, changing.Page, direction));
        }
    }
}
