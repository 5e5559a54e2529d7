/*
 * Describes a tree item: identity and parent Guids, owner, node type, image, text, ordering,
 * privacy, and lists of role ids, security assignments and property usage and data.
 */
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Security;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IBaseItem
    {
        /// <summary>
        /// ItemId, ParentItemId, NodeTypeId and the ordering members have no setter here, so code
        /// that uses only this interface cannot re-parent, retype or reorder an item.
        /// </summary>
        Guid ItemId { get; }
        Guid ParentItemId { get; }
        Guid UserId { get; set; }
        Guid NodeTypeId { get; }
        Guid ImageId { get; set; }
        string Text { get; set; }
        string Description { get; set; }
        bool Sort { get; }
        bool ParentSort { get; }
        int Sequence { get; }
        bool Private { get; set; }
        string ExternalId { get; set; }

        List<Guid> RoleIds { get; set; }
        List<SecurityGroupAssignments> SecurityAssignments { get; set; }
        List<PropertiesItemUsage> PropertiesUsage { get; set; }
        List<PropertiesItemData> PropertiesData { get; set; }

        TreeListNode GetAssignedNode();
        void SetAssignedNode(TreeListNode node);
    }
}
