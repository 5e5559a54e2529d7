/*
 * Works with a node role properties id in two ways. One method turns an XML string into an object.
 * The other returns an XML override from an XML string and a string dictionary.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInPropertiesExchangeXmlObject
    {
        object GetPropertiesObjectFromXmlString(Guid nodeRolePropertiesId, string xml);
        string GetPropertiesXmlOverride(Guid nodeRolePropertiesId, string xml, Dictionary<string, string> properties);
    }
}
