/*
 * Set-only hook that passes the current PropertiesUsageTypes selection to a properties control.
 */
using CloudAdminAPI.DataObjects;

namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlItemUsage
    {
        PropertiesUsageTypes CurrentUsageSelection { set; }
    }
}
