/*
 * Enumerates ten encoding options with explicit values 0 to 9, so each member's integer stays
 * fixed even if members are reordered.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCEncodingTypes
    {
        RAW = 0,
        RRE = 1,
        CORRE = 2,
        HEXTILE = 3,
        ZLIB = 4,
        TIGHT = 5,
        ZLIBHEX = 6,
        ZRLE = 7,
        ULTRA = 8,
        ZYWRLE = 9
    }

    #endregion
}
