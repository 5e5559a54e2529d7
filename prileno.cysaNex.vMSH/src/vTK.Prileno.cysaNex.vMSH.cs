/*
 * Holds the fixed vocabulary and plain data carriers this program uses when it drives PowerShell
 * cmdlets for virtual machine work. Most classes are groups of string constants whose values spell
 * out cmdlet parameter names or ErrorAction values exactly, so callers can build parameter keys
 * without typing literals. The rest are mutable property bags: one for a VM deployment request,
 * one each for host performance readings and host storage, and one for SAN error text. There is
 * also a settings helper that copies one script setting from what its base class holds. No method
 * exists here beyond constructors and accessors, so the only call order is in MSHSettingsHelper,
 * whose base constructor runs before it reads any setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Management.Automation;

namespace prileno.cysaNex.vMSH {
    /// <summary>
    /// This class provides a list of names for all the parameters of the get-SCVirtualNetworkAdapter command
    /// </summary>
    public class GetSCVirtualNetworkAdapterParameterNames {
        /// <summary>
        /// Each constant's value is identical to its identifier, so the text handed to the cmdlet
        /// is exactly the parameter name. C# copies const values into the referencing code at
        /// compile time, so changing a value here needs every assembly that uses it to be rebuilt.
        /// </summary>
        public const string All = "All";
        public const string HardwareProfile = "HardwareProfile";
        public const string ID = "ID";
        public const string Name = "Name";
        public const string ParentTypeVMOrHost = "ParentTypeVMOrHost";
        public const string VM = "VM";
        public const string VMHost = "VMHost";
        public const string VMMServer = "VMMServer";
        public const string VMTemplate = "VMTemplate";
    }

    /// <summary>
    /// This class provides a list of names for all the parameters of the get-SCVMHostGroup command
    /// </summary>
    class GetSCVMHostGroupParameterNames {
        /// <summary>
        /// This class has no access modifier, so it is internal and only usable inside this
        /// assembly, unlike the public groups around it.
        /// </summary>
        public const string ID = "ID";
        public const string Name = "Name";
        /// <summary>
        /// The value keeps its own casing, but PowerShell binds parameter names without regard to
        /// case, so only the spelling matters to the cmdlet.
        /// </summary>
        public const string ParentHostGroup = "ParentHostGroup";
        public const string VMMServer = "VMMServer";
    }

    /// <summary>
    /// This class provides a list of names for all the parameters of the get-SCVMHostRating command
    /// </summary>
    class GetSCVMHostRatingParameterrNames {
        /// <summary>
        /// Also internal. The names fall into expected workload figures, priorities and switches
        /// such as ReturnFirstSuitableHost. As plain strings they carry no type, so the caller
        /// decides what value each one receives.
        /// </summary>
        public const string Cloud = "Cloud";
        public const string CPUExpectedUtilizationPercent = "CPUExpectedUtilizationPercent";
        public const string CPUPriority = "CPUPriority";
        public const string DiscoveryID = "DiscoveryID";
        public const string DiskIOExpectedCountPerSecond = "DiskIOExpectedCountPerSecond";
        public const string DiskPriority = "DiskPriority";
        public const string DiskSpaceGB = "DiskSpaceGB";
        public const string HardwareProfile = "HardwareProfile";
        public const string HighlyAvailable = "HighlyAvailable";
        public const string IsCloudOnlyRating = "IsCloudOnlyRating";
        public const string IsMigration = "IsMigration";
        public const string JobGroup = "JobGroup";
        public const string JobVariable = "JobVariable";
        public const string LUNCountRequirement = "LUNCountRequirement";
        public const string MemoryPriority = "MemoryPriority";
        public const string NetworkPriority = "NetworkPriority";
        public const string NetworkUtilizationExpectedMbps = "NetworkUtilizationExpectedMbps";
        public const string OperatingSystem = "OperatingSystem";
        public const string PlacementGoal = "PlacementGoal";
        public const string ReturnFirstSuitableHost = "ReturnFirstSuitableHost";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string UseDefaultPath = "UseDefaultPath";
        public const string VirtualizationPlatform = "VirtualizationPlatform";
        public const string VM = "VM";
        public const string VMConfiguration = "VMConfiguration";
        public const string VMHost = "VMHost";
        public const string VMHostGroup = "VMHostGroup";
        public const string VMMServer = "VMMServer";
        public const string VMName = "VMName";
        public const string VMTemplate = "VMTemplate";
    }

    /// <summary>
    /// This class provides the names for get-SCVirtualFloppyDisk command
    /// </summary>
    public class GetSCVirtualFloppyDiskParameterNames {
        /// <summary>
        /// Public like the network adapter group, so other assemblies can also reference these
        /// names; the value-equals-identifier rule holds for all six.
        /// </summary>
        public const string All = "All";
        public const string FamilyName = "FamilyName";
        public const string ID = "ID";
        public const string Name = "Name";
        public const string Release = "Release";
        public const string VMMServer = "VMMServer";
    }

    /// <summary>
    /// This class provides the names of the parameters for move-SCVirtualMachine
    /// </summary>
    class MoveSCVirtualMachineParameterNames {
        /// <summary>
        /// Internal group. JobGroup, JobVariable, RunAsynchronously and VMHost also appear in other
        /// groups as separate constants, so editing this copy leaves the others untouched.
        /// </summary>
        public const string BlockLiveMigrationIfHostBusy = "BlockLiveMigrationIfHostBusy";
        public const string DiscardSavedState = "DiscardSavedState";
        public const string HighlyAvailable = "HighlyAvailable";
        public const string JobGroup = "JobGroup";
        public const string JobVariable = "JobVariable";
        public const string Path = "Path";
        public const string PROTipID = "PROTipID";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string StartVMOnTarget = "StartVMOnTarget";
        public const string UseCluster = "UseCluster";
        public const string UseDiffDiskOptimization = "UseDiffDiskOptimization";
        public const string UseLAN = "UseLAN";
        public const string VM = "VM";
        public const string VMHost = "VMHost";
    }


    /// <summary>
    /// This class provides the names for all parameters for New-SCVirtualMachine
    /// </summary>
    public class NewSCVirtualMachineParameterNames {
        /// <summary>
        /// The largest public group. Several names here, such as PROTipID and RunAsynchronously,
        /// are repeated in other classes rather than shared, so a rename has to be made in each
        /// class that holds one.
        /// </summary>
        public const string AnswerFile = "AnswerFile";
        public const string BlockDynamicOptimization = "BlockDynamicOptimization";
        public const string CapabilityProfile = "CapabilityProfile";
        public const string Cloud = "Cloud";
        public const string ComputerName = "ComputerName";
        public const string ComputerTier = "ComputerTier";
        public const string CPUCount = "CPUCount";
        public const string CPUCyclesLimitPercent = "CPUCyclesLimitPercent";
        public const string CPUCyclesReservePercent = "CPUCyclesReservePercent";
        public const string CPULimitForMigration = "CPULimitForMigration";
        public const string CPULimitFunctionality = "CPULimitFunctionality";
        public const string CPUPerVirtualNumaNodeMaximum = "CPUPerVirtualNumaNodeMaximum";
        public const string CPURelativeWeight = "CPURelativeWeight";
        public const string CPUType = "CPUType";
        public const string DelayStartSeconds = "DelayStartSeconds";
        public const string Description = "Description";
        public const string Domain = "Domain";
        public const string DomainJoinCredential = "DomainJoinCredential";
        public const string DRProtectionRequired = "DRProtectionRequired";
        public const string DynamicMemoryBufferPercentage = "DynamicMemoryBufferPercentage";
        public const string DynamicMemoryEnabled = "DynamicMemoryEnabled";
        public const string DynamicMemoryMaximumMB = "DynamicMemoryMaximumMB";
        public const string DynamicMemoryMinimumMB = "DynamicMemoryMinimumMB";
        public const string FullName = "FullName";
        public const string Generation = "Generation";
        public const string GuestOSProfile = "GuestOSProfile";
        public const string GuiRunOnceCommands = "GuiRunOnceCommands";
        public const string HardwareProfile = "HardwareProfile";
        public const string HighlyAvailable = "HighlyAvailable";
        public const string JobGroup = "JobGroup";
        public const string JobVariable = "JobVariable";
        public const string LibraryServer = "LibraryServer";
        public const string LinuxAdministratorSSHKey = "LinuxAdministratorSSHKey";
        public const string LinuxAdministratorSSHKeyString = "LinuxAdministratorSSHKeyString";
        public const string LinuxDomainName = "LinuxDomainName";
        public const string LocalAdministratorCredential = "LocalAdministratorCredential";
        public const string MemoryMB = "MemoryMB";
        public const string MemoryPerVirtualNumaNodeMaximumMB = "MemoryPerVirtualNumaNodeMaximumMB";
        public const string MemoryWeight = "MemoryWeight";
        public const string MergeAnswerFile = "MergeAnswerFile";
        public const string MonitorMaximumCount = "MonitorMaximumCount";
        public const string MonitorMaximumResolution = "MonitorMaximumResolution";
        public const string Name = "Name";
        public const string NumaIsolationRequired = "NumaIsolationRequired";
        public const string OperatingSystem = "OperatingSystem";
        public const string OrganizationName = "OrganizationName";
        public const string Owner = "Owner";
        public const string Path = "Path";
        public const string ProductKey = "ProductKey";
        public const string PROTipID = "PROTipID";
        public const string RecoveryPointObjective = "RecoveryPointObjective";
        public const string ReturnImmediately = "ReturnImmediately";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string SelfServiceRole = "SelfServiceRole";
        public const string SharePath = "SharePath";
        public const string SkipInstallVirtualizationGuestServices = "SkipInstallVirtualizationGuestServices";
        public const string StartAction = "StartAction";
        public const string StartVM = "StartVM";
        public const string StopAction = "StopAction";
        public const string StoreToLibrary = "StoreToLibrary";
        public const string TimeZone = "TimeZone";
        public const string UseDiffDiskOptimization = "UseDiffDiskOptimization";
        public const string UseLocalVirtualHardDisk = "UseLocalVirtualHardDisk";
        public const string UserRole = "UserRole";
        public const string VirtualHardDisk = "VirtualHardDisk";
        public const string VirtualNumaNodesPerSocketMaximum = "VirtualNumaNodesPerSocketMaximum";
        public const string VirtualVideoAdapterEnabled = "VirtualVideoAdapterEnabled";
        public const string VM = "VM";
        public const string VMConfiguration = "VMConfiguration";
        public const string VMConfigurationScaleOut = "VMConfigurationScaleOut";
        public const string VMHost = "VMHost";
        public const string VMMServer = "VMMServer";
        public const string VMTemplate = "VMTemplate";
        /// <summary>
        /// Last name of the group. Nothing enforces that the list is complete, so a parameter
        /// missing here must be passed by literal or added as a new constant.
        /// </summary>
        public const string Workgroup = "Workgroup";
    }

    /// <summary>
    /// This class provides the names for the parameters for new-SCVirtualMachineConfiguration
    /// </summary>
    public class NewSCVMConfigurationParameterNames {
        /// <summary>
        /// Public group whose names overlap with the Set-SCVMConfiguration group below, for example
        /// CostCenter and AvailabilitySetNames. Each copy is independent.
        /// </summary>
        public const string AvailabilitySetNames = "AvailabilitySetNames";
        public const string CapabilityProfile = "CapabilityProfile";
        public const string Cloud = "Cloud";
        public const string ComputerName = "ComputerName";
        public const string ComputerTier = "ComputerTier";
        public const string CostCenter = "CostCenter";
        public const string Description = "Description";
        public const string JobVariable = "JobVariable";
        public const string Name = "Name";
        public const string PROTipID = "PROTipID";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string VMHostGroup = "VMHostGroup";
        public const string VMTemplate = "VMTemplate";
    }

    /// <summary>
    /// This class provides the names for all parameters for New-SCVMTemplate
    /// </summary>
    class NewSCVMTemplateParameterNames {
        /// <summary>
        /// Internal group. It differs from the New-SCVirtualMachine names by additions such as
        /// AutoLogonCount, SkipRearm and SQLProfile. The two sets are kept by hand and not derived
        /// from each other.
        /// </summary>
        public const string AnswerFile = "AnswerFile";
        public const string ApplicationProfile = "ApplicationProfile";
        public const string AutoLogonCount = "AutoLogonCount";
        public const string AutoLogonCredential = "AutoLogonCredential";
        public const string BootVirtualHardDisk = "BootVirtualHardDisk";
        public const string CapabilityProfile = "CapabilityProfile";
        public const string ComputerName = "ComputerName";
        public const string CPUCount = "CPUCount";
        public const string CPUMaximumPercent = "CPUMaximumPercent";
        public const string CPUPerVirtualNumaNodeMaximum = "CPUPerVirtualNumaNodeMaximum";
        public const string CPURelativeWeight = "CPURelativeWeight";
        public const string CPUReserve = "CPUReserve";
        public const string CPUType = "CPUType";
        public const string Description = "Description";
        public const string DisableAutoLogon = "DisableAutoLogon";
        public const string Domain = "Domain";
        public const string DomainJoinCredential = "DomainJoinCredential";
        public const string DomainJoinOrganizationalUnit = "DomainJoinOrganizationalUnit";
        public const string DRProtectionRequired = "DRProtectionRequired";
        public const string DynamicMemoryBufferPercentage = "DynamicMemoryBufferPercentage";
        public const string DynamicMemoryEnabled = "DynamicMemoryEnabled";
        public const string DynamicMemoryMaximumMB = "DynamicMemoryMaximumMB";
        public const string DynamicMemoryMinimumMB = "DynamicMemoryMinimumMB";
        public const string FullName = "FullName";
        public const string Generation = "Generation";
        public const string GuestOSProfile = "GuestOSProfile";
        public const string GuiRunOnceCommands = "GuiRunOnceCommands";
        public const string HardwareProfile = "HardwareProfile";
        public const string HAVMPriority = "HAVMPriority";
        public const string HighlyAvailable = "HighlyAvailable";
        public const string JobGroup = "JobGroup";
        public const string JobVariable = "JobVariable";
        public const string LibraryServer = "LibraryServer";
        public const string LinuxAdministratorSSHKey = "LinuxAdministratorSSHKey";
        public const string LinuxAdministratorSSHKeyString = "LinuxAdministratorSSHKeyString";
        public const string LinuxDomainName = "LinuxDomainName";
        public const string LocalAdministratorCredential = "LocalAdministratorCredential";
        public const string MemoryMB = "MemoryMB";
        public const string MemoryPerVirtualNumaNodeMaximumMB = "MemoryPerVirtualNumaNodeMaximumMB";
        public const string MemoryWeight = "MemoryWeight";
        public const string MergeAnswerFile = "MergeAnswerFile";
        public const string MonitorMaximumCount = "MonitorMaximumCount";
        public const string MonitorMaximumResolution = "MonitorMaximumResolution";
        public const string Name = "Name";
        public const string NoCustomization = "NoCustomization";
        public const string NumaIsolationRequired = "NumaIsolationRequired";
        public const string OperatingSystem = "OperatingSystem";
        public const string OrganizationName = "OrganizationName";
        public const string Owner = "Owner";
        public const string ProductKey = "ProductKey";
        public const string PROTipID = "PROTipID";
        public const string RecoveryPointObjective = "RecoveryPointObjective";
        public const string RemoveDomainJoinOrganizationalUnit = "RemoveDomainJoinOrganizationalUnit";
        public const string RemoveServerFeatures = "RemoveServerFeatures";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string SharePath = "SharePath";
        public const string SkipRearm = "SkipRearm";
        public const string SQLProfile = "SQLProfile";
        public const string TimeZone = "TimeZone";
        public const string UnattendSettings = "UnattendSettings";
        public const string UserRole = "UserRole";
        public const string VirtualHardDisk = "VirtualHardDisk";
        public const string VirtualNumaNodesPerSocketMaximum = "VirtualNumaNodesPerSocketMaximum";
        public const string VirtualVideoAdapterEnabled = "VirtualVideoAdapterEnabled";
        public const string VM = "VM";
        public const string VMMServer = "VMMServer";
        public const string VMTemplate = "VMTemplate";
        /// <summary>
        /// The class ends after this constant. The blank line before the closing brace has no
        /// effect.
        /// </summary>
        public const string Workgroup = "Workgroup";

    }

    /// <summary>
    /// This class provides the names of the parameters for set-SCVirtualFloppyDrive
    /// </summary>
    public class SetSCVirtualFloppyDriveParameterNames {
        /// <summary>
        /// Public group. NoMedia and VirtualFloppyDisk are separate names, and the constants alone
        /// do not stop a caller from passing both.
        /// </summary>
        public const string JobGroup = "JobGroup";
        public const string JobVariable = "JobVariable";
        public const string NoMedia = "NoMedia";
        public const string PROTipID = "PROTipID";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string VirtualFloppyDisk = "VirtualFloppyDisk";
        public const string VirtualFloppyDrive = "VirtualFloppyDrive";
        public const string VMMServer = "VMMServer";
    }

    /// <summary>
    /// This class provides the names for all parameters for Set-SCVirtualHardDiskConfiguration
    /// </summary>
    public class SetSCVirtualHardDiskConfigurationParameterNames {
        /// <summary>
        /// Public group. The Pin... names sit beside their unpinned counterparts, for example
        /// PinFileName and FileName. These are independent strings, not derived from one another.
        /// </summary>
        public const string DeploymentOption = "DeploymentOption";
        public const string DestinationLocation = "DestinationLocation";
        public const string FileInjectionDestinationLocation = "FileInjectionDestinationLocation";
        public const string FileInjectionDestinationPartition = "FileInjectionDestinationPartition";
        public const string FileInjectionSourceLocation = "FileInjectionSourceLocation";
        public const string FileName = "FileName";        
        public const string JobVariable = "JobVariable";
        public const string ParentVirtualHardDiskDestinationPath = "ParentVirtualHardDiskDestinationPath";
        public const string ParentVirtualHardDiskPath = "ParentVirtualHardDiskPath";        
        public const string PinDestinationLocation = "PinDestinationLocation";
        public const string PinFileName = "PinFileName";
        public const string PinSourceLocation = "PinSourceLocation";
        public const string PinStorageDisk = "PinStorageDisk";
        public const string PROTipID = "PROTipID";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string SourceDisk = "SourceDisk";
        public const string StorageClassification = "StorageClassification";
        public const string StorageDisk = "StorageDisk";
        /// <summary>
        /// Trailing whitespace on this and similar lines is inside no string literal, so it has no
        /// effect on any value.
        /// </summary>
        public const string VHDConfiguration = "VHDConfiguration";          
    }

    /// <summary>
    /// This class provides the names for all the parameters of the Set-SCVirtualNetworkAdapter command
    /// </summary>
    public class SetSCVirtualNetworkAdapterParameterNames {
        /// <summary>
        /// Public group. It holds paired names such as IPv4Addresses and IPv6Addresses, or
        /// NoLogicalNetwork and LogicalNetwork. As with the other groups, nothing here checks which
        /// combinations a caller sends.
        /// </summary>
        public const string Checkpoint = "Checkpoint";
        public const string EnableGuestIPNetworkVirtualizationUpdates = "EnableGuestIPNetworkVirtualizationUpdates";
        public const string EnableMACAddressSpoofing = "EnableMACAddressSpoofing";
        public const string EnableVMNetworkOptimization = "EnableVMNetworkOptimization";
        public const string IPv4Addresses = "IPv4Addresses";
        public const string IPv4AddressPools = "IPv4AddressPools";
        public const string IPv4AddressType = "IPv4AddressType";
        public const string IPv6Addresses = "IPv6Addresses";
        public const string IPv6AddressPools = "IPv6AddressPools";
        public const string IPv6AddressType = "IPv6AddressType";
        public const string JobGroup = "JobGroup";
        public const string JobVariable = "JobVariable";
        public const string LogicalNetwork = "LogicalNetwork";
        public const string MACAddress = "MACAddress";
        public const string MACAddressType = "MACAddressType";
        public const string NetworkLocation = "NetworkLocation";
        public const string NetworkTag = "NetworkTag";
        public const string NoConnection = "NoConnection";
        public const string NoLogicalNetwork = "NoLogicalNetwork";
        public const string NoPortClassification = "NoPortClassification";
        public const string PortClassification = "PortClassification";
        public const string PROTipID = "PROTipID";
        public const string RequiredBandwidth = "RequiredBandwidth";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string SlotID = "SlotID";
        public const string VirtualNetwork = "VirtualNetwork";
        public const string VirtualNetworkAdapter = "VirtualNetworkAdapter";
        public const string VLanEnabled = "VLanEnabled";
        public const string VLanID = "VLanID";
        public const string VMMServer = "VMMServer";
        public const string VMNetwork = "VMNetwork";
        public const string VMNetworkServiceSetting = "VMNetworkServiceSetting";
        public const string VMSubnet = "VMSubnet";
        /// <summary>
        /// VMwarePortGroup keeps its mixed casing. This is harmless for binding because PowerShell
        /// matches parameter names case-insensitively.
        /// </summary>
        public const string VMwarePortGroup = "VMwarePortGroup";        
    }

    /// <summary>
    /// This class provides the names for all parameters for Set-SCVMConfiguration command
    /// </summary>
    public class SetSCVMConfigurationParameterNames {
        /// <summary>
        /// Public group. It shares names such as VMConfiguration and VMHost with other groups, but
        /// each class holds its own constants.
        /// </summary>
        public const string AvailabilitySetNames = "AvailabilitySetNames";
        public const string CapabilityProfile = "CapabilityProfile";
        public const string Cloud = "Cloud";
        public const string ComputerName = "ComputerName";
        public const string CostCenter = "CostCenter";
        public const string Description = "Description";
        public const string JobVariable = "JobVariable";
        public const string Name = "Name";
        public const string NoConnectedHost = "NoConnectedHost";
        public const string PinVMHost = "PinVMHost";
        public const string PinVMLocation = "PinVMLocation";
        public const string PROTipID = "PROTipID";
        public const string RunAsynchronously = "RunAsynchronously";
        public const string Tag = "Tag";
        public const string VMConfiguration = "VMConfiguration";
        public const string VMHost = "VMHost";
        public const string VMHostGroup = "VMHostGroup";
        public const string VMLocation = "VMLocation";
        /// <summary>
        /// Last constant of the Set-SCVMConfiguration names.
        /// </summary>
        public const string VMMServer = "VMMServer";
    }

    /// <summary>
    /// HINT:   All parameters used for the power-shell command DeployVM.ps1
    ///         
    ///         The deployment thread sometimes needs to know if parameters have been set (to evaluate the last setting)
    ///         it has no connection to the editor!
    /// </summary>
    public class DeployVmParameterValues {
        /// <summary>
        /// Plain fields behind the properties below. Nothing is validated or defaulted beyond the
        /// C# defaults: strings and Networks start as null, VmTreenodeItemID as 0, the bool? fields
        /// as null and HostType as the enum's zero value.
        /// </summary>
        private string _VmName;
        private string _VmID;
        private int _VmTreenodeItemID;
        /// <summary>
        /// Nullable so that null means never set. The summary says the deployment thread needs to
        /// tell unset apart, and a plain bool could not distinguish unset from false.
        /// </summary>
        private bool? _HighlyAvailable;
        private string _HostName;
        private string _HostId;
        private VEStructureTypes _HostType;
        private string _StoragePath;
        private bool? _AddToStandardPlacementPaths;
        private bool? _StartVMAfterDeployment;
        /// <summary>
        /// The list is not created anywhere in this class. Reading Networks before the setter has
        /// been called returns null, so a caller must assign a list or check for null before adding
        /// adapters.
        /// </summary>
        private List<VENetworkAdapter> _Networks;
        private bool? _UseLan;

        /// <summary>
        /// Empty constructor: the object is filled afterwards through the setters, in any order,
        /// and any property left alone keeps its default.
        /// </summary>
        public DeployVmParameterValues() { }
        #region getters/setters
        /*************************************************************/
        public string VmName { get => _VmName; set => _VmName = value; }

        public string VmID { get => _VmID; set => _VmID = value; }

        /// <summary>
        /// A plain int, unlike the bool? members. An unset value reads as 0 and cannot be told
        /// apart from a real ID of 0.
        /// </summary>
        public int VmTreenodeItemID { get => _VmTreenodeItemID; set => _VmTreenodeItemID = value; }

        public bool? HighlyAvailable { get => _HighlyAvailable; set => _HighlyAvailable = value; }

        public string HostName { get => _HostName; set => _HostName = value; }

        /// <summary>
        /// HINT: an additional information for HOSTS, because VMM allows VMS and Hosts with the same name
        /// </summary>
        public string HostId { get => _HostId; set => _HostId = value; }

        /// <summary>
        /// HostType starts as the zero value of VEStructureTypes until assigned, so an unset host
        /// type is indistinguishable from whichever member has value 0.
        /// </summary>
        public VEStructureTypes HostType { get => _HostType; set => _HostType = value; }

        /// <summary>
        /// A plain string with no format check. A null value means no path was supplied.
        /// </summary>
        public string StoragePath { get => _StoragePath; set => _StoragePath = value; }

        public bool? AddToStandardPlacementPaths { get => _AddToStandardPlacementPaths; set => _AddToStandardPlacementPaths = value; }

        /// <summary>
        /// Same tri-state as HighlyAvailable: null records no decision, while true or false records
        /// an explicit choice.
        /// </summary>
        public bool? StartVMAfterDeployment { get => _StartVMAfterDeployment; set => _StartVMAfterDeployment = value; }

        /// <summary>
        /// The setter stores the caller's list reference without copying it. Later changes the
        /// caller makes to that list are therefore visible through this property, and the reverse
        /// is also true.
        /// </summary>
        public List<VENetworkAdapter> Networks { get => _Networks; set => _Networks = value; }

        /// <summary>
        /// Null means no UseLan choice was recorded, so a reader can fall back to another setting
        /// in that case.
        /// </summary>
        public bool? UseLan { get => _UseLan; set => _UseLan = value; }
        #endregion
    }

    /// <summary>
    /// HINT:     The values for scripting with ErrorAction parameter in powershell commands
    ///           mostly used in Remove-VMCommand / Remove-VMSnapshot command     -Force -ErrorAction SilentlyContinue
    /// </summary>
    public class ErrorActionValues {
        /// <summary>
        /// The six values match the names of PowerShell's ActionPreference enumeration, which
        /// -ErrorAction binds to. Inserted as text into a command, they need no quoting because
        /// none contains spaces.
        /// </summary>
        public const string Continue = "Continue";
        public const string Ignore = "Ignore";
        public const string Inquire = "Inquire";
        public const string SilentlyContinue = "SilentlyContinue";
        public const string Stop = "Stop";
        public const string Suspend = "Suspend";
    }

    /// <summary>
    /// Settings helper tied to one environment type. The constructor forwards the database index
    /// and data access object to VESettingsHelper together with the fixed
    /// VirtualEnvironmentType.VMM2012R2, then copies one optional setting into
    /// RunningTaskFollowUpScript.
    /// </summary>
    public class MSHSettingsHelper : VESettingsHelper {
        /// <summary>
        /// Assigned in the constructor before any lookup, so a missing setting gives an empty
        /// string rather than null.
        /// </summary>
        private string _RunningTaskFollowUpScript;
     
        /// <summary>
        /// The setter is public, so the value read at construction can be replaced later. Nothing
        /// in this class reloads it from the settings.
        /// </summary>
        public string RunningTaskFollowUpScript { get => _RunningTaskFollowUpScript; set => _RunningTaskFollowUpScript = value; }

        /// <summary>
        /// C# runs the base constructor first, so VESettingValues is read only after
        /// VESettingsHelper's constructor has run with this vmDBIndex and dataAccess.
        /// </summary>
        public MSHSettingsHelper(int vmDBIndex, IDataAccess dataAccess ) : base( vmDBIndex, dataAccess, VirtualEnvironmentType.VMM2012R2  ) {
            RunningTaskFollowUpScript = string.Empty;
            // The key check keeps an absent setting away from the indexer. With no
            // MSHRunningTaskFollowUpScript entry the property stays empty; with an entry, its
            // stored text is copied as is.
            if ( VESettingValues.ContainsKey( VESettings.MSHRunningTaskFollowUpScript )) {
                RunningTaskFollowUpScript = VESettingValues[VESettings.MSHRunningTaskFollowUpScript];
            }
        }

    }
    /// <summary>
    /// This class provides the values of each VMM Host and is the basis for monitoring in Powershell and other collections
    /// </summary>
    public class MSHHostPerf {
        /// <summary>
        /// Every reading is nullable, so a metric that was not delivered stays null instead of
        /// looking like a zero reading.
        /// </summary>
        private long? _CPU;
        private long? _DiskUsage;
        private string _ID;
        private long? _InstanceNumber;
        private bool? _IsViewOnly;
        /// <summary>
        /// Null until a timestamp is supplied. No time zone handling is done here, so the value is
        /// stored exactly as given.
        /// </summary>
        private DateTime? _LastUpdatedTimestamp;
        private long? _Memory;
        private long? _NetworkUsage;

        public long? CPU { get => _CPU; set => _CPU = value; }

        public long? DiskUsage { get => _DiskUsage; set => _DiskUsage = value; }

        public string ID { get => _ID; set => _ID = value; }

        public long? InstanceNumber { get => _InstanceNumber; set => _InstanceNumber = value; }

        public bool? IsViewOnly { get => _IsViewOnly; set => _IsViewOnly = value; }

        public DateTime? LastUpdatedTimestamp { get => _LastUpdatedTimestamp; set => _LastUpdatedTimestamp = value; }

        public long? Memory { get => _Memory; set => _Memory = value; }

        public long? NetworkUsage { get => _NetworkUsage; set => _NetworkUsage = value; }

        /// <summary>
        /// Setting every property to null repeats what C# already does for nullable and reference
        /// fields. A fresh instance therefore reports no readings and no ID until it is filled.
        /// </summary>
        public MSHHostPerf() {
            CPU = null;
            DiskUsage = null;
            ID = null;
            InstanceNumber = null;
            IsViewOnly = null;
            LastUpdatedTimestamp = null;
            Memory = null;
            NetworkUsage = null;
        }
    }


    /// <summary>
    /// This class provides all Properties for SAN-Storage
    /// </summary>
    public class MSHIHostStorage
    {
        /// <summary>
        /// All values come in through the setters. The parameterless constructor leaves every field
        /// at its default, so strings and the array are null and the ulong? and bool? fields are
        /// null.
        /// </summary>
        private string _ID;
        private string _Name;
       
        /// <summary>
        /// Capacity and FreeSpace are unsigned and nullable: null means not reported, and negative
        /// sizes cannot be held. Nothing here checks that FreeSpace stays within Capacity.
        /// </summary>
        private ulong? _Capacity;
        private ulong? _FreeSpace;
        private bool? _IsAvailableForPlacement;
        /// <summary>
        /// The setter stores the array reference it is given, so this object and the caller share
        /// one array, and element changes on either side are seen by both.
        /// </summary>
        private string[] _MountPoints;
        private string _StorageVolumeID;

        public MSHIHostStorage() { }

        public string ID { get => _ID; set => _ID = value; }

        public string Name { get => _Name; set => _Name = value; }

        public ulong? Capacity { get => _Capacity; set => _Capacity = value; }

        public ulong? FreeSpace { get => _FreeSpace; set => _FreeSpace = value; }

        public bool? IsAvailableForPlacement { get => _IsAvailableForPlacement; set => _IsAvailableForPlacement = value; }

        public string[] MountPoints { get => _MountPoints; set => _MountPoints = value; }

        /// <summary>
        /// A plain string kept beside ID; this class does not tie the two together or check that
        /// either is set.
        /// </summary>
        public string StorageVolumeID { get => _StorageVolumeID; set => _StorageVolumeID = value; }

       
    }

    /// <summary>
    /// Two-string carrier with a parameterless constructor. Description and ErrorInfo both stay
    /// null until set, so a reader has to expect null for either one.
    /// </summary>
    public class MSHSANErrorDescription
    {
        private string _Description;
        private string _ErrorInfo;

        public MSHSANErrorDescription() { }

        public string Description { get => _Description; set => _Description = value; }

        public string ErrorInfo { get => _ErrorInfo; set => _ErrorInfo = value; }
    }
}
