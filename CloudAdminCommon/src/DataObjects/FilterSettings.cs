using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Filter and find options of the navigation tree (UserSettings_FilterFind).
    /// </summary>
    [Serializable]
    public class FilterSettings
    {
        public bool ShowEntireBranch { get; set; }
        public bool ExpandOnFiltering { get; set; } = true;
        public bool ExpandOnIncrementalSearch { get; set; } = true;
        public bool HighlightFindResults { get; set; } = true;
        public bool AlwaysShowFindPanel { get; set; }
        public bool SortIpInTree { get; set; }
    }
}
