 /*
  * Defines three cursor handling options, explicitly valued 0, 1 and 2.
  */
 namespace PlugInVNC.DataObjects
{

    #region ENUMERATIONS

    public enum VNCCursorTypes
    {
        TrackLocally = 0,
        RemoteDeal = 1,
        DontShow = 2
    }

    #endregion
}
