// Stands in for DevExpress.XtraBars.Navigation.TabPane (DevExpress WinForms): pages switched by tab buttons.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>
    /// A tab control of navigation pages; SelectedPageChanged reports each change of the selected page.
    /// </summary>
    public class TabPane : TabControl, ISupportInitialize
    {
        private NavigationPageBase m_Selected;

        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public TabPane()
        {
            Pages = new TabPanePageCollection(this);
        }

        public TabPanePageCollection Pages { get; }

        public BarItemAppearances AppearanceButton { get; } = new BarItemAppearances();

        public Size RegularSize { get; set; }

        public NavigationPageBase SelectedPage
        {
            get { return SelectedTab as NavigationPageBase; }
            set { SelectedTab = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NavigationPageBase old = m_Selected;
            m_Selected = SelectedPage;
            if (old != m_Selected)
            {
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(m_Selected));
            }
        }
    }
}
