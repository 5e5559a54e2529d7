using System;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// A connection plug-in cannot create its client control: the client the protocol needs is
    /// missing, not registered or of an unsupported version (the message tells which).
    /// </summary>
    public class ProtocolNotFoundException : Exception
    {
        public ConnectionProtocols Protocol { get; private set; }

        public ProtocolNotFoundException(string message, ConnectionProtocols protocol) : base(message)
        {
            Protocol = protocol;
        }

        public ProtocolNotFoundException(string message, Exception innerException, ConnectionProtocols protocol) : base(message, innerException)
        {
            Protocol = protocol;
        }
    }
}
