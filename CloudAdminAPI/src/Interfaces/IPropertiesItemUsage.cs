/*
 * Cloneable record of how an item and a user use a properties id, given as a PropertiesUsageTypes
 * value.
 */
using CloudAdminAPI.DataObjects;
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesItemUsage : ICloneable
    {
        Guid ItemId { get; set; }
        Guid UserId { get; set; }
        Guid PropertiesId { get; set; }
        PropertiesUsageTypes UsageType {  get; set; }
    }
}
