/*
 * Lists four cursor shape choices with explicit values 0 through 3.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCCursorShapeTypes
    {
        NoCursor = 0,
        DotCursor = 1,
        NormalCursor = 2,
        SmallCursor = 3
    }

    #endregion
}
