using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the VirtualNetworkAdapter type.
    /// </summary>
    internal class VirtualNetworkAdapterPropertyNames
    {
        /// <summary>
        /// The Accessibility property of the System.Object type.
        /// </summary>
        public const String Accessibility = "Accessibility";
        /// <summary>
        /// The AddedTime property of the System.Object type.
        /// </summary>
        public const String AddedTime = "AddedTime";
        /// <summary>
        /// The Description property of the System.Object type.
        /// </summary>
        public const String Description = "Description";
        /// <summary>
        /// The DeviceID property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String DeviceID = "DeviceID";
        /// <summary>
        /// The Enabled property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String Enabled = "Enabled";
        /// <summary>
        /// The EthernetAddress property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String EthernetAddress = "EthernetAddress";
        /// <summary>
        /// The EthernetAddressType property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String EthernetAddressType = "EthernetAddressType";
        /// <summary>
        /// The GuestIPNetworkVirtualizationUpdatesEnabled property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String GuestIPNetworkVirtualizationUpdatesEnabled = "GuestIPNetworkVirtualizationUpdatesEnabled";
        /// <summary>
        /// The ID property of the System.Object type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The IPv4Addresses property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String IPv4Addresses = "IPv4Addresses";
        /// <summary>
        /// The IPv4AddressType property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String IPv4AddressType = "IPv4AddressType";
        /// <summary>
        /// The IPv6Addresses property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String IPv6Addresses = "IPv6Addresses";
        /// <summary>
        /// The IPv6AddressType property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String IPv6AddressType = "IPv6AddressType";
        /// <summary>
        /// The IsFullyCached property of the System.Object type.
        /// </summary>
        public const String IsFullyCached = "IsFullyCached";
        /// <summary>
        /// The IsUsedForHostManagement property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String IsUsedForHostManagement = "IsUsedForHostManagement";
        /// <summary>
        /// The IsViewOnly property of the System.Object type.
        /// </summary>
        public const String IsViewOnly = "IsViewOnly";
        /// <summary>
        /// The LogicalNetwork property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String LogicalNetwork = "LogicalNetwork";
        /// <summary>
        /// The LogicalSwitch property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String LogicalSwitch = "LogicalSwitch";
        /// <summary>
        /// The MACAddress property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String MACAddress = "MACAddress";
        /// <summary>
        /// The MACAddressesSpoofingEnabled property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String MACAddressesSpoofingEnabled = "MACAddressesSpoofingEnabled";
        /// <summary>
        /// The MACAddressSpoofingEnabled property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String MACAddressSpoofingEnabled = "MACAddressSpoofingEnabled";
        /// <summary>
        /// The MACAddressType property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String MACAddressType = "MACAddressType";
        /// <summary>
        /// The MarkedForDeletion property of the System.Object type.
        /// </summary>
        public const String MarkedForDeletion = "MarkedForDeletion";
        /// <summary>
        /// The ModifiedTime property of the System.Object type.
        /// </summary>
        public const String ModifiedTime = "ModifiedTime";
        /// <summary>
        /// The MostRecentTask property of the System.Object type.
        /// </summary>
        public const String MostRecentTask = "MostRecentTask";
        /// <summary>
        /// The MostRecentTaskIfLocal property of the System.Object type.
        /// </summary>
        public const String MostRecentTaskIfLocal = "MostRecentTaskIfLocal";
        /// <summary>
        /// The Name property of the System.Object type.
        /// </summary>
        public const String Name = "Name";
        /// <summary>
        /// The ObjectType property of the System.Object type.
        /// </summary>
        public const String ObjectType = "ObjectType";
        /// <summary>
        /// The PerfNetworkKBytesRead property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String PerfNetworkKBytesRead = "PerfNetworkKBytesRead";
        /// <summary>
        /// The PerfNetworkKBytesWrite property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String PerfNetworkKBytesWrite = "PerfNetworkKBytesWrite";
        /// <summary>
        /// The PhysicalAddress property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String PhysicalAddress = "PhysicalAddress";
        /// <summary>
        /// The PhysicalAddressType property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String PhysicalAddressType = "PhysicalAddressType";
        /// <summary>
        /// The PortClassification property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String PortClassification = "PortClassification";
        /// <summary>
        /// The RequiredBandwidth property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String RequiredBandwidth = "RequiredBandwidth";
        /// <summary>
        /// The ServerConnection property of the System.Object type.
        /// </summary>
        public const String ServerConnection = "ServerConnection";
        /// <summary>
        /// The SlotId property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String SlotId = "SlotId";
        /// <summary>
        /// The TemplateNicName property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String TemplateNicName = "TemplateNicName";
        /// <summary>
        /// The UsesSriov property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String UsesSriov = "UsesSriov";
        /// <summary>
        /// The VirtualNetwork property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VirtualNetwork = "VirtualNetwork";
        /// <summary>
        /// The VirtualNetworkAdapterComplianceErrors property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VirtualNetworkAdapterComplianceErrors = "VirtualNetworkAdapterComplianceErrors";
        /// <summary>
        /// The VirtualNetworkAdapterComplianceStatus property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VirtualNetworkAdapterComplianceStatus = "VirtualNetworkAdapterComplianceStatus";
        /// <summary>
        /// The VirtualNetworkAdapterPortProfileSet property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VirtualNetworkAdapterPortProfileSet = "VirtualNetworkAdapterPortProfileSet";
        /// <summary>
        /// The VirtualNetworkAdapterType property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VirtualNetworkAdapterType = "VirtualNetworkAdapterType";
        /// <summary>
        /// The VLanEnabled property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VLanEnabled = "VLanEnabled";
        /// <summary>
        /// The VLanID property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VLanID = "VLanID";
        /// <summary>
        /// The VMNetwork property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VMNetwork = "VMNetwork";
        /// <summary>
        /// The VMNetworkOptimizationEnabled property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VMNetworkOptimizationEnabled = "VMNetworkOptimizationEnabled";
        /// <summary>
        /// The VMNetworkServiceSetting property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VMNetworkServiceSetting = "VMNetworkServiceSetting";
        /// <summary>
        /// The VMSubnet property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VMSubnet = "VMSubnet";
        /// <summary>
        /// The VmwAdapterIndex property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VmwAdapterIndex = "VmwAdapterIndex";
        /// <summary>
        /// The VMwarePortGroup property of the VirtualNetworkAdapter type.
        /// </summary>
        public const String VMwarePortGroup = "VMwarePortGroup";
    }
}
