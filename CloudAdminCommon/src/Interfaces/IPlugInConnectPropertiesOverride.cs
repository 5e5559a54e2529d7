using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A plug-in that may change the connection parameters just before a connect.</summary>
    public interface IPlugInConnectPropertiesOverride
    {
        bool ConnectPropertiesOverride(ConnectionParameter connParams, ref bool pluginUsed);
    }
}
