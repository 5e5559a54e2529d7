using System;
using CloudAdminCommon.Helper;

namespace PlugInTopicus.DataObjects
{
    /// <summary>
    /// The sync page of a credential folder synced from Topicus KeyHub: which vaults (the
    /// personal vault, the vaults of the groups) are synced and what happens to vanished records.
    /// </summary>
    public class TopicusSyncProperties : ICloneable
    {
        public SyncOptions.SyncDeleteOptions DeleteOption = SyncOptions.SyncDeleteOptions.Delete;
        public bool FlatSync;
        public bool SyncPublicObjects = true;
        public bool SyncPrivateObjects = true;
        public bool SyncRotatingPwd;
        public DateTime LastSync = DateTime.MinValue;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
