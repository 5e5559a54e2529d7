/*
 * Cloneable multi-edit record holding a properties id, a user, node role properties and the list
 * of multi-edit tags.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesItemMultiEdit : ICloneable
    {
        Guid PropertiesId {  get; set; }
        Guid UserId {  get; set; }
        INodeRoleProperties NodeRole { get; set; }
        List<string> MultiEditTags { get; set; }
    }
}
