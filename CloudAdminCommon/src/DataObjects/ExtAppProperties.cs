using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Data of an external application item (NodeRolePropertyIds.ExtAppProperties).
    /// </summary>
    [Serializable]
    public class ExtAppProperties
    {
        public string Filename { get; set; } = string.Empty;
        public string Arguments { get; set; } = string.Empty;
        public string WorkingDir { get; set; } = string.Empty;
        public bool StartAsShellProcess { get; set; }
        public bool WaitForExit { get; set; }
        /// <summary>Seconds to wait for the application to end.</summary>
        public int MaxWaitTimeExit { get; set; }
        /// <summary>Embed the application's window in a tab.</summary>
        public bool TryToIntegrate { get; set; }
        public int MinWaitTimeIntegrate { get; set; }
        public int MaxWaitTimeIntegrate { get; set; }
    }
}
