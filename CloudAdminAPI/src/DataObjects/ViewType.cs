/*
 * Three view kinds; Filter is zero and so the default.
 */
namespace CloudAdminAPI.DataObjects
{
    public enum ViewType
    {
        Filter,
        Find,
        Layout
    }
}
