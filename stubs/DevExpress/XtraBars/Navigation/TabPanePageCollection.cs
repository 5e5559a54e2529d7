// Stands in for the Pages collection of DevExpress.XtraBars.Navigation.TabPane (DevExpress WinForms): the pages of a TabPane.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Navigation
{
    public class TabPanePageCollection : Collection<NavigationPageBase>
    {
        private readonly TabPane m_Pane;

        internal TabPanePageCollection(TabPane pane)
        {
            m_Pane = pane;
        }

        public void AddRange(NavigationPageBase[] pages)
        {
            foreach (NavigationPageBase page in pages)
            {
                Add(page);
            }
        }

        /// <summary>
        /// Only insertion reaches TabPages, so removing a page here leaves its tab, unlike
        /// DevExpress.
        /// </summary>
        protected override void InsertItem(int index, NavigationPageBase item)
        {
            base.InsertItem(index, item);
            if (!m_Pane.TabPages.Contains(item))
            {
                m_Pane.TabPages.Add(item);
            }
        }
    }
}
