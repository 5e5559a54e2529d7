using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Security
{
    /// <summary>
    /// A permission that can be granted on items of one node type, shown under its group text.
    /// Sorts by group order, group text and then its own order.
    /// </summary>
    public class ItemSecurityType : IComparable
    {
        public Guid NodeTypeId { get; set; }
        public string SecurityIdent { get; set; }
        public string ResourceText { get; set; }
        public string GroupText { get; set; }
        public int SortOrder { get; set; }
        public int GroupSortOrder { get; set; }

        /// <summary>
        /// Idents of the same group checked together with this one.
        /// </summary>
        public List<string> DependentIdentOn { get; set; }

        /// <summary>
        /// Idents of the same group unchecked together with this one.
        /// </summary>
        public List<string> DependentIdentOff { get; set; }

        public ItemSecurityType()
        {
        }

        /// <summary>
        /// needsRead: the permission needs the read right, so checking it checks _Read_ and
        /// unchecking _Read_ unchecks it.
        /// </summary>
        public ItemSecurityType(Guid nodeTypeId, string securityIdent, string resourceText, int sortOrder, string groupText, int groupSortOrder, bool needsRead)
        {
            NodeTypeId = nodeTypeId;
            SecurityIdent = securityIdent;
            ResourceText = resourceText;
            SortOrder = sortOrder;
            GroupText = groupText;
            GroupSortOrder = groupSortOrder;
            if (needsRead)
            {
                if (securityIdent == StandardSecurityIdents.READ)
                {
                    DependentIdentOff = new List<string> { StandardSecurityIdents.EDIT_STANDARD, StandardSecurityIdents.EDIT_PERSONAL, StandardSecurityIdents.DELETE, StandardSecurityIdents.CREATESUBITEMS };
                }
                else
                {
                    DependentIdentOn = new List<string> { StandardSecurityIdents.READ };
                }
            }
        }

        public int CompareTo(object obj)
        {
            ItemSecurityType other = obj as ItemSecurityType;
            if (other == null) return 1;
            int result = GroupSortOrder.CompareTo(other.GroupSortOrder);
            if (result == 0) result = string.CompareOrdinal(GroupText, other.GroupText);
            if (result == 0) result = SortOrder.CompareTo(other.SortOrder);
            return result;
        }
    }
}
