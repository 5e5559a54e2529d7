/*
 * Lists three auto-size modes with fixed integer values from 0 to 2.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCAutoSizeTypes
    {
        FreeAutoSize = 0,
        AspectAutoSize = 1,
        NoAutoSize = 2
    }

    #endregion
}
