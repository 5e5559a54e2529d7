using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A client control that takes other credentials for the next reconnect.</summary>
    public interface IClientControlReconnectSetCreds
    {
        CredentialsParameter ReconnectCredentials { set; }
    }
}
