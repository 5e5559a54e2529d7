/*
 * Set-only CreateItem flag for the implementer.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesItemCreate
    {
        bool CreateItem { set; }
    }
}
