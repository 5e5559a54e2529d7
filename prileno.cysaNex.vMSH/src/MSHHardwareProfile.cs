/*
 * Holds the settings of a hardware profile as a mutable property bag with no validation or
 * behaviour of its own. Scalar settings are nullable value types or strings, so each one can be
 * left unset. The constructor sets every one of them to null except the name and ID it receives.
 * Four device collections have no setter and are created empty in the constructor, so callers add
 * to them in place. The fibre channel adapter list and the floppy drive can be replaced instead,
 * and they start as null.
 */
using System;
using System.Collections.Generic;

namespace prileno.cysaNex.vMSH
{
    public class MSHHardwareProfile
    {
        /// <summary>
        /// Backing fields for the public properties. The nullable types let a setting stay unset
        /// instead of defaulting to 0 or false, so an unset value can be told apart from an
        /// explicit 0 or false.
        /// </summary>
        private string[] _BootOrder;
        private string _CapabilityProfile;
        private byte? _CPUCount;
        private int? _CPUMax;
        private byte? _CPUPerVirtualNumaNodeMaximum;
        private int? _CPUReserve;
        private string _CPUType;
        private string _Description;
        private int? _DiskIO;
        private int? _DynamicMemoryBufferPercentage;
        private bool? _DynamicMemoryEnabled;
        private int? _DynamicMemoryMaximumMB;
        private int? _DynamicMemoryMinimumMB;
        private int? _ExpectedCPUUtilization;
        private string _FirstBootDevice;
        private int? _Generation;
        private uint? _HAVMPriority;
        private string _ID;
        private bool? _IsDRProtectionRequired;
        private bool? _IsHighlyAvailable;
        private bool? _LimitCPUForMigration;
        private bool? _LimitCPUFunctionality;
        private int? _Memory;
        private int? _MemoryPerVirtualNumaNodeMaximumMB;
        private int? _MemoryWeight;
        private int? _MonitorMaximumCount;
        private string _MonitorResolutionMaximum;
        private string _Name;
        private int? _NetworkUtilization;
        private bool? _NumaIsolationRequired;
        private bool? _NumLockEnabled;
        private string _Owner;
        private int? _RecoveryPointObjective;
        private int? _RelativeWeight;
        private bool? _SecureBootEnabled;
        /// <summary>
        /// Object reference kept alongside the plain VMMServer string. Nothing in this class keeps
        /// the two in step, so setting one leaves the other unchanged.
        /// </summary>
        private MSHVMMServer _ServerConnection;
        private string _UserRole;
        private string _UserRoleID;
        /// <summary>
        /// The m_ prefixed lists have no setter. The constructor creates each of them once, so the
        /// list instance a caller reads stays the same for the object's lifetime, and changes are
        /// made through Add or Remove on that instance.
        /// </summary>
        private List<MSHVirtualCOMPort> m_VirtualCOMPorts;
        private List<MSHVirtualDVDDrive> m_VirtualDVDDrives;
        /// <summary>
        /// Elements are typed as object, so any value can be stored. Unlike the m_ lists, this one
        /// is null until a caller assigns a list, so readers must check for null before enumerating
        /// it.
        /// </summary>
        private List<object> _VirtualFibreChannelAdapters;
        private MSHVirtualFloppyDrive _VirtualFloppyDrive;
        private List<VENetworkAdapter> m_VirtualNetworkAdapters;
        private byte? _VirtualNumaNodesPerSocketMaximum;
        private List<MSHVirtualScsiAdapter> m_VirtualSCSIAdapters;
        private bool? _VirtualVideoAdapterEnabled;
        private string _VMMServer;

