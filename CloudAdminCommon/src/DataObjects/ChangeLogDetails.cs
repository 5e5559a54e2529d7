using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Details of a change log entry: the action done and optional detail lines.
    /// </summary>
    [Serializable]
    public class ChangeLogDetails
    {
        public string Action { get; set; } = string.Empty;
        public List<string> Details { get; set; } = new List<string>();
    }
}
