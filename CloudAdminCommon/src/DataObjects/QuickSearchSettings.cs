using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Incremental search in the trees (UserSettings_QuickSearch).
    /// </summary>
    [Serializable]
    public class QuickSearchSettings
    {
        /// <summary>Milliseconds after which the typed search text is forgotten.</summary>
        public int SearchBufferExpireTimeout { get; set; } = 1500;
    }
}
