using System;
using System.Collections.Generic;
using CloudAdminAPI.Access;

namespace CloudAdminCommon.Helper
{
    /// <summary>What the context menu items of the navigation tree (also those of plug-ins) work on.</summary>
    public static class ContextMenuHelper
    {
        /// <summary>The builder of the navigation tree; it knows which favorites link points at which item.</summary>
        public static TreeListBuilder NavigationTreeListBuilder { get; set; }

        /// <summary>
        /// Ids of the items selected in the navigation tree when the menu item (sender) was clicked;
        /// favorites links are replaced by the items they point at.
        /// </summary>
        public static List<Guid> GetSelectedIdsFromSender(object sender)
        {
            List<Guid> ids = new List<Guid>();
            if (DesktopAccessor.DesktopInterface == null)
                return ids;
            foreach (Guid id in DesktopAccessor.DesktopInterface.SelectedNodeIds)
            {
                Guid linkedId;
                if (NavigationTreeListBuilder != null && NavigationTreeListBuilder.m_LinkedItems.TryGetValue(id, out linkedId))
                    ids.Add(linkedId);
                else
                    ids.Add(id);
            }
            return ids;
        }
    }
}
