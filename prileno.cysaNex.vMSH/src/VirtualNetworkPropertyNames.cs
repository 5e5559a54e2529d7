using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the VirtualNetwork type.
    /// </summary>
    internal class VirtualNetworkPropertyNames
    {
        /// <summary>
        /// The BoundToVMHost property of the VirtualNetwork type.
        /// </summary>
        public const String BoundToVMHost = "BoundToVMHost";
        /// <summary>
        /// The Description property of the VirtualNetwork type.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// The HighlyAvailable property of the VirtualNetwork type.
        /// </summary>
        public const String HighlyAvailable = "HighlyAvailable";
        /// <summary>
        /// The HostBoundVlanId property of the VirtualNetwork type.
        /// </summary>
        public const String HostBoundVlanId = "HostBoundVlanId";
        /// <summary>
        /// The ID property of the VirtualNetwork type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The IsFullyCached property of the VirtualNetwork type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsViewOnly property of the VirtualNetwork type.
        /// </summary>
        public const String IsViewOnly = "IsViewOnly";
        /// <summary>
        /// The LogicalNetworks property of the VirtualNetwork type.
        /// </summary>
        public const String LogicalNetworks = "LogicalNetworks";
        /// <summary>
        /// The LogicalSwitch property of the VirtualNetwork type.
        /// </summary>
        public const String LogicalSwitch = "LogicalSwitch";
        /// <summary>
        /// The LogicalSwitchComplianceErrors property of the VirtualNetwork type.
        /// </summary>
        public const String LogicalSwitchComplianceErrors = "LogicalSwitchComplianceErrors";
        /// <summary>
        /// The LogicalSwitchComplianceStatus property of the VirtualNetwork type.
        /// </summary>
        public const String LogicalSwitchComplianceStatus = "LogicalSwitchComplianceStatus";
        /// <summary>
        /// The MarkedForDeletion property of the VirtualNetwork type.
        /// </summary>
        public const String MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// The Name property of the VirtualNetwork type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The NetworkOptimizationAvailable property of the VirtualNetwork type.
        /// </summary>
        public const String NetworkOptimizationAvailable = "NetworkOptimizationAvailable";
        /// <summary>
        /// The NetworkOptimizationCapable property of the VirtualNetwork type.
        /// </summary>
        public const String NetworkOptimizationCapable = "NetworkOptimizationCapable";
        /// <summary>
        /// The ObjectType property of the VirtualNetwork type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The ServerConnection property of the VirtualNetwork type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
        /// <summary>
        /// The VMHost property of the VirtualNetwork type.
        /// </summary>
        public const String VMHost = "VMHost";
        /// <summary>
        /// The VMHostID property of the VirtualNetwork type.
        /// </summary>
        public const String VMHostID = "VMHostID";
        /// <summary>
        /// The VMHostNetworkAdapters property of the VirtualNetwork type.
        /// </summary>
        public const String VMHostNetworkAdapters = "VMHostNetworkAdapters";
        /// <summary>
        /// The VMwarePortGroups property of the VirtualNetwork type.
        /// </summary>
        public const String VMwarePortGroups = "VMwarePortGroups";
    }
}
