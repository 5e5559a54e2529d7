/*
 * A serializable settings object for synchronizing from a Hyper-V host. It holds the host, a
 * credential id, the sync mode, the compare field, delete options and flags. Equals compares every
 * field, and Clone returns a shallow copy.
 */
using System;
using static CloudAdminCommon.Helper.SyncOptions;

namespace PlugInVMware.DataObjects
{
    [Serializable]
    public class HyperVSyncProperties : ICloneable
    {
        public string HyperVHost;
        public Guid CredId;
        /// <summary>
        /// DateTime.MinValue marks that no sync has happened yet.
        /// </summary>
        public DateTime LastSync = DateTime.MinValue;
        public SyncType SyncType;
        public HyperVSyncField CompareField;
        public SyncDeleteOptions DeleteOption;
        public bool IgnoreDestination;
        public bool FlatSync;

        public override bool Equals(object obj)
        {
            if (!(obj is HyperVSyncProperties))
                return false;

            HyperVSyncProperties syncProperties = (HyperVSyncProperties)obj;

            // LastSync is compared too, so a completed sync makes an object unequal to a copy
            // taken before it.
            return (HyperVHost.Equals(syncProperties.HyperVHost) &&
                    CredId.Equals(syncProperties.CredId) &&
                    SyncType.Equals(syncProperties.SyncType) &&
                    CompareField.Equals(syncProperties.CompareField) &&
                    IgnoreDestination.Equals(syncProperties.IgnoreDestination) &&
                    DeleteOption.Equals(syncProperties.DeleteOption) &&
                    FlatSync.Equals(syncProperties.FlatSync) &&
                    LastSync.Equals(syncProperties.LastSync));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
