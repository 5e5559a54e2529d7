/*
 * Exposes a get/set OKEnabled member whose type is CustomPropertiesDialogOKEnabled.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface ICustomPropertiesDialogOKEnabled
    {
        CustomPropertiesDialogOKEnabled OKEnabled { get; set; }
    }
}
