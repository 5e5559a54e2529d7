using System;

namespace prileno.cysaNex.vMSH
{
    /// <summary>
    /// A helper class for referencing the valid property names defined on the SubnetVLan type.
    /// </summary>
    internal class SubnetVLanPropertyNames
    {
        /// <summary>
        /// The ID property of the SubnetVLan type.
        /// </summary>
        public const String ID = "ID";
        /// <summary>
        /// The IsAssignedToVMSubnet property of the SubnetVLan type.
        /// </summary>
        public const String IsAssignedToVMSubnet = "IsAssignedToVMSubnet";
        /// <summary>
        /// The IsSecondaryVLanEnabled property of the SubnetVLan type.
        /// </summary>
        public const String IsSecondaryVLanEnabled = "IsSecondaryVLanEnabled";
        /// <summary>
        /// The IsVLanEnabled property of the SubnetVLan type.
        /// </summary>
        public const String IsVLanEnabled = "IsVLanEnabled";
        /// <summary>
        /// The SecondaryVLanID property of the SubnetVLan type.
        /// </summary>
        public const String SecondaryVLanID = "SecondaryVLanID";
        /// <summary>
        /// The Subnet property of the SubnetVLan type.
        /// </summary>
        public const String Subnet = "Subnet";
        /// <summary>
        /// The SupportsDHCP property of the SubnetVLan type.
        /// </summary>
        public const String SupportsDHCP = "SupportsDHCP";
        /// <summary>
        /// The VLanID property of the SubnetVLan type.
        /// </summary>
        public const String VLanID = "VLanID";
    }
}
