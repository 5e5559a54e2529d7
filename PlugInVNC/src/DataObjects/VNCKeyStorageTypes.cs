/*
 * Lists three key storage choices: None is 0, then File and Hex.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCKeyStorageTypes
    {
        None = 0,
        File = 1,
        Hex = 2
    }

    #endregion
}
