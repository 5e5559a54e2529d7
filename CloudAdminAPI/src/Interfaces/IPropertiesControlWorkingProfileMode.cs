/*
 * Set-only WorkingProfileMode flag for a properties control.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlWorkingProfileMode
    {
        bool WorkingProfileMode { set; }
    }
}
