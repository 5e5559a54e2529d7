/*
 * Carries which tags of one properties page a multi-edit changes for one user, and can copy
 * itself.
 */
using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>The fields (tags) a multi-edit changes on one properties page of one user.</summary>
    public class PropertiesItemMultiEdit : IPropertiesItemMultiEdit
    {
        public Guid PropertiesId { get; set; }
        public Guid UserId { get; set; }
        public INodeRoleProperties NodeRole { get; set; }
        public List<string> MultiEditTags { get; set; } = new List<string>();

        /// <summary>
        /// Copies the ids, shares the same NodeRole reference and gives the copy its own tag list,
        /// so adding tags to the clone leaves the original unchanged; a null list stays null.
        /// </summary>
        public object Clone()
        {
            return new PropertiesItemMultiEdit
            {
                PropertiesId = PropertiesId,
                UserId = UserId,
                NodeRole = NodeRole,
                MultiEditTags = MultiEditTags != null ? new List<string>(MultiEditTags) : null
            };
        }
    }
}
