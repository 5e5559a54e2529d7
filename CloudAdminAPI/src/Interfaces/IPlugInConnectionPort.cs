/*
 * Reads a protocol's port as a string from a list of property objects. SetPort returns an object
 * and, through its ref parameters, may replace the caller's type and properties id.
 */
using CloudAdminAPI.DataObjects;
using System;
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInConnectionPort
    {
        string GetPort(ConnectionProtocols protocol, List<object> properties);
        object SetPort(ConnectionProtocols protocol, int port, ref Type propType, ref Guid propertiesId, List<object> oldProps);
    }
}
