// Stands in for DevExpress.XtraBars.BarManagerItems (DevExpress WinForms): the items of a BarManager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarManagerItems : Collection<BarItem>
    {
        private readonly BarManager m_Manager;

        internal BarManagerItems(BarManager manager)
        {
            m_Manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = m_Manager;
        }
    }
}
