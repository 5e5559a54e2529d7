// Stands in for DevExpress.XtraBars.BarItemLinkCollection (DevExpress WinForms): the links shown by a bar or menu.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// The ordered links of a bar, sub-menu or popup menu. Changed fires on every change so the shown strip is rebuilt.
    /// </summary>
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> m_Links = new List<BarItemLink>();

        internal event EventHandler Changed;

        public int Count => m_Links.Count;

        public BarItemLink this[int index] => m_Links[index];

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = item.CreateLink();
            link.BeginGroup = beginGroup;
            m_Links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        public void Remove(BarItemLink link)
        {
            if (m_Links.Remove(link))
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            m_Links.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Links.GetEnumerator();
        }

        internal List<BarItemLink> ToList()
        {
            return new List<BarItemLink>(m_Links);
        }
    }
}
