using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// The last search of the find panel.
    /// </summary>
    [Serializable]
    public class FindSettings
    {
        /// <summary>Key of the attribute searched.</summary>
        public int Attribute { get; set; }
        public string FindText { get; set; } = string.Empty;
        /// <summary>Index of the scope searched in.</summary>
        public int InType { get; set; }
    }
}
