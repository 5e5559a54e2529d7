/*
 * Four plug-in categories, numbered zero to three in declared order.
 */
namespace CloudAdminAPI.BaseIds
{
    public enum PlugInTypes
    {
        Base,
        RemoteAccess,
        PasswordManager,
        Virtualization
    }
}
