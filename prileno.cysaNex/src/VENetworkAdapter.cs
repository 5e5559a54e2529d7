using System;
using prileno.welroNo.Networking;

namespace prileno.cysaNex
{
    /// <summary>
    /// Describes a Virtual Environment Network Adapter.
    /// </summary>
    [Serializable]
    public class VENetworkAdapter : NetworkAdapter, ICloneable
    {

        #region Public Class Members

        /// <summary>
        /// The type of the network controller
        /// </summary>
        public NetworkControllerTypes NetWorkControllerType;
        /// <summary>
        /// The adapter is connected when the VM starts
        /// </summary>
        public bool StartConnected;
        /// <summary>
        /// Wake on LAN is enabled
        /// </summary>
        public bool WakeOnLanEnabled;
        /// <summary>
        /// A manually assigned MAC address is used
        /// </summary>
        public bool UseManualMacAddress;
        /// <summary>
        /// The name of the connected network
        /// </summary>
        public string NetworkName;
        /// <summary>
        /// The identifier of the connected network
        /// </summary>
        public string NetworkId;
        /// <summary>
        /// The type of the connected network
        /// </summary>
        public VEStructureTypes NetworkType;
        /// <summary>
        /// The adapter identifier in the virtual environment
        /// </summary>
        public string VEAdapterID;
        /// <summary>
        /// The fields from here down are not part of the summarized set; Clear and Clone still
        /// handle each one.
        /// </summary>
        public bool VLanEnabled;
        public int VLanID;
        public string VirtualNetworkName;
        public string LogicalNetworkName;
        public string VMNetworkName;
        public string VMSubnetName;
        public string IPv4AddressType;
        public string IPv6AddressType;

        /// <summary>
        /// Nullable: null means the setting is unknown or not supplied, which is different from
        /// false.
        /// </summary>
        public bool? VMNetworkOptimizationEnabled;
        public bool? MACAddressSpoofingEnabled;
        public bool? GuestIPNetworkVirtualizationUpdatesEnabled;

        public bool PVLanEnabled;
        public int PVLanID;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public VENetworkAdapter()
        {
            // Clear also calls base.Clear, so the inherited adapter fields are reset as well.
            Clear();
        }

        /// <summary>
        /// Clean all Properties
        /// </summary>
        public new void Clear()
        {
            // Declared with new, so it hides the base Clear. A call through a NetworkAdapter
            // reference skips these fields.
            NetWorkControllerType = NetworkControllerTypes.None;
            StartConnected = false;
            WakeOnLanEnabled = false;
            UseManualMacAddress = false;
            NetworkName = string.Empty;
            NetworkId = string.Empty;
            NetworkType = VEStructureTypes.Network;
            VEAdapterID = string.Empty;
            VLanEnabled = false;
            VLanID = 0;
            VirtualNetworkName = string.Empty;
            LogicalNetworkName = string.Empty;
            VMNetworkName = string.Empty;
            VMSubnetName = string.Empty;
            IPv4AddressType = string.Empty;
            IPv6AddressType = string.Empty;

            VMNetworkOptimizationEnabled = null;
            MACAddressSpoofingEnabled = null;
            GuestIPNetworkVirtualizationUpdatesEnabled = null;

            PVLanEnabled = false;
            PVLanID = 0;
            // The base is cleared last, after the fields of this class.
            base.Clear();
        }

        /// <summary>
        /// Returns a Clone of the Current Object
        /// </summary>
        /// <returns>A copy of the objects data</returns>
        public override object Clone()
        {
            // Every inherited field is listed by hand. A field added to NetworkAdapter must be
            // added here too, or the clone silently loses it.
            return new VENetworkAdapter
            {
                NetWorkControllerType = NetWorkControllerType,
                StartConnected = StartConnected,
                WakeOnLanEnabled = WakeOnLanEnabled,
                UseManualMacAddress = UseManualMacAddress,
                NetworkName = NetworkName,
                NetworkId = NetworkId,
                NetworkType = NetworkType,
                DeleteAdapter = DeleteAdapter,
                Description = Description,
                Gateway_v4 = Gateway_v4,
                Gateway_v6 = Gateway_v6,
                Identifier = Identifier,
                IP_v4 = IP_v4,
                IP_v6 = IP_v6,
                MACAddress = MACAddress,
                ObjectID = ObjectID,
                Order = Order,
                Primary = Primary,
                PXE = PXE,
                Status = Status,
                Subnetmask_v4 = Subnetmask_v4,
                Subnetmask_v6 = Subnetmask_v6,
                VEAdapterID = VEAdapterID,
                VLanEnabled = VLanEnabled,
                VLanID = VLanID,
                VirtualNetworkName = VirtualNetworkName,
                LogicalNetworkName = LogicalNetworkName,
                VMNetworkName = VMNetworkName,
                VMSubnetName = VMSubnetName,
                IPv4AddressType = IPv4AddressType,
                IPv6AddressType = IPv6AddressType,

                VMNetworkOptimizationEnabled = VMNetworkOptimizationEnabled,
                MACAddressSpoofingEnabled = MACAddressSpoofingEnabled,
                GuestIPNetworkVirtualizationUpdatesEnabled = GuestIPNetworkVirtualizationUpdatesEnabled,

                PVLanEnabled = PVLanEnabled,
                PVLanID = PVLanID
            };
        }
        #endregion

    }
}
