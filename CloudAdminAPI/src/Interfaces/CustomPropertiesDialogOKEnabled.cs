/*
 * Delegate type for a handler that receives a single enabled flag.
 */
namespace CloudAdminAPI.Interfaces
{
    public delegate void CustomPropertiesDialogOKEnabled(bool enabled);
}
