using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A plug-in that brings the client control of one or more protocols.</summary>
    public interface IPlugInConnectionControl
    {
        /// <summary>The client control for the protocol, or null when the plug-in does not serve it.</summary>
        IClientControl GetClientControl(ConnectionProtocols protocol);
    }
}
