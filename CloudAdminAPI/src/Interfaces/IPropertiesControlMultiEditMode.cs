/*
 * Set-only MultiEdit flag for a properties control.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlMultiEditMode
    {
        bool MultiEdit { set; }
    }
}
