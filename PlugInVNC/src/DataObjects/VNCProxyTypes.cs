/*
 * Lists proxy choices: None is 0, and the three proxy kinds are 1 to 3.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCProxyTypes
    {
        None = 0,
        Socks5 = 1,
        HTTP = 2,
        UnltraVNCRepeater = 3
    }

    #endregion
}
