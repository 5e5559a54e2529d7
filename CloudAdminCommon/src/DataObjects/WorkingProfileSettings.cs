using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// A working profile of the user: property data (per property page) applied to connections opened with it (UserSettings_WorkingProfiles).
    /// </summary>
    [Serializable]
    public class WorkingProfileSettings : IComparable<WorkingProfileSettings>
    {
        public Guid Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public List<WorkingProfileDetails> Details { get; set; } = new List<WorkingProfileDetails>();

        /// <summary>Profiles are listed by name.</summary>
        public int CompareTo(WorkingProfileSettings other)
        {
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
