/*
 * Gets and sets CSV column values on a protocol's property objects. Both methods take a column
 * name and return a string.
 */
using CloudAdminAPI.DataObjects;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInCsvSupport
    {
        string GetParameterValue(List<object> properties, ConnectionProtocols protocol, string columnName);
        string SetParameterValue(List<object> properties, ConnectionProtocols protocol, string columnName, string val);
    }
}
