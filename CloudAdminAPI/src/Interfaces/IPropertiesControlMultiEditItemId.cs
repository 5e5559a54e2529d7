/*
 * Set-only hook that gives a properties control the multi-edit item id.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlMultiEditItemId
    {
        Guid MultiEditItemId { set; }
     }
}
