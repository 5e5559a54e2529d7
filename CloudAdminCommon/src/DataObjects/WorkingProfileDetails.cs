using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Data of one property page in a working profile, and which of its properties it sets.
    /// </summary>
    [Serializable]
    public class WorkingProfileDetails
    {
        public Guid NodeRolePropertyId { get; set; }
        public string PropertiesXml { get; set; } = string.Empty;
        public List<string> PropertyTags { get; set; } = new List<string>();
    }
}
