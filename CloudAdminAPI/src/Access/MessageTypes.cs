/*
 * Six message kinds; Information is zero, the default value.
 */
namespace CloudAdminAPI.Access
{
    public enum MessageTypes
    {
        Information,
        Warning,
        Error,
        Question,
        Debug,
        System
    }
}
