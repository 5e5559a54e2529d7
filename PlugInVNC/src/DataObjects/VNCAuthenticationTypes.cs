/*
 * Enumerates two authentication choices, stored as the explicit integers 0 and 1.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCAuthenticationTypes
    {
        VNC = 0,
        MSWIN = 1
    }

    #endregion
}
