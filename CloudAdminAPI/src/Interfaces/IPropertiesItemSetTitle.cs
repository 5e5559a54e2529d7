/*
 * Set-only hook that hands the implementer an ICustomPropertiesDialogSetTitle it can call.
 */
namespace CloudAdminAPI.Interfaces
{
    public interface IPropertiesItemSetTitle
    {
        ICustomPropertiesDialogSetTitle SetTitleOperator { set; }
    }
}