        /// <summary>
        /// Every property passes straight through to its field with no checks, so out-of-range
        /// numbers, null strings or an empty array are stored and returned unchanged. BootOrder
        /// hands back the stored array itself, so editing its elements changes the profile.
        /// </summary>
        public string[] BootOrder { get { return _BootOrder; } set { _BootOrder = value; } }
        public string CapabilityProfile { get { return _CapabilityProfile; } set { _CapabilityProfile = value; } }
        public byte? CPUCount { get { return _CPUCount; } set { _CPUCount = value; } }
        public int? CPUMax { get { return _CPUMax; } set { _CPUMax = value; } }
        public byte? CPUPerVirtualNumaNodeMaximum { get { return _CPUPerVirtualNumaNodeMaximum; } set { _CPUPerVirtualNumaNodeMaximum = value; } }
        public int? CPUReserve { get { return _CPUReserve; } set { _CPUReserve = value; } }
        public string CPUType { get { return _CPUType; } set { _CPUType = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
        public int? DiskIO { get { return _DiskIO; } set { _DiskIO = value; } }
        public int? DynamicMemoryBufferPercentage { get { return _DynamicMemoryBufferPercentage; } set { _DynamicMemoryBufferPercentage = value; } }
        public bool? DynamicMemoryEnabled { get { return _DynamicMemoryEnabled; } set { _DynamicMemoryEnabled = value; } }
        public int? DynamicMemoryMaximumMB { get { return _DynamicMemoryMaximumMB; } set { _DynamicMemoryMaximumMB = value; } }
        public int? DynamicMemoryMinimumMB { get { return _DynamicMemoryMinimumMB; } set { _DynamicMemoryMinimumMB = value; } }
        public int? ExpectedCPUUtilization { get { return _ExpectedCPUUtilization; } set { _ExpectedCPUUtilization = value; } }
        public string FirstBootDevice { get { return _FirstBootDevice; } set { _FirstBootDevice = value; } }
        public int? Generation { get { return _Generation; } set { _Generation = value; } }
        public uint? HAVMPriority { get { return _HAVMPriority; } set { _HAVMPriority = value; } }
        public string ID { get { return _ID; } set { _ID = value; } }
        public bool? IsDRProtectionRequired { get { return _IsDRProtectionRequired; } set { _IsDRProtectionRequired = value; } }
        public bool? IsHighlyAvailable { get { return _IsHighlyAvailable; } set { _IsHighlyAvailable = value; } }
        public bool? LimitCPUForMigration { get { return _LimitCPUForMigration; } set { _LimitCPUForMigration = value; } }
        public bool? LimitCPUFunctionality { get { return _LimitCPUFunctionality; } set { _LimitCPUFunctionality = value; } }
        public int? Memory { get { return _Memory; } set { _Memory = value; } }
        public int? MemoryPerVirtualNumaNodeMaximumMB { get { return _MemoryPerVirtualNumaNodeMaximumMB; } set { _MemoryPerVirtualNumaNodeMaximumMB = value; } }
        public int? MemoryWeight { get { return _MemoryWeight; } set { _MemoryWeight = value; } }
        public int? MonitorMaximumCount { get { return _MonitorMaximumCount; } set { _MonitorMaximumCount = value; } }
        public string MonitorResolutionMaximum { get { return _MonitorResolutionMaximum; } set { _MonitorResolutionMaximum = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int? NetworkUtilization { get { return _NetworkUtilization; } set { _NetworkUtilization = value; } }
        public bool? NumaIsolationRequired { get { return _NumaIsolationRequired; } set { _NumaIsolationRequired = value; } }
        public bool? NumLockEnabled { get { return _NumLockEnabled; } set { _NumLockEnabled = value; } }
        public string Owner { get { return _Owner; } set { _Owner = value; } }
        public int? RecoveryPointObjective { get { return _RecoveryPointObjective; } set { _RecoveryPointObjective = value; } }
        public int? RelativeWeight { get { return _RelativeWeight; } set { _RelativeWeight = value; } }
        public bool? SecureBootEnabled { get { return _SecureBootEnabled; } set { _SecureBootEnabled = value; } }
        public MSHVMMServer ServerConnection { get { return _ServerConnection; } set { _ServerConnection = value; } }
        public string UserRole { get { return _UserRole; } set { _UserRole = value; } }
        public string UserRoleID { get { return _UserRoleID; } set { _UserRoleID = value; } }
        /// <summary>
        /// Only the reference is read-only. The returned List can still be modified, and those
        /// edits change this profile's contents directly.
        /// </summary>
        public List<MSHVirtualCOMPort> VirtualCOMPorts { get { return m_VirtualCOMPorts; } }
        public List<MSHVirtualDVDDrive> VirtualDVDDrives { get { return m_VirtualDVDDrives; } }
        /// <summary>
        /// Assigning here replaces the whole list reference, and null is accepted.
        /// </summary>
        public List<object> VirtualFibreChannelAdapters { get { return _VirtualFibreChannelAdapters; } set { _VirtualFibreChannelAdapters = value; } }
        public MSHVirtualFloppyDrive VirtualFloppyDrive { get { return _VirtualFloppyDrive; } set { _VirtualFloppyDrive = value; } }
        public List<VENetworkAdapter> VirtualNetworkAdapters { get { return m_VirtualNetworkAdapters; } }
        public byte? VirtualNumaNodesPerSocketMaximum { get { return _VirtualNumaNodesPerSocketMaximum; } set { _VirtualNumaNodesPerSocketMaximum = value; } }
        public List<MSHVirtualScsiAdapter> VirtualSCSIAdapters { get { return m_VirtualSCSIAdapters; } }
        public bool? VirtualVideoAdapterEnabled { get { return _VirtualVideoAdapterEnabled; } set { _VirtualVideoAdapterEnabled = value; } }
        public string VMMServer { get { return _VMMServer; } set { _VMMServer = value; } }

        /// <summary>
        /// Chains to the two-argument constructor with empty strings, so a default instance has
        /// Name and ID equal to string.Empty rather than null. A check for an unset name therefore
        /// needs string.IsNullOrEmpty rather than a plain null test.
        /// </summary>
        public MSHHardwareProfile() : this(string.Empty, string.Empty) {}
        /// <summary>
        /// name and id are stored as given without checks, so passing null stores null. They are
        /// the only scalar values taken from arguments.
        /// </summary>
        public MSHHardwareProfile(string name, string id)
        {
            // Each assignment goes through the property setter. The explicit nulls repeat the
            // defaults the fields already hold, so the order of these lines does not change the
            // result.
            this.BootOrder = null;
            this.CapabilityProfile = null;
            this.CPUCount = null;
            this.CPUMax = null;
            this.CPUPerVirtualNumaNodeMaximum = null;
            this.CPUReserve = null;
            this.CPUType = null;
            this.Description = null;
            this.DiskIO = null;
            this.DynamicMemoryBufferPercentage = null;
            this.DynamicMemoryEnabled = null;
            this.DynamicMemoryMaximumMB = null;
            this.DynamicMemoryMinimumMB = null;
            this.ExpectedCPUUtilization = null;
            this.FirstBootDevice = null;
            this.Generation = null;
            this.HAVMPriority = null;
            // ID comes from the id argument, for example "" when reached through the parameterless
            // constructor.
            this.ID = id;
            this.IsDRProtectionRequired = null;
            this.IsHighlyAvailable = null;
            this.LimitCPUForMigration = null;
            this.LimitCPUFunctionality = null;
            this.Memory = null;
            this.MemoryPerVirtualNumaNodeMaximumMB = null;
            this.MemoryWeight = null;
            this.MonitorMaximumCount = null;
            this.MonitorResolutionMaximum = null;
            // Name comes from the name argument in the same way as ID above.
            this.Name = name;
            this.NetworkUtilization = null;
            this.NumaIsolationRequired = null;
            this.NumLockEnabled = null;
            this.Owner = null;
            this.RecoveryPointObjective = null;
            this.RelativeWeight = null;
            this.SecureBootEnabled = null;
            this.ServerConnection = null;
            this.UserRole = null;
            this.UserRoleID = null;
            // These four lists are assigned through their fields because their properties have no
            // setter. Leaving any of them out would make that property return null, so a call such
            // as VirtualCOMPorts.Add would throw NullReferenceException.
            this.m_VirtualCOMPorts = new List<MSHVirtualCOMPort>();
            this.m_VirtualDVDDrives = new List<MSHVirtualDVDDrive>();
            // Left null, unlike the four lists, so a caller must assign a list before adding to
            // it.
            this.VirtualFibreChannelAdapters = null;
            // Starts null, so code reading VirtualFloppyDrive must handle a profile where no drive
            // object was assigned.
            this.VirtualFloppyDrive = null;
            this.m_VirtualNetworkAdapters = new List<VENetworkAdapter>();
            this.VirtualNumaNodesPerSocketMaximum = null;
            // This is the last of the four lists created here, so once the constructor returns,
            // enumerating VirtualCOMPorts, VirtualDVDDrives, VirtualNetworkAdapters or
            // VirtualSCSIAdapters yields zero items rather than failing.
            this.m_VirtualSCSIAdapters = new List<MSHVirtualScsiAdapter>();
            this.VirtualVideoAdapterEnabled = null;
            // VMMServer ends as null, independent of ServerConnection, which was also set to null
            // above.
            this.VMMServer = null;
        }
    }
}
