/*
 * Set-only SettingsMode flag for a properties control.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlSettingsMode
    {
        bool SettingsMode { set; }
    }
}
