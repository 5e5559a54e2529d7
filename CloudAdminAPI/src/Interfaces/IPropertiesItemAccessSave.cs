/*
 * Set-only hook that hands the implementer an ICustomPropertiesDialogSave it can call.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesItemAccessSave
    {
        ICustomPropertiesDialogSave SaveOperator { set; }
    }
}
