using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Last size of a dock panel as kept in the profile.
    /// </summary>
    [Serializable]
    public class DockPanelProperties
    {
        public int LastWidth { get; set; }
        public int LastHeight { get; set; }
    }
}
