/*
 * Parameterless AfterSave hook on a properties control.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesControlSave
    {
        void AfterSave();
    }
}
