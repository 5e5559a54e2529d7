/*
 * Save returns a bool and takes two flags: one for closing the dialog and one for saving data
 * without changes.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface ICustomPropertiesDialogSave
    {
        bool Save(bool closePropertiesDialog, bool saveAllWithoutChanges);
    }
}
