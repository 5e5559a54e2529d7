/*
 * Contract taking old and customized property objects plus a list of multi-edit tags and returning
 * a single object.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlMultiEditCustomizeProperties
    {
        object CustomizePropertiesWithMultiEditTags(object oldProperties, object customizedProperties, List<string> multiEditTags); 
    }
}
