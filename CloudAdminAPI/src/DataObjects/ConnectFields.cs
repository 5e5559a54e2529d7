/*
 * Two connect fields; Destination is zero, the default value.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum ConnectFields
    {
        Destination,
        IP
    }
}
