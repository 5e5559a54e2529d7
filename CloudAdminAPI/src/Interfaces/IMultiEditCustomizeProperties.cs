/*
 * Receives a properties object and a list of multi-edit tag strings to customize it with.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IMultiEditCustomizeProperties
    {
        void CustomizeWithMultiEditTags(object customizedProperties, List<string> multiEditTags);
    }
}
