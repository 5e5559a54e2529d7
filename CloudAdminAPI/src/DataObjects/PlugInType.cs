/*
 * Four kinds numbered zero to three, separate from BaseIds.PlugInTypes.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum PlugInType
    {
        Base,
        BaseAddon,
        Extension,
        DynamicSub
    }
}
