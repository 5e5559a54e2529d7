/*
 * Four sizes numbered zero to three; Small is the default.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum ThumbnailSize
    {
        Small,
        Medium,
        Large,
        Huge
    }
}
