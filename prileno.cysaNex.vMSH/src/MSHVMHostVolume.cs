/*
 * Describes a single host volume as a plain settable record that implements MSHIHostStorage.
 * Because of that interface, a volume can sit in properties typed by it, such as a rating's
 * preferred storage or preferred volume. Every property is a get/set pair over a backing field
 * with no checks, and the empty constructor leaves every string, reference and nullable flag null.
 * Related disks, pools and the host are named by strings rather than held as objects.
 */
namespace prileno.cysaNex.vMSH
{
    public class MSHVMHostVolume : prileno.cysaNex.vMSH.MSHIHostStorage
    {
        private string _Classification;
        private string _FileSystem;
        /// <summary>
        /// Each name and its ID are stored separately, and nothing keeps them consistent with each
        /// other.
        /// </summary>
        private string _HostDisk;
        private string _HostDiskID;
        private string _HostVolumeID;
        /// <summary>
        /// These flags have three states, and null, the starting value, means unknown rather than
        /// false, so compare with true or false explicitly.
        /// </summary>
        private bool? _InUse;
        private bool? _IsClustered;
        private bool? _IsClusterSharedVolume;
        private bool? _IsFullyCached;
        private bool? _IsSANMigrationPossible;
        private bool? _IsViewOnly;
        private bool? _MarkedForDeletion;
        private string _ObjectID;
        /// <summary>
        /// This is the only field that holds a reference to another object; every other field holds
        /// a string or a nullable flag.
        /// </summary>
        private MSHVMMServer _ServerConnection;
        private string _StorageDisk;
        private string _StorageDiskID;
        private string _StoragePool;
        /// <summary>
        /// Unlike the rating's VMHost, which holds a details object, this holds only the host as a
        /// string.
        /// </summary>
        private string _VMHost;
        private string _VolumeLabel;

        /// <summary>
        /// No field is assigned here, so every property reads null until a caller sets it.
        /// </summary>
        public MSHVMHostVolume()
        {
        }

        public string Classification
        {
            get { return _Classification; }
            set { _Classification = value; }
        }

        public string FileSystem
        {
            get { return _FileSystem; }
            set { _FileSystem = value; }
        }

        public string HostDisk
        {
            get { return _HostDisk; }
            set { _HostDisk = value; }
        }

        public string HostDiskID
        {
            get { return _HostDiskID; }
            set { _HostDiskID = value; }
        }

        public string HostVolumeID
        {
            get { return _HostVolumeID; }
            set { _HostVolumeID = value; }
        }

        public bool? InUse
        {
            get { return _InUse; }
            set { _InUse = value; }
        }

        public bool? IsClustered
        {
            get { return _IsClustered; }
            set { _IsClustered = value; }
        }

        public bool? IsClusterSharedVolume
        {
            get { return _IsClusterSharedVolume; }
            set { _IsClusterSharedVolume = value; }
        }

        public bool? IsFullyCached
        {
            get { return _IsFullyCached; }
            set { _IsFullyCached = value; }
        }

        public bool? IsSANMigrationPossible
        {
            get { return _IsSANMigrationPossible; }
            set { _IsSANMigrationPossible = value; }
        }

        public bool? IsViewOnly
        {
            get { return _IsViewOnly; }
            set { _IsViewOnly = value; }
        }

        public bool? MarkedForDeletion
        {
            get { return _MarkedForDeletion; }
            set { _MarkedForDeletion = value; }
        }

        public string ObjectID
        {
            get { return _ObjectID; }
            set { _ObjectID = value; }
        }

        public MSHVMMServer ServerConnection
        {
            get { return _ServerConnection; }
            set { _ServerConnection = value; }
        }

        public string StorageDisk
        {
            get { return _StorageDisk; }
            set { _StorageDisk = value; }
        }

        public string StorageDiskID
        {
            get { return _StorageDiskID; }
            set { _StorageDiskID = value; }
        }

        public string StoragePool
        {
            get { return _StoragePool; }
            set { _StoragePool = value; }
        }

        public string VMHost
        {
            get { return _VMHost; }
            set { _VMHost = value; }
        }

        public string VolumeLabel
        {
            get { return _VolumeLabel; }
            set { _VolumeLabel = value; }
        }
    }
}
