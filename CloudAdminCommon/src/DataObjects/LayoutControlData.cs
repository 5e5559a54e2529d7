using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The stored column layout of one tree or grid (UserSettings_LayoutControls).
    /// </summary>
    [Serializable]
    public class LayoutControlData
    {
        /// <summary>Name of the control (LayoutSaveHelper.LayoutControlIds).</summary>
        public string ControlId { get; set; } = string.Empty;
        public string LayoutXml { get; set; } = string.Empty;
    }
}
