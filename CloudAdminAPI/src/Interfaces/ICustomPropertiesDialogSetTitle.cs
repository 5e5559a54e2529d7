/*
 * Single method that passes an item name to the implementer's SetTitle.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface ICustomPropertiesDialogSetTitle
    {
        void SetTitle(string itemName);
    }
}
