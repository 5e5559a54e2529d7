// Stands in for DevExpress.XtraBars.Bars (DevExpress WinForms): the bars of a BarManager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// The bars of a manager; a bar added after the form is set up is shown at once.
    /// </summary>
    public class BarCollection : Collection<Bar>
    {
        private readonly BarManager m_Manager;

        internal BarCollection(BarManager manager)
        {
            m_Manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = m_Manager;
            m_Manager.ShowBars();
        }
    }
}
