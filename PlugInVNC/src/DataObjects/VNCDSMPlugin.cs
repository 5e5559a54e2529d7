/*
 * Lists plugin choices: None is 0, and the other two follow.
 */
namespace PlugInVNC.DataObjects
{
    #region ENUMERATIONS

    public enum VNCDSMPlugin
    {
        None = 0,
        MSRC4 = 1,
        SecureVNC = 2
    }

    #endregion
}
