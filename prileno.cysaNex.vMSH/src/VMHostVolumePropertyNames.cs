using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the VMHostVolume type.
    /// </summary>
    internal class VMHostVolumePropertyNames
    {
        /// <summary>
        /// The Capacity property of the VMHostVolume type.
        /// </summary>
        public const String Capacity = "Capacity";
        /// <summary>
        /// The Classification property of the VMHostVolume type.
        /// </summary>
        public const String Classification = "Classification";
        /// <summary>
        /// The FileSystem property of the VMHostVolume type.
        /// </summary>
        public const String FileSystem = "FileSystem";
        /// <summary>
        /// The FreeSpace property of the VMHostVolume type.
        /// </summary>
        public const String FreeSpace = "FreeSpace";
        /// <summary>
        /// The HostDisk property of the VMHostVolume type.
        /// </summary>
        public const String HostDisk = "HostDisk";
        /// <summary>
        /// The HostDiskID property of the VMHostVolume type.
        /// </summary>
        public const String HostDiskID = "HostDiskID";
        /// <summary>
        /// The HostVolumeID property of the VMHostVolume type.
        /// </summary>
        public const String HostVolumeID = "HostVolumeID";
        /// <summary>
        /// The ID property of the VMHostVolume type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The InUse property of the VMHostVolume type.
        /// </summary>
        public const String InUse = "InUse";
        /// <summary>
        /// The IsAvailableForPlacement property of the VMHostVolume type.
        /// </summary>
        public const String IsAvailableForPlacement = "IsAvailableForPlacement";
        /// <summary>
        /// The IsClustered property of the VMHostVolume type.
        /// </summary>
        public const String IsClustered = "IsClustered";
        /// <summary>
        /// The IsClusterSharedVolume property of the VMHostVolume type.
        /// </summary>
        public const String IsClusterSharedVolume = "IsClusterSharedVolume";
        /// <summary>
        /// The IsFullyCached property of the VMHostVolume type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsSANMigrationPossible property of the VMHostVolume type.
        /// </summary>
        public const String IsSANMigrationPossible = "IsSANMigrationPossible";
        /// <summary>
        /// The IsViewOnly property of the VMHostVolume type.
        /// </summary>
        public const String IsViewOnly = "IsViewOnly";
        /// <summary>
        /// The MarkedForDeletion property of the VMHostVolume type.
        /// </summary>
        public const String MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// The MountPoints property of the VMHostVolume type.
        /// </summary>
        public const String MountPoints = "MountPoints";
        /// <summary>
        /// The Name property of the VMHostVolume type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The ObjectID property of the VMHostVolume type.
        /// </summary>
        public const String ObjectID = "ObjectID";
        /// <summary>
        /// The ObjectType property of the VMHostVolume type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The ServerConnection property of the VMHostVolume type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
        /// <summary>
        /// The StorageDisk property of the VMHostVolume type.
        /// </summary>
        public const String StorageDisk = "StorageDisk";
        /// <summary>
        /// The StorageDiskID property of the VMHostVolume type.
        /// </summary>
        public const String StorageDiskID = "StorageDiskID";
        /// <summary>
        /// The StoragePool property of the VMHostVolume type.
        /// </summary>
        public const String StoragePool = "StoragePool";
        /// <summary>
        /// The StorageVolumeID property of the VMHostVolume type.
        /// </summary>
        public const String StorageVolumeID = "StorageVolumeID";
        /// <summary>
        /// The VMHost property of the VMHostVolume type.
        /// </summary>
        public const String VMHost = "VMHost";
        /// <summary>
        /// The VolumeLabel property of the VMHostVolume type.
        /// </summary>
        public const String VolumeLabel = "VolumeLabel";
    }
}
