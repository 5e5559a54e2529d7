using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// What a layout item keeps (properties Layout_General): the window's bar and docking layout
    /// and the sessions open when it was saved.
    /// </summary>
    [Serializable]
    public class LayoutProperties
    {
        public string BarLayout { get; set; } = string.Empty;
        public List<ConnStateParams> RestoreConnections { get; set; } = new List<ConnStateParams>();
    }
}
