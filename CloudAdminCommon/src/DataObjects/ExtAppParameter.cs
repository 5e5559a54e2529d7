using System;
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// An external application item with its data.
    /// </summary>
    [Serializable]
    public class ExtAppParameter
    {
        public BaseItem BaseItem { get; set; }
        public ExtAppProperties ExtAppProperties { get; set; }
    }
}
