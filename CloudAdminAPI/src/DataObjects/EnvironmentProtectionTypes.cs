/*
 * Seven protection types numbered zero to six; WindowsAccount is the default, zero.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum EnvironmentProtectionTypes
    {
        WindowsAccount,
        UsernamePassword,
        StandardPassword,
        EnvironmentPassword,
        Smartcard,
        EntraID,
        RoamingProfile,

    }
}
