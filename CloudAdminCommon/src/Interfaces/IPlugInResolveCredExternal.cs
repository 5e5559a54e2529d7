using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A plug-in that reads credentials from an external password store when connecting.</summary>
    public interface IPlugInResolveCredExternal
    {
        string GetCredentials(string externalSystem, IBaseItem baseItem, ref CredentialsProperties credProps, ref string errorMessage);
    }
}
