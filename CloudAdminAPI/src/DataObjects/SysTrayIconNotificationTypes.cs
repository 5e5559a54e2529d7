/*
 * Values set explicitly to 0, 1 and 2; Never is the default.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum SysTrayIconNotificationTypes
    {
        Never=0,
        Minimized=1,
        Always=2
    }
}
