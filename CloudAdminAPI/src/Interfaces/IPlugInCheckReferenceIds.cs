/*
 * Passes a properties item and a Guid-to-Guid map of changed ids for the plug-in to check
 * references against.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInCheckReferenceIds
    {
        void CheckReferenceIds(IPropertiesItemData props, Dictionary<Guid, Guid> idsChanged);
    }
}
