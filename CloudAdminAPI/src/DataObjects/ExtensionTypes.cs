/*
 * Three extension kinds; Standard is zero, the default value.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum ExtensionTypes
    {
        Standard,
        Password,
        Other
    }
}
