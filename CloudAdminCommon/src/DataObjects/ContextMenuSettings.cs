/*
 * Switches for the connection context menu entries; all start on, and the settings page shows each
 * one as a check box.
 */
using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Entries of the connection context menus (UserSettings_ContextMenu).
    /// </summary>
    [Serializable]
    public class ContextMenuSettings
    {
        public bool ShowConnectAsNone { get; set; } = true;
        public bool ShowConnectAsLastUsed { get; set; } = true;
        public bool ShowConnectAsBrowse { get; set; } = true;
        public bool ShowConnectAsCustom { get; set; } = true;
        public bool ShowReconnectAs { get; set; } = true;
        public bool ShowExpandCollapse { get; set; } = true;
    }
}
