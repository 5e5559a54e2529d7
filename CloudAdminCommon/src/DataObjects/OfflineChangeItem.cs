using System;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// One change made while working offline. NewData and OldData hold the serialized data
    /// (for roles: the item id and the role id, for copies: new id, new parent id, source id).
    /// Sorting puts the newest change first.
    /// </summary>
    [Serializable]
    public class OfflineChangeItem : IComparable
    {
        public DateTime ChangeTimestamp { get; set; }
        public ChangeActionTypes ChangeAction { get; set; }
        public ChangeDestinationTypes ChangeDestination { get; set; }
        public string NewData { get; set; } = string.Empty;
        public string OldData { get; set; } = string.Empty;

        public int CompareTo(object obj)
        {
            if (!(obj is OfflineChangeItem other)) return -1;
            return other.ChangeTimestamp.CompareTo(ChangeTimestamp);
        }
    }
}
