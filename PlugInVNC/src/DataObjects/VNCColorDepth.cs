/*
 * Lists four colour depth options, numbered explicitly from 0 to 3.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCColorDepth
    {
        Colors8 = 0,
        Colors64 = 1,
        Colors256 = 2,
        ColorsFull = 3
    }

    #endregion
}
