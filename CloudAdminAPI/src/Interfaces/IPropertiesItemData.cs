/*
 * Cloneable properties record holding an item, a properties id, a user and XML. Clone returns
 * object, so callers must cast the copy.
 */
using System;

namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesItemData : ICloneable
    {
        Guid ItemId {  get; set; }
        Guid PropertiesId {  get; set; }
        Guid UserId {  get; set; }
        string XmlData { get; set; }
    }
}
