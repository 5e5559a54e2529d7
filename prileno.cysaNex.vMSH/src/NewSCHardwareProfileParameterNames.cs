using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid parameter names defined on NewSCHardwareProfile.
    /// </summary>
    internal class NewSCHardwareProfileParameterNames
    {
        /// <summary>
        /// Idenitifies the BootOrder parameter of NewSCHardwareProfile.
        /// </summary>
        public const String BootOrder = "BootOrder";
        /// <summary>
        /// Idenitifies the CapabilityProfile parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CapabilityProfile = "CapabilityProfile";
        /// <summary>
        /// Idenitifies the CPUCount parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPUCount = "CPUCount";
        /// <summary>
        /// Idenitifies the CPUExpectedUtilizationPercent parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPUExpectedUtilizationPercent = "CPUExpectedUtilizationPercent";
        /// <summary>
        /// Idenitifies the CPULimitForMigration parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPULimitForMigration = "CPULimitForMigration";
        /// <summary>
        /// Idenitifies the CPULimitFunctionality parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPULimitFunctionality = "CPULimitFunctionality";
        /// <summary>
        /// Idenitifies the CPUMaximumPercent parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPUMaximumPercent = "CPUMaximumPercent";
        /// <summary>
        /// Idenitifies the CPUPerVirtualNumaNodeMaximum parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPUPerVirtualNumaNodeMaximum = "CPUPerVirtualNumaNodeMaximum";
        /// <summary>
        /// Idenitifies the CPURelativeWeight parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPURelativeWeight = "CPURelativeWeight";
        /// <summary>
        /// Idenitifies the CPUReserve parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPUReserve = "CPUReserve";
        /// <summary>
        /// Idenitifies the CPUType parameter of NewSCHardwareProfile.
        /// </summary>
        public const String CPUType = "CPUType";
        /// <summary>
        /// Idenitifies the Description parameter of NewSCHardwareProfile.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// Idenitifies the DiskIops parameter of NewSCHardwareProfile.
        /// </summary>
        public const String DiskIops = "DiskIops";
        /// <summary>
        /// Idenitifies the DRProtectionRequired parameter of NewSCHardwareProfile.
        /// </summary>
        public const String DRProtectionRequired = "DRProtectionRequired";
        /// <summary>
        /// Idenitifies the DynamicMemoryBufferPercentage parameter of NewSCHardwareProfile.
        /// </summary>
        public const String DynamicMemoryBufferPercentage = "DynamicMemoryBufferPercentage";
        /// <summary>
        /// Idenitifies the DynamicMemoryEnabled parameter of NewSCHardwareProfile.
        /// </summary>
        public const String DynamicMemoryEnabled = "DynamicMemoryEnabled";
        /// <summary>
        /// Idenitifies the DynamicMemoryMaximumMB parameter of NewSCHardwareProfile.
        /// </summary>
        public const String DynamicMemoryMaximumMB = "DynamicMemoryMaximumMB";
        /// <summary>
        /// Idenitifies the DynamicMemoryMinimumMB parameter of NewSCHardwareProfile.
        /// </summary>
        public const String DynamicMemoryMinimumMB = "DynamicMemoryMinimumMB";
        /// <summary>
        /// Idenitifies the FirstBootDevice parameter of NewSCHardwareProfile.
        /// </summary>
        public const String FirstBootDevice = "FirstBootDevice";
        /// <summary>
        /// Idenitifies the Generation parameter of NewSCHardwareProfile.
        /// </summary>
        public const String Generation = "Generation";
        /// <summary>
        /// Idenitifies the HardwareProfile parameter of NewSCHardwareProfile.
        /// </summary>
        public const String HardwareProfile = "HardwareProfile";
        /// <summary>
        /// Idenitifies the HAVMPriority parameter of NewSCHardwareProfile.
        /// </summary>
        public const String HAVMPriority = "HAVMPriority";
        /// <summary>
        /// Idenitifies the HighlyAvailable parameter of NewSCHardwareProfile.
        /// </summary>
        public const String HighlyAvailable = "HighlyAvailable";
        /// <summary>
        /// Idenitifies the JobGroup parameter of NewSCHardwareProfile.
        /// </summary>
        public const String JobGroup = "JobGroup";
        /// <summary>
        /// Idenitifies the JobVariable parameter of NewSCHardwareProfile.
        /// </summary>
        public const String JobVariable = "JobVariable";
        /// <summary>
        /// Idenitifies the MemoryMB parameter of NewSCHardwareProfile.
        /// </summary>
        public const String MemoryMB = "MemoryMB";
        /// <summary>
        /// Idenitifies the MemoryPerVirtualNumaNodeMaximumMB parameter of NewSCHardwareProfile.
        /// </summary>
        public const String MemoryPerVirtualNumaNodeMaximumMB = "MemoryPerVirtualNumaNodeMaximumMB";
        /// <summary>
        /// Idenitifies the MemoryWeight parameter of NewSCHardwareProfile.
        /// </summary>
        public const String MemoryWeight = "MemoryWeight";
        /// <summary>
        /// Idenitifies the MonitorMaximumCount parameter of NewSCHardwareProfile.
        /// </summary>
        public const String MonitorMaximumCount = "MonitorMaximumCount";
        /// <summary>
        /// Idenitifies the MonitorMaximumResolution parameter of NewSCHardwareProfile.
        /// </summary>
        public const String MonitorMaximumResolution = "MonitorMaximumResolution";
        /// <summary>
        /// Idenitifies the Name parameter of NewSCHardwareProfile.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// Idenitifies the NetworkUtilizationMbps of NewSCHardwareProfile.
        /// </summary>
        public const String NetworkUtilizationMbps = "NetworkUtilizationMbps";
        /// <summary>
        /// Idenitifies the NumaIsolationRequired of NewSCHardwareProfile.
        /// </summary>
        public const String NumaIsolationRequired = "NumaIsolationRequired";
        /// <summary>
        /// Idenitifies the NumLock parameter of NewSCHardwareProfile.
        /// </summary>
        public const String NumLock = "NumLock";
        /// <summary>
        /// Idenitifies the Owner parameter of NewSCHardwareProfile.
        /// </summary>
        public const String Owner = "Owner";
        /// <summary>
        /// Idenitifies the PROTipID parameter of NewSCHardwareProfile.
        /// </summary>
        public const String PROTipID = "PROTipID";
        /// <summary>
        /// Idenitifies the RecoveryPointObjective parameter of NewSCHardwareProfile.
        /// </summary>
        public const String RecoveryPointObjective = "RecoveryPointObjective";
        /// <summary>
        /// Idenitifies the RunAsynchronously parameter of NewSCHardwareProfile.
        /// </summary>
        public const String RunAsynchronously = "RunAsynchronously";
        /// <summary>
        /// Idenitifies the SecureBootEnabled parameter of NewSCHardwareProfile.
        /// </summary>
        public const String SecureBootEnabled = "SecureBootEnabled";
        /// <summary>
        /// Idenitifies the UserRole parameter of NewSCHardwareProfile.
        /// </summary>
        public const String UserRole = "UserRole";
        /// <summary>
        /// Idenitifies the VirtualNumaNodesPerSocketMaximum parameter of NewSCHardwareProfile.
        /// </summary>
        public const String VirtualNumaNodesPerSocketMaximum = "VirtualNumaNodesPerSocketMaximum";
        /// <summary>
        /// Idenitifies the VirtualVideoAdapterEnabled parameter of NewSCHardwareProfile.
        /// </summary>
        public const String VirtualVideoAdapterEnabled = "VirtualVideoAdapterEnabled";
        /// <summary>
        /// Idenitifies the VMMServer parameter of NewSCHardwareProfile.
        /// </summary>
        public const String VMMServer = "VMMServer";
    }
}
