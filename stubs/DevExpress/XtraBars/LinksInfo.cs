// Stands in for DevExpress.XtraBars.LinksInfo (DevExpress WinForms): the designer's link list of a bar or menu.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// The links a bar or menu was given by the designer; each entry adds a link to the owner's ItemLinks.
    /// </summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection m_Links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            m_Links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                Add(info);
            }
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            m_Links.Add(item.Item, item.BeginGroup);
        }
    }
}
