using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the VMHost type.
    /// </summary>
    internal class VMHostPropertyNames
    {
        /// <summary>
        /// The Agent property of the VMHost type.
        /// </summary>
        public const String Agent = "Agent";
        /// <summary>
        /// The AvailableForPlacement property of the VMHost type.
        /// </summary>
        public const String AvailableForPlacement = "AvailableForPlacement";
        /// <summary>
        /// The AvailableMemory property of the VMHost type.
        /// </summary>
        public const String AvailableMemory = "AvailableMemory";
        /// <summary>
        /// The AvailableStorageCapacity property of the VMHost type.
        /// </summary>
        public const String AvailableStorageCapacity = "AvailableStorageCapacity";
        /// <summary>
        /// The BaseDiskPaths property of the VMHost type.
        /// </summary>
        public const String BaseDiskPaths = "BaseDiskPaths";
        /// <summary>
        /// The BusSpeed property of the VMHost type.
        /// </summary>
        public const String BusSpeed = "BusSpeed";
        /// <summary>
        /// The CertificateRequest property of the VMHost type.
        /// </summary>
        public const String CertificateRequest = "CertificateRequest";
        /// <summary>
        /// The ClusterNodeStatus property of the VMHost type.
        /// </summary>
        public const String ClusterNodeStatus = "ClusterNodeStatus";
        /// <summary>
        /// The CommunicationState property of the VMHost type.
        /// </summary>
        public const String CommunicationState = "CommunicationState";
        /// <summary>
        /// The CommunicationStateString property of the VMHost type.
        /// </summary>
        public const String CommunicationStateString = "CommunicationStateString";
        /// <summary>
        /// The ComputerName property of the VMHost type.
        /// </summary>
        public const String ComputerName = "ComputerName";
        /// <summary>
        /// The ComputerState property of the VMHost type.
        /// </summary>
        public const String ComputerState = "ComputerState";
        /// <summary>
        /// The CoresPerCPU property of the VMHost type.
        /// </summary>
        public const String CoresPerCPU = "CoresPerCPU";
        /// <summary>
        /// The CPUArchitecture property of the VMHost type.
        /// </summary>
        public const String CPUArchitecture = "CPUArchitecture";
        /// <summary>
        /// The CPUFamily property of the VMHost type.
        /// </summary>
        public const String CPUFamily = "CPUFamily";
        /// <summary>
        /// The CPUManufacturer property of the VMHost type.
        /// </summary>
        public const String CPUManufacturer = "CPUManufacturer";
        /// <summary>
        /// The CPUModel property of the VMHost type.
        /// </summary>
        public const String CPUModel = "CPUModel";
        /// <summary>
        /// The CPUPercentageReserve property of the VMHost type.
        /// </summary>
        public const String CPUPercentageReserve = "CPUPercentageReserve";
        /// <summary>
        /// The CPUSpeed property of the VMHost type.
        /// </summary>
        public const String CPUSpeed = "CPUSpeed";
        /// <summary>
        /// The CpuUtilization property of the VMHost type.
        /// </summary>
        public const String CpuUtilization = "CpuUtilization";
        /// <summary>
        /// The CredentialsNeeded property of the VMHost type.
        /// </summary>
        public const String CredentialsNeeded = "CredentialsNeeded";
        /// <summary>
        /// The Custom1 property of the VMHost type.
        /// </summary>
        public const String Custom1 = "Custom1";
        /// <summary>
        /// The Custom10 property of the VMHost type.
        /// </summary>
        public const String Custom10 = "Custom10";
        /// <summary>
        /// The Custom2 property of the VMHost type.
        /// </summary>
        public const String Custom2 = "Custom2";
        /// <summary>
        /// The Custom3 property of the VMHost type.
        /// </summary>
        public const String Custom3 = "Custom3";
        /// <summary>
        /// The Custom4 property of the VMHost type.
        /// </summary>
        public const String Custom4 = "Custom4";
        /// <summary>
        /// The Custom5 property of the VMHost type.
        /// </summary>
        public const String Custom5 = "Custom5";
        /// <summary>
        /// The Custom6 property of the VMHost type.
        /// </summary>
        public const String Custom6 = "Custom6";
        /// <summary>
        /// The Custom7 property of the VMHost type.
        /// </summary>
        public const String Custom7 = "Custom7";
        /// <summary>
        /// The Custom8 property of the VMHost type.
        /// </summary>
        public const String Custom8 = "Custom8";
        /// <summary>
        /// The Custom9 property of the VMHost type.
        /// </summary>
        public const String Custom9 = "Custom9";
        /// <summary>
        /// The CustomProperty property of the VMHost type.
        /// </summary>
        public const String CustomProperty = "CustomProperty";
        /// <summary>
        /// The Description property of the VMHost type.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// The Disks property of the VMHost type.
        /// </summary>
        public const String Disks = "Disks";
        /// <summary>
        /// The DiskSpaceReserveMB property of the VMHost type.
        /// </summary>
        public const String DiskSpaceReserveMB = "DiskSpaceReserveMB";
        /// <summary>
        /// The DiskVolumes property of the VMHost type.
        /// </summary>
        public const String DiskVolumes = "DiskVolumes";
        /// <summary>
        /// The DomainName property of the VMHost type.
        /// </summary>
        public const String DomainName = "DomainName";
        /// <summary>
        /// The DVDDriveList property of the VMHost type.
        /// </summary>
        public const String DVDDriveList = "DVDDriveList";
        /// <summary>
        /// The DVDDrives property of the VMHost type.
        /// </summary>
        public const String DVDDrives = "DVDDrives";
        /// <summary>
        /// The EnableLiveMigration property of the VMHost type.
        /// </summary>
        public const String EnableLiveMigration = "EnableLiveMigration";
        /// <summary>
        /// The FibreChannelHbas property of the VMHost type.
        /// </summary>
        public const String FibreChannelHbas = "FibreChannelHbas";
        /// <summary>
        /// The FibreChannelSANStatus property of the VMHost type.
        /// </summary>
        public const String FibreChannelSANStatus = "FibreChannelSANStatus";
        /// <summary>
        /// The FibreChannelVirtualSANs property of the VMHost type.
        /// </summary>
        public const String FibreChannelVirtualSANs = "FibreChannelVirtualSANs";
        /// <summary>
        /// The FibreChannelWorldWideNodeName property of the VMHost type.
        /// </summary>
        public const String FibreChannelWorldWideNodeName = "FibreChannelWorldWideNodeName";
        /// <summary>
        /// The FibreChannelWorldWidePortNameMaximum property of the VMHost type.
        /// </summary>
        public const String FibreChannelWorldWidePortNameMaximum = "FibreChannelWorldWidePortNameMaximum";
        /// <summary>
        /// The FibreChannelWorldWidePortNameMinimum property of the VMHost type.
        /// </summary>
        public const String FibreChannelWorldWidePortNameMinimum = "FibreChannelWorldWidePortNameMinimum";
        /// <summary>
        /// The FloppyDriveList property of the VMHost type.
        /// </summary>
        public const String FloppyDriveList = "FloppyDriveList";
        /// <summary>
        /// The FloppyDrives property of the VMHost type.
        /// </summary>
        public const String FloppyDrives = "FloppyDrives";
        /// <summary>
        /// The FQDN property of the VMHost type.
        /// </summary>
        public const String FQDN = "FQDN";
        /// <summary>
        /// The FullyQualifiedDomainName property of the VMHost type.
        /// </summary>
        public const String FullyQualifiedDomainName = "FullyQualifiedDomainName";
        /// <summary>
        /// The GPUMemoryAvailableMB property of the VMHost type.
        /// </summary>
        public const String GPUMemoryAvailableMB = "GPUMemoryAvailableMB";
        /// <summary>
        /// The GPUMemoryTotalMB property of the VMHost type.
        /// </summary>
        public const String GPUMemoryTotalMB = "GPUMemoryTotalMB";
        /// <summary>
        /// The GPUs property of the VMHost type.
        /// </summary>
        public const String GPUs = "GPUs";
        /// <summary>
        /// The HealthMonitors property of the VMHost type.
        /// </summary>
        public const String HealthMonitors = "HealthMonitors";
        /// <summary>
        /// The HostCluster property of the VMHost type.
        /// </summary>
        public const String HostCluster = "HostCluster";
        /// <summary>
        /// The HyperVState property of the VMHost type.
        /// </summary>
        public const String HyperVState = "HyperVState";
        /// <summary>
        /// The HyperVStateString property of the VMHost type.
        /// </summary>
        public const String HyperVStateString = "HyperVStateString";
        /// <summary>
        /// The HyperVVersion property of the VMHost type.
        /// </summary>
        public const String HyperVVersion = "HyperVVersion";
        /// <summary>
        /// The HyperVVersionState property of the VMHost type.
        /// </summary>
        public const String HyperVVersionState = "HyperVVersionState";
        /// <summary>
        /// The ID property of the VMHost type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The InstalledVirtualSwitchExtensions property of the VMHost type.
        /// </summary>
        public const String InstalledVirtualSwitchExtensions = "InstalledVirtualSwitchExtensions";
        /// <summary>
        /// The InternetSCSIHbas property of the VMHost type.
        /// </summary>
        public const String InternetSCSIHbas = "InternetSCSIHbas";
        /// <summary>
        /// The IsConfiguredForOutOfBandManagement property of the VMHost type.
        /// </summary>
        public const String IsConfiguredForOutOfBandManagement = "IsConfiguredForOutOfBandManagement";
        /// <summary>
        /// The IsCPUSLAT property of the VMHost type.
        /// </summary>
        public const String IsCPUSLAT = "IsCPUSLAT";
        /// <summary>
        /// The ISCSISANStatus property of the VMHost type.
        /// </summary>
        public const String ISCSISANStatus = "ISCSISANStatus";
        /// <summary>
        /// The IsDedicatedToNetworkVirtualizationGateway property of the VMHost type.
        /// </summary>
        public const String IsDedicatedToNetworkVirtualizationGateway = "IsDedicatedToNetworkVirtualizationGateway";
        /// <summary>
        /// The IsEmbedded property of the VMHost type.
        /// </summary>
        public const String IsEmbedded = "IsEmbedded";
        /// <summary>
        /// The IsFullyCached property of the VMHost type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsNumaSpanningEnabled property of the VMHost type.
        /// </summary>
        public const String IsNumaSpanningEnabled = "IsNumaSpanningEnabled";
        /// <summary>
        /// The IsRemoteFXRoleInstalled property of the VMHost type.
        /// </summary>
        public const String IsRemoteFXRoleInstalled = "IsRemoteFXRoleInstalled";
        /// <summary>
        /// The IsViewOnly property of the VMHost type.
        /// </summary>
        public const String IsViewOnly = "IsViewOnly";
        /// <summary>
        /// The IsViridianHost property of the VMHost type.
        /// </summary>
        public const String IsViridianHost = "IsViridianHost";
        /// <summary>
        /// The IsVirtualizationSoftwareDetailUnknown property of the VMHost type.
        /// </summary>
        public const String IsVirtualizationSoftwareDetailUnknown = "IsVirtualizationSoftwareDetailUnknown";
        /// <summary>
        /// The L2CacheSize property of the VMHost type.
        /// </summary>
        public const String L2CacheSize = "L2CacheSize";
        /// <summary>
        /// The L3CacheSize property of the VMHost type.
        /// </summary>
        public const String L3CacheSize = "L3CacheSize";
        /// <summary>
        /// The LiveMigrationMaximum property of the VMHost type.
        /// </summary>
        public const String LiveMigrationMaximum = "LiveMigrationMaximum";
        /// <summary>
        /// The LiveStorageMigrationMaximum property of the VMHost type.
        /// </summary>
        public const String LiveStorageMigrationMaximum = "LiveStorageMigrationMaximum";
        /// <summary>
        /// The LocalStorageAvailableCapacity property of the VMHost type.
        /// </summary>
        public const String LocalStorageAvailableCapacity = "LocalStorageAvailableCapacity";
        /// <summary>
        /// The LocalStorageTotalCapacity property of the VMHost type.
        /// </summary>
        public const String LocalStorageTotalCapacity = "LocalStorageTotalCapacity";
        /// <summary>
        /// The LogicalCPUCount property of the VMHost type.
        /// </summary>
        public const String LogicalCPUCount = "LogicalCPUCount";
        /// <summary>
        /// The LogicalProcessorCount property of the VMHost type.
        /// </summary>
        public const String LogicalProcessorCount = "LogicalProcessorCount";
        /// <summary>
        /// The MaintenanceHost property of the VMHost type.
        /// </summary>
        public const String MaintenanceHost = "MaintenanceHost";
        /// <summary>
        /// The ManagedComputer property of the VMHost type.
        /// </summary>
        public const String ManagedComputer = "ManagedComputer";
        /// <summary>
        /// The MarkedForDeletion property of the VMHost type.
        /// </summary>
        public const String MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// The MaxDiskIOReservation property of the VMHost type.
        /// </summary>
        public const String MaxDiskIOReservation = "MaxDiskIOReservation";
        /// <summary>
        /// The MaximumMemoryPerVM property of the VMHost type.
        /// </summary>
        public const String MaximumMemoryPerVM = "MaximumMemoryPerVM";
        /// <summary>
        /// The MemoryReserveMB property of the VMHost type.
        /// </summary>
        public const String MemoryReserveMB = "MemoryReserveMB";
        /// <summary>
        /// The MigrationAuthProtocol property of the VMHost type.
        /// </summary>
        public const String MigrationAuthProtocol = "MigrationAuthProtocol";
        /// <summary>
        /// The MigrationPerformanceOption property of the VMHost type.
        /// </summary>
        public const String MigrationPerformanceOption = "MigrationPerformanceOption";
        /// <summary>
        /// The MigrationSubnet property of the VMHost type.
        /// </summary>
        public const String MigrationSubnet = "MigrationSubnet";
        /// <summary>
        /// The MigrationSubnetUserManaged property of the VMHost type.
        /// </summary>
        public const String MigrationSubnetUserManaged = "MigrationSubnetUserManaged";
        /// <summary>
        /// The MinimumMemoryPerVM property of the VMHost type.
        /// </summary>
        public const String MinimumMemoryPerVM = "MinimumMemoryPerVM";
        /// <summary>
        /// The ModifiedTime property of the VMHost type.
        /// </summary>
        public const String ModifiedTime = "ModifiedTime";
        /// <summary>
        /// The MostRecentTask property of the VMHost type.
        /// </summary>
        public const String MostRecentTask = "MostRecentTask";
        /// <summary>
        /// The MostRecentTaskID property of the VMHost type.
        /// </summary>
        public const String MostRecentTaskID = "MostRecentTaskID";
        /// <summary>
        /// The MostRecentTaskIfLocal property of the VMHost type.
        /// </summary>
        public const String MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
        /// <summary>
        /// The MostRecentTaskUIState property of the VMHost type.
        /// </summary>
        public const String MostRecentTaskUIState = "MostRecentTaskUIState";
        /// <summary>
        /// The Name property of the VMHost type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The NetworkPercentageReserve property of the VMHost type.
        /// </summary>
        public const String NetworkPercentageReserve = "NetworkPercentageReserve";
        /// <summary>
        /// The NonTrustedDomainHost property of the VMHost type.
        /// </summary>
        public const String NonTrustedDomainHost = "NonTrustedDomainHost";
        /// <summary>
        /// The NPIVFibreChannelSANStatus property of the VMHost type.
        /// </summary>
        public const String NPIVFibreChannelSANStatus = "NPIVFibreChannelSANStatus";
        /// <summary>
        /// The ObjectType property of the VMHost type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The OperatingSystem property of the VMHost type.
        /// </summary>
        public const String OperatingSystem = "OperatingSystem";
        /// <summary>
        /// The OperatingSystemVersion property of the VMHost type.
        /// </summary>
        public const String OperatingSystemVersion = "OperatingSystemVersion";
        /// <summary>
        /// The OverallState property of the VMHost type.
        /// </summary>
        public const String OverallState = "OverallState";
        /// <summary>
        /// The OverallStateString property of the VMHost type.
        /// </summary>
        public const String OverallStateString = "OverallStateString";
        /// <summary>
        /// The OverrideHostGroupReserves property of the VMHost type.
        /// </summary>
        public const String OverrideHostGroupReserves = "OverrideHostGroupReserves";
        /// <summary>
        /// The PausedForNetworkIncompatibility property of the VMHost type.
        /// </summary>
        public const String PausedForNetworkIncompatibility = "PausedForNetworkIncompatibility";
        /// <summary>
        /// The PerimeterNetworkHost property of the VMHost type.
        /// </summary>
        public const String PerimeterNetworkHost = "PerimeterNetworkHost";
        /// <summary>
        /// The PhysicalCPUCount property of the VMHost type.
        /// </summary>
        public const String PhysicalCPUCount = "PhysicalCPUCount";
        /// <summary>
        /// The PhysicalMachine property of the VMHost type.
        /// </summary>
        public const String PhysicalMachine = "PhysicalMachine";
        /// <summary>
        /// The ProcessorArchitecture property of the VMHost type.
        /// </summary>
        public const String ProcessorArchitecture = "ProcessorArchitecture";
        /// <summary>
        /// The ProcessorFamily property of the VMHost type.
        /// </summary>
        public const String ProcessorFamily = "ProcessorFamily";
        /// <summary>
        /// The ProcessorManufacturer property of the VMHost type.
        /// </summary>
        public const String ProcessorManufacturer = "ProcessorManufacturer";
        /// <summary>
        /// The ProcessorModel property of the VMHost type.
        /// </summary>
        public const String ProcessorModel = "ProcessorModel";
        /// <summary>
        /// The ProcessorSpeed property of the VMHost type.
        /// </summary>
        public const String ProcessorSpeed = "ProcessorSpeed";
        /// <summary>
        /// The PROEnabled property of the VMHost type.
        /// </summary>
        public const String PROEnabled = "PROEnabled";
        /// <summary>
        /// The RegisteredStorageFileShares property of the VMHost type.
        /// </summary>
        public const String RegisteredStorageFileShares = "RegisteredStorageFileShares";
        /// <summary>
        /// The RemoteConnectEnabled property of the VMHost type.
        /// </summary>
        public const String RemoteConnectEnabled = "RemoteConnectEnabled";
        /// <summary>
        /// The RemoteConnectPort property of the VMHost type.
        /// </summary>
        public const String RemoteConnectPort = "RemoteConnectPort";
        /// <summary>
        /// The RemoteStorageAvailableCapacity property of the VMHost type.
        /// </summary>
        public const String RemoteStorageAvailableCapacity = "RemoteStorageAvailableCapacity";
        /// <summary>
        /// The RemoteStorageTotalCapacity property of the VMHost type.
        /// </summary>
        public const String RemoteStorageTotalCapacity = "RemoteStorageTotalCapacity";
        /// <summary>
        /// The RemoteUserName property of the VMHost type.
        /// </summary>
        public const String RemoteUserName = "RemoteUserName";
        /// <summary>
        /// The RunAsAccount property of the VMHost type.
        /// </summary>
        public const String RunAsAccount = "RunAsAccount";
        /// <summary>
        /// The SASHbas property of the VMHost type.
        /// </summary>
        public const String SASHbas = "SASHbas";
        /// <summary>
        /// The SecureRemoteConnectEnabled property of the VMHost type.
        /// </summary>
        public const String SecureRemoteConnectEnabled = "SecureRemoteConnectEnabled";
        /// <summary>
        /// The SecureVMRCEnabled property of the VMHost type.
        /// </summary>
        public const String SecureVMRCEnabled = "SecureVMRCEnabled";
        /// <summary>
        /// The ServerConnection property of the VMHost type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
        /// <summary>
        /// The ServicingWindows property of the VMHost type.
        /// </summary>
        public const String ServicingWindows = "ServicingWindows";
        /// <summary>
        /// The SshPublicKey property of the VMHost type.
        /// </summary>
        public const String SshPublicKey = "SshPublicKey";
        /// <summary>
        /// The SshPublicKeyHash property of the VMHost type.
        /// </summary>
        public const String SshPublicKeyHash = "SshPublicKeyHash";
        /// <summary>
        /// The SshTcpPort property of the VMHost type.
        /// </summary>
        public const String SshTcpPort = "SshTcpPort";
        /// <summary>
        /// The SslCertificateHash property of the VMHost type.
        /// </summary>
        public const String SslCertificateHash = "SslCertificateHash";
        /// <summary>
        /// The SslTcpPort property of the VMHost type.
        /// </summary>
        public const String SslTcpPort = "SslTcpPort";
        /// <summary>
        /// The SuggestedMaximumMemoryPerVM property of the VMHost type.
        /// </summary>
        public const String SuggestedMaximumMemoryPerVM = "SuggestedMaximumMemoryPerVM";
        /// <summary>
        /// The SupportsLiveMigration property of the VMHost type.
        /// </summary>
        public const String SupportsLiveMigration = "SupportsLiveMigration";
        /// <summary>
        /// The TimeZone property of the VMHost type.
        /// </summary>
        public const String TimeZone = "TimeZone";
        /// <summary>
        /// The TotalMemory property of the VMHost type.
        /// </summary>
        public const String TotalMemory = "TotalMemory";
        /// <summary>
        /// The TotalStorageCapacity property of the VMHost type.
        /// </summary>
        public const String TotalStorageCapacity = "TotalStorageCapacity";
        /// <summary>
        /// The UseAnyMigrationSubnet property of the VMHost type.
        /// </summary>
        public const String UseAnyMigrationSubnet = "UseAnyMigrationSubnet";
        /// <summary>
        /// The UsedStorageCapacity property of the VMHost type.
        /// </summary>
        public const String UsedStorageCapacity = "UsedStorageCapacity";
        /// <summary>
        /// The VirtualizationManager property of the VMHost type.
        /// </summary>
        public const String VirtualizationManager = "VirtualizationManager";
        /// <summary>
        /// The VirtualizationPlatform property of the VMHost type.
        /// </summary>
        public const String VirtualizationPlatform = "VirtualizationPlatform";
        /// <summary>
        /// The VirtualizationPlatformDetail property of the VMHost type.
        /// </summary>
        public const String VirtualizationPlatformDetail = "VirtualizationPlatformDetail";
        /// <summary>
        /// The VirtualizationPlatformString property of the VMHost type.
        /// </summary>
        public const String VirtualizationPlatformString = "VirtualizationPlatformString";
        /// <summary>
        /// The VirtualServerState property of the VMHost type.
        /// </summary>
        public const String VirtualServerState = "VirtualServerState";
        /// <summary>
        /// The VirtualServerStateString property of the VMHost type.
        /// </summary>
        public const String VirtualServerStateString = "VirtualServerStateString";
        /// <summary>
        /// The VirtualServerVersion property of the VMHost type.
        /// </summary>
        public const String VirtualServerVersion = "VirtualServerVersion";
        /// <summary>
        /// The VirtualServerVersionState property of the VMHost type.
        /// </summary>
        public const String VirtualServerVersionState = "VirtualServerVersionState";
        /// <summary>
        /// The VMConnectCertificateThumbprint property of the VMHost type.
        /// </summary>
        public const String VMConnectCertificateThumbprint = "VMConnectCertificateThumbprint";
        /// <summary>
        /// The VMHostGroup property of the VMHost type.
        /// </summary>
        public const String VMHostGroup = "VMHostGroup";
        /// <summary>
        /// The VMPaths property of the VMHost type.
        /// </summary>
        public const String VMPaths = "VMPaths";
        /// <summary>
        /// The VMRCCertificateAvailable property of the VMHost type.
        /// </summary>
        public const String VMRCCertificateAvailable = "VMRCCertificateAvailable";
        /// <summary>
        /// The VMRCEnabled property of the VMHost type.
        /// </summary>
        public const String VMRCEnabled = "VMRCEnabled";
        /// <summary>
        /// The VMRCPort property of the VMHost type.
        /// </summary>
        public const String VMRCPort = "VMRCPort";
        /// <summary>
        /// The VMs property of the VMHost type.
        /// </summary>
        public const String VMs = "VMs";
        /// <summary>
        /// The VMwareResourcePool property of the VMHost type.
        /// </summary>
        public const String VMwareResourcePool = "VMwareResourcePool";
    }
}
