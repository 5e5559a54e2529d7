/*
 * Gathers the property names of a capability profile as string constants, each string equal to its
 * constant's identifier, so code can use a checked name instead of a literal. The names are kept
 * in alphabetical order ignoring case. Most belong to families that share a stem and differ only
 * by a suffix such as Initial, Maximum, Minimum, Value or CanChange.
 */
namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// With no access modifier the class is internal to this assembly. It holds only const fields,
    /// which compile to their literal strings at each use.
    /// </summary>
    class CapabilityProfilePropertyNames
    {
        /// <summary>
        /// Each value repeats its identifier character for character, for example Accessibility
        /// maps to "Accessibility". New entries should follow the same form.
        /// </summary>
        public const string Accessibility = "Accessibility";
        /// <summary>
        /// The COM1 text file name has no Initial suffix while the COM2 one does, so the name for
        /// one port cannot be built from the other by swapping the digit.
        /// </summary>
        public const string COM1PipeNameInitial = "COM1PipeNameInitial";
        public const string COM1TextFileName = "COM1TextFileName";
        public const string COM2PipeNameInitial = "COM2PipeNameInitial";
        public const string COM2TextFileNameInitial = "COM2TextFileNameInitial";
        /// <summary>
        /// Pairs ending in Value and ValueCanChange share one stem. The pattern recurs for OS
        /// compatibility, differencing, dynamic and fixed hard disks, dynamic memory, network
        /// optimization, the shared DVD image and high availability.
        /// </summary>
        public const string CPUCompatibilityModeValue = "CPUCompatibilityModeValue";
        public const string CPUCompatibilityModeValueCanChange = "CPUCompatibilityModeValueCanChange";
        /// <summary>
        /// Triples ending in Initial, Maximum and Minimum share a stem and appear in that order,
        /// since Maximum sorts before Minimum. A new triple should use the same three suffixes in
        /// the same order.
        /// </summary>
        public const string CPUCountInitial = "CPUCountInitial";
        public const string CPUCountMaximum = "CPUCountMaximum";
        public const string CPUCountMinimum = "CPUCountMinimum";
        /// <summary>
        /// These are twelve CPU priority names: four levels (Custom, High, Low and Normal), each
        /// with Initial, Maximum and Minimum entries.
        /// </summary>
        public const string CPUPriorityCustomInitial = "CPUPriorityCustomInitial";
        public const string CPUPriorityCustomMaximum = "CPUPriorityCustomMaximum";
        public const string CPUPriorityCustomMinimum = "CPUPriorityCustomMinimum";
        public const string CPUPriorityHighInitial = "CPUPriorityHighInitial";
        public const string CPUPriorityHighMaximum = "CPUPriorityHighMaximum";
        public const string CPUPriorityHighMinimum = "CPUPriorityHighMinimum";
        public const string CPUPriorityLowInitial = "CPUPriorityLowInitial";
        public const string CPUPriorityLowMaximum = "CPUPriorityLowMaximum";
        public const string CPUPriorityLowMinimum = "CPUPriorityLowMinimum";
        public const string CPUPriorityNormalInitial = "CPUPriorityNormalInitial";
        public const string CPUPriorityNormalMaximum = "CPUPriorityNormalMaximum";
        public const string CPUPriorityNormalMinimum = "CPUPriorityNormalMinimum";
        /// <summary>
        /// CanChange comes before Initial here, as it does in every CanChange and Initial pair in
        /// this list, because of the alphabetical order.
        /// </summary>
        public const string CreateNewDiskCanChange = "CreateNewDiskCanChange";
        public const string CreateNewDiskInitial = "CreateNewDiskInitial";
        /// <summary>
        /// Names with no suffix, such as this one, Name, ID, ObjectType and ServerConnection, stand
        /// alone and belong to no family.
        /// </summary>
        public const string Description = "Description";
        /// <summary>
        /// Differencing comes before DVDDriveChannel because the order ignores case: i sorts before
        /// v. An ordinal comparison would put 'V' (86) ahead of 'i' (105).
        /// </summary>
        public const string DifferencingVirtualHardDiskValue = "DifferencingVirtualHardDiskValue";
        public const string DifferencingVirtualHardDiskValueCanChange = "DifferencingVirtualHardDiskValueCanChange";
        public const string DVDDriveChannelInitial = "DVDDriveChannelInitial";
        public const string DVDDriveChannelMaximum = "DVDDriveChannelMaximum";
        public const string DVDDriveChannelMinimum = "DVDDriveChannelMinimum";
        /// <summary>
        /// Some stems have only an Initial entry, with no bounds and no CanChange. Examples are
        /// this one, the floppy image file, the network adapter name, the new disk file and image
        /// names, and the static MAC address.
        /// </summary>
        public const string DVDImageFileInitial = "DVDImageFileInitial";
        public const string DynamicMemoryValue = "DynamicMemoryValue";
        public const string DynamicMemoryValueCanChange = "DynamicMemoryValueCanChange";
        public const string DynamicVirtualHardDiskValue = "DynamicVirtualHardDiskValue";
        public const string DynamicVirtualHardDiskValueCanChange = "DynamicVirtualHardDiskValueCanChange";
        /// <summary>
        /// Enabled precedes EnableNumLock because, ignoring case, d sorts before n.
        /// </summary>
        public const string Enabled = "Enabled";
        public const string EnableNumLockCanChange = "EnableNumLockCanChange";
        public const string EnableNumLockInitial = "EnableNumLockInitial";
        /// <summary>
        /// This Value has no CanChange partner, like LogicalNetworkValue and
        /// NewDiskStorageClassificationValue. Its stem is Exist, not the Existing used by the next
        /// triple.
        /// </summary>
        public const string ExistDiskStorageClassificationValue = "ExistDiskStorageClassificationValue";
        public const string ExistingDiskChannelInitial = "ExistingDiskChannelInitial";
        public const string ExistingDiskChannelMaximum = "ExistingDiskChannelMaximum";
        public const string ExistingDiskChannelMinimum = "ExistingDiskChannelMinimum";
        public const string ExpectedCPUUtilizationInitial = "ExpectedCPUUtilizationInitial";
        public const string ExpectedCPUUtilizationMaximum = "ExpectedCPUUtilizationMaximum";
        public const string ExpectedCPUUtilizationMinimum = "ExpectedCPUUtilizationMinimum";
        public const string FabricCapabilityType = "FabricCapabilityType";
        public const string FixedVirtualHardDiskValue = "FixedVirtualHardDiskValue";
        public const string FixedVirtualHardDiskValueCanChange = "FixedVirtualHardDiskValueCanChange";
        public const string FloppyImageFileInitial = "FloppyImageFileInitial";
        /// <summary>
        /// The string is the capitalised "ID", not "Id", so any case-sensitive match must use that
        /// spelling.
        /// </summary>
        public const string ID = "ID";
        public const string IsFullyCached = "IsFullyCached";
        public const string IsViewOnly = "IsViewOnly";
        public const string LogicalNetworkValue = "LogicalNetworkValue";
        public const string MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// Monitor settings form three triples: horizontal resolution, monitor count and vertical
        /// resolution. MaximumMemoryMB sits among them only because of the alphabetical order.
        /// </summary>
        public const string MaximumHorizontalMonitorResolutionInitial = "MaximumHorizontalMonitorResolutionInitial";
        public const string MaximumHorizontalMonitorResolutionMaximum = "MaximumHorizontalMonitorResolutionMaximum";
        public const string MaximumHorizontalMonitorResolutionMinimum = "MaximumHorizontalMonitorResolutionMinimum";
        /// <summary>
        /// Memory sizing is spread over several triples with different stems: MaximumMemoryMB,
        /// MemoryAmount, MemoryMB, StartupMemoryMB and TargetMemoryBufferPercent. The alphabetical
        /// order scatters them across the list.
        /// </summary>
        public const string MaximumMemoryMBInitial = "MaximumMemoryMBInitial";
        public const string MaximumMemoryMBMaximum = "MaximumMemoryMBMaximum";
        public const string MaximumMemoryMBMinimum = "MaximumMemoryMBMinimum";
        public const string MaximumMonitorCountInitial = "MaximumMonitorCountInitial";
        public const string MaximumMonitorCountMaximum = "MaximumMonitorCountMaximum";
        public const string MaximumMonitorCountMinimum = "MaximumMonitorCountMinimum";
        public const string MaximumVerticalMonitorResolutionInitial = "MaximumVerticalMonitorResolutionInitial";
        public const string MaximumVerticalMonitorResolutionMaximum = "MaximumVerticalMonitorResolutionMaximum";
        public const string MaximumVerticalMonitorResolutionMinimum = "MaximumVerticalMonitorResolutionMinimum";
        public const string MemoryAmountInitial = "MemoryAmountInitial";
        public const string MemoryAmountMaximum = "MemoryAmountMaximum";
        public const string MemoryAmountMinimum = "MemoryAmountMinimum";
        public const string MemoryMBInitial = "MemoryMBInitial";
        public const string MemoryMBMaximum = "MemoryMBMaximum";
        public const string MemoryMBMinimum = "MemoryMBMinimum";
        /// <summary>
        /// Mirrors the twelve CPU priority names above, with the same four levels and the same
        /// three suffixes.
        /// </summary>
        public const string MemoryPriorityCustomInitial = "MemoryPriorityCustomInitial";
        public const string MemoryPriorityCustomMaximum = "MemoryPriorityCustomMaximum";
        public const string MemoryPriorityCustomMinimum = "MemoryPriorityCustomMinimum";
        public const string MemoryPriorityHighInitial = "MemoryPriorityHighInitial";
        public const string MemoryPriorityHighMaximum = "MemoryPriorityHighMaximum";
        public const string MemoryPriorityHighMinimum = "MemoryPriorityHighMinimum";
        public const string MemoryPriorityLowInitial = "MemoryPriorityLowInitial";
        public const string MemoryPriorityLowMaximum = "MemoryPriorityLowMaximum";
        public const string MemoryPriorityLowMinimum = "MemoryPriorityLowMinimum";
        public const string MemoryPriorityNormalInitial = "MemoryPriorityNormalInitial";
        public const string MemoryPriorityNormalMaximum = "MemoryPriorityNormalMaximum";
        public const string MemoryPriorityNormalMinimum = "MemoryPriorityNormalMinimum";
        public const string Name = "Name";
        public const string NetworkAdapterNameInitial = "NetworkAdapterNameInitial";
        public const string NetworkOptimizationValue = "NetworkOptimizationValue";
        public const string NetworkOptimizationValueCanChange = "NetworkOptimizationValueCanChange";
        /// <summary>
        /// The NewDisk names combine one triple for the drive channel, two single Initial entries
        /// and one Value entry.
        /// </summary>
        public const string NewDiskDriveChannelInitial = "NewDiskDriveChannelInitial";
        public const string NewDiskDriveChannelMaximum = "NewDiskDriveChannelMaximum";
        public const string NewDiskDriveChannelMinimum = "NewDiskDriveChannelMinimum";
        public const string NewDiskFileNameInitial = "NewDiskFileNameInitial";
        public const string NewDiskImageFileInitial = "NewDiskImageFileInitial";
        public const string NewDiskStorageClassificationValue = "NewDiskStorageClassificationValue";
        public const string ObjectType = "ObjectType";
        public const string OSCompatibilityModeValue = "OSCompatibilityModeValue";
        public const string OSCompatibilityModeValueCanChange = "OSCompatibilityModeValueCanChange";
        public const string ReadOnly = "ReadOnly";
        /// <summary>
        /// SCSIAdapterCount comes before ServerConnection because c sorts before e when case is
        /// ignored.
        /// </summary>
        public const string SCSIAdapterCountInitial = "SCSIAdapterCountInitial";
        public const string SCSIAdapterCountMaximum = "SCSIAdapterCountMaximum";
        public const string SCSIAdapterCountMinimum = "SCSIAdapterCountMinimum";
        public const string ServerConnection = "ServerConnection";
        public const string SharedDVDImageFileValue = "SharedDVDImageFileValue";
        public const string SharedDVDImageFileValueCanChange = "SharedDVDImageFileValueCanChange";
        /// <summary>
        /// Start actions form three CanChange and Initial pairs: AlwaysStart,
        /// AutomaticallyStartIfRunning and DoNothing. Stop actions below form four: DoNothing,
        /// SaveStateVM, ShutdownVM and TurnOffVM.
        /// </summary>
        public const string StartActionAlwaysStartCanChange = "StartActionAlwaysStartCanChange";
        public const string StartActionAlwaysStartInitial = "StartActionAlwaysStartInitial";
        public const string StartActionAutomaticallyStartIfRunningCanChange = "StartActionAutomaticallyStartIfRunningCanChange";
        public const string StartActionAutomaticallyStartIfRunningInitial = "StartActionAutomaticallyStartIfRunningInitial";
        public const string StartActionDoNothingCanChange = "StartActionDoNothingCanChange";
        public const string StartActionDoNothingInitial = "StartActionDoNothingInitial";
        /// <summary>
        /// StartupDelaySeconds sorts after every StartAction name because, after the shared Start
        /// prefix, a comes before u.
        /// </summary>
        public const string StartupDelaySecondsInitial = "StartupDelaySecondsInitial";
        public const string StartupDelaySecondsMaximum = "StartupDelaySecondsMaximum";
        public const string StartupDelaySecondsMinimum = "StartupDelaySecondsMinimum";
        public const string StartupMemoryMBInitial = "StartupMemoryMBInitial";
        public const string StartupMemoryMBMaximum = "StartupMemoryMBMaximum";
        public const string StartupMemoryMBMinimum = "StartupMemoryMBMinimum";
        public const string StaticMACAddressInitial = "StaticMACAddressInitial";
        /// <summary>
        /// StaticMemory uses a CanChange and Initial pair, while DynamicMemory above uses Value and
        /// ValueCanChange, so the two memory modes are read with different suffixes.
        /// </summary>
        public const string StaticMemoryCanChange = "StaticMemoryCanChange";
        public const string StaticMemoryInitial = "StaticMemoryInitial";
        public const string StopActionDoNothingCanChange = "StopActionDoNothingCanChange";
        public const string StopActionDoNothingInitial = "StopActionDoNothingInitial";
        public const string StopActionSaveStateVMCanChange = "StopActionSaveStateVMCanChange";
        public const string StopActionSaveStateVMInitial = "StopActionSaveStateVMInitial";
        public const string StopActionShutdownVMCanChange = "StopActionShutdownVMCanChange";
        public const string StopActionShutdownVMInitial = "StopActionShutdownVMInitial";
        public const string StopActionTurnOffVMCanChange = "StopActionTurnOffVMCanChange";
        public const string StopActionTurnOffVMInitial = "StopActionTurnOffVMInitial";
        public const string TargetMemoryBufferPercentInitial = "TargetMemoryBufferPercentInitial";
        public const string TargetMemoryBufferPercentMaximum = "TargetMemoryBufferPercentMaximum";
        public const string TargetMemoryBufferPercentMinimum = "TargetMemoryBufferPercentMinimum";
        /// <summary>
        /// From here through UseVMWareParavirtualSCSI every name starts with Use. They come as 31
        /// pairs, each with CanChange before Initial.
        /// </summary>
        public const string UseBusLogicParallelSCSICanChange = "UseBusLogicParallelSCSICanChange";
        public const string UseBusLogicParallelSCSIInitial = "UseBusLogicParallelSCSIInitial";
        /// <summary>
        /// COM1 and COM2 each have three pairs: the port itself, NamedPipe and TextFile.
        /// </summary>
        public const string UseCOM1CanChange = "UseCOM1CanChange";
        public const string UseCOM1Initial = "UseCOM1Initial";
        public const string UseCOM1NamedPipeCanChange = "UseCOM1NamedPipeCanChange";
        public const string UseCOM1NamedPipeInitial = "UseCOM1NamedPipeInitial";
        public const string UseCOM1TextFileCanChange = "UseCOM1TextFileCanChange";
        public const string UseCOM1TextFileInitial = "UseCOM1TextFileInitial";
        public const string UseCOM2CanChange = "UseCOM2CanChange";
        public const string UseCOM2Initial = "UseCOM2Initial";
        public const string UseCOM2NamedPipeCanChange = "UseCOM2NamedPipeCanChange";
        public const string UseCOM2NamedPipeInitial = "UseCOM2NamedPipeInitial";
        public const string UseCOM2TextFileCanChange = "UseCOM2TextFileCanChange";
        public const string UseCOM2TextFileInitial = "UseCOM2TextFileInitial";
        /// <summary>
        /// Addressing has four pairs, dynamic and static for both IPv4 and IPv6. The static pairs
        /// sit further down, next to UseStaticMACAddress.
        /// </summary>
        public const string UseDynamicIPv4CanChange = "UseDynamicIPv4CanChange";
        public const string UseDynamicIPv4Initial = "UseDynamicIPv4Initial";
        public const string UseDynamicIPv6CanChange = "UseDynamicIPv6CanChange";
        public const string UseDynamicIPv6Initial = "UseDynamicIPv6Initial";
        /// <summary>
        /// The emulated and synthetic network adapter pairs are separate entries, and
        /// UseSyntheticNetworkAdapter appears near the end of the Use block.
        /// </summary>
        public const string UseEmulatedNetworkAdapterCanChange = "UseEmulatedNetworkAdapterCanChange";
        public const string UseEmulatedNetworkAdapterInitial = "UseEmulatedNetworkAdapterInitial";
        /// <summary>
        /// Seven pairs begin with UseExisting. They cover disk, DVD and floppy images and drives,
        /// plus existing-or-first-available channels for disk and DVD drives.
        /// </summary>
        public const string UseExistingDiskForOperatingSystemCanChange = "UseExistingDiskForOperatingSystemCanChange";
        public const string UseExistingDiskForOperatingSystemInitial = "UseExistingDiskForOperatingSystemInitial";
        public const string UseExistingDiskImageFileCanChange = "UseExistingDiskImageFileCanChange";
        public const string UseExistingDiskImageFileInitial = "UseExistingDiskImageFileInitial";
        public const string UseExistingDVDImageFileCanChange = "UseExistingDVDImageFileCanChange";
        public const string UseExistingDVDImageFileInitial = "UseExistingDVDImageFileInitial";
        public const string UseExistingFloppyDriveCanChange = "UseExistingFloppyDriveCanChange";
        public const string UseExistingFloppyDriveInitial = "UseExistingFloppyDriveInitial";
        public const string UseExistingFloppyImageFileCanChange = "UseExistingFloppyImageFileCanChange";
        public const string UseExistingFloppyImageFileInitial = "UseExistingFloppyImageFileInitial";
        public const string UseExistingOrFirstAvailableDiskDriveChannelCanChange = "UseExistingOrFirstAvailableDiskDriveChannelCanChange";
        public const string UseExistingOrFirstAvailableDiskDriveChannelInitial = "UseExistingOrFirstAvailableDiskDriveChannelInitial";
        public const string UseExistingOrFirstAvailableDVDDriveChannelCanChange = "UseExistingOrFirstAvailableDVDDriveChannelCanChange";
        public const string UseExistingOrFirstAvailableDVDDriveChannelInitial = "UseExistingOrFirstAvailableDVDDriveChannelInitial";
        public const string UseFirstAvailableChannelForNewDiskCanChange = "UseFirstAvailableChannelForNewDiskCanChange";
        public const string UseFirstAvailableChannelForNewDiskInitial = "UseFirstAvailableChannelForNewDiskInitial";
        public const string UseForOperatingSystemCanChange = "UseForOperatingSystemCanChange";
        public const string UseForOperatingSystemInitial = "UseForOperatingSystemInitial";
        /// <summary>
        /// SCSI adapter choices span four pairs named by adapter type, from UseBusLogicParallelSCSI
        /// near the start of the Use block to UseVMWareParavirtualSCSI at its end.
        /// </summary>
        public const string UseLSILogicParallelSCSICanChange = "UseLSILogicParallelSCSICanChange";
        public const string UseLSILogicParallelSCSIInitial = "UseLSILogicParallelSCSIInitial";
        public const string UseLSILogicSASSCSICanChange = "UseLSILogicSASSCSICanChange";
        public const string UseLSILogicSASSCSIInitial = "UseLSILogicSASSCSIInitial";
        public const string UseMACSpoofingCanChange = "UseMACSpoofingCanChange";
        public const string UseMACSpoofingInitial = "UseMACSpoofingInitial";
        /// <summary>
        /// NoMedia pairs exist for both DVD and floppy drives, alongside UseExistingFloppyDrive and
        /// UsePhysicalDVDDrive.
        /// </summary>
        public const string UseNoMediaDVDDriveCanChange = "UseNoMediaDVDDriveCanChange";
        public const string UseNoMediaDVDDriveInitial = "UseNoMediaDVDDriveInitial";
        public const string UseNoMediaFloppyDriveCanChange = "UseNoMediaFloppyDriveCanChange";
        public const string UseNoMediaFloppyDriveInitial = "UseNoMediaFloppyDriveInitial";
        public const string UsePassthroughDiskCanChange = "UsePassthroughDiskCanChange";
        public const string UsePassthroughDiskInitial = "UsePassthroughDiskInitial";
        public const string UsePhysicalDVDDriveCanChange = "UsePhysicalDVDDriveCanChange";
        public const string UsePhysicalDVDDriveInitial = "UsePhysicalDVDDriveInitial";
        public const string UseStaticIPv4CanChange = "UseStaticIPv4CanChange";
        public const string UseStaticIPv4Initial = "UseStaticIPv4Initial";
        public const string UseStaticIPv6CanChange = "UseStaticIPv6CanChange";
        public const string UseStaticIPv6Initial = "UseStaticIPv6Initial";
        public const string UseStaticMACAddressCanChange = "UseStaticMACAddressCanChange";
        public const string UseStaticMACAddressInitial = "UseStaticMACAddressInitial";
        public const string UseSyntheticNetworkAdapterCanChange = "UseSyntheticNetworkAdapterCanChange";
        public const string UseSyntheticNetworkAdapterInitial = "UseSyntheticNetworkAdapterInitial";
        public const string UseVMWareParavirtualSCSICanChange = "UseVMWareParavirtualSCSICanChange";
        public const string UseVMWareParavirtualSCSIInitial = "UseVMWareParavirtualSCSIInitial";
        /// <summary>
        /// Count triples for DVD drives, hard disks and network adapters, plus the hard disk size
        /// triple, close the list before VMHighlyAvailable.
        /// </summary>
        public const string VirtualDVDDriveCountInitial = "VirtualDVDDriveCountInitial";
        public const string VirtualDVDDriveCountMaximum = "VirtualDVDDriveCountMaximum";
        public const string VirtualDVDDriveCountMinimum = "VirtualDVDDriveCountMinimum";
        public const string VirtualHardDiskCountInitial = "VirtualHardDiskCountInitial";
        public const string VirtualHardDiskCountMaximum = "VirtualHardDiskCountMaximum";
        public const string VirtualHardDiskCountMinimum = "VirtualHardDiskCountMinimum";
        public const string VirtualHardDiskSizeMBInitial = "VirtualHardDiskSizeMBInitial";
        public const string VirtualHardDiskSizeMBMaximum = "VirtualHardDiskSizeMBMaximum";
        public const string VirtualHardDiskSizeMBMinimum = "VirtualHardDiskSizeMBMinimum";
        public const string VirtualNetworkAdapterCountInitial = "VirtualNetworkAdapterCountInitial";
        public const string VirtualNetworkAdapterCountMaximum = "VirtualNetworkAdapterCountMaximum";
        public const string VirtualNetworkAdapterCountMinimum = "VirtualNetworkAdapterCountMinimum";
        /// <summary>
        /// VMHighlyAvailable comes last because, ignoring case, Vi sorts before VM.
        /// </summary>
        public const string VMHighlyAvailableValue = "VMHighlyAvailableValue";
        public const string VMHighlyAvailableValueCanChange = "VMHighlyAvailableValueCanChange";
    }
}
