/*
 * Holds one subnet with a primary and a secondary VLAN id, an enable flag for each id, and DHCP
 * and VM-subnet assignment flags. Every constructor chains down to the seven-argument one, which
 * stores the values without checking them. Copy rebuilds the object through that same constructor.
 * ToString shows a VLAN id only when its flag is set.
 */
namespace prileno.cysaNex
{
    public class VESubnetVLan
    {
        #region Properties

        private string _Subnet;

        public string Subnet
        {
            get
            {
                return _Subnet;
            }
            set
            {
                _Subnet = value;
            }
        }

        private int _VLanID;

        public int VLanID
        {
            get
            {
                return _VLanID;
            }
            set
            {
                _VLanID = value;
            }
        }

        /// <summary>
        /// Gives the id even when VLANs are off, so a default object gives "0".
        /// </summary>
        public string VLanIDString
        {
            get
            {
                return VLanID.ToString();
            }
        }

        private int _SecondaryVLanID;

        public int SecondaryVLanID
        {
            get
            {
                return _SecondaryVLanID;
            }
            set
            {
                _SecondaryVLanID = value;
            }
        }

        public string SecondaryVLanIDString
        {
            get
            {
                return SecondaryVLanID.ToString();
            }
        }

        private bool _IsVLanEnabled;

        public bool IsVLanEnabled
        {
            get
            {
                return _IsVLanEnabled;
            }
            set
            {
                _IsVLanEnabled = value;
            }
        }

        private bool _IsSecondaryVLanEnabled;

        public bool IsSecondaryVLanEnabled
        {
            get
            {
                return _IsSecondaryVLanEnabled;
            }
            set
            {
                _IsSecondaryVLanEnabled = value;
            }
        }

        private bool _SupportsDHCP;

        public bool SupportsDHCP
        {
            get
            {
                return _SupportsDHCP;
            }
            set
            {
                _SupportsDHCP = value;
            }
        }
        private bool _IsAssignedToVMSubnet;

        public bool IsAssignedToVMSubnet
        {
            get
            {
                return _IsAssignedToVMSubnet;
            }
            set
            {
                _IsAssignedToVMSubnet = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Empty subnet, VLAN 0 and every flag false; the secondary id is 0 and disabled.
        /// </summary>
        public VESubnetVLan() : this(string.Empty, 0, false, false, false)
        {
        }

        /// <summary>
        /// IsVLanEnabled stays false here, so ToString shows only the subnet even when a nonzero id
        /// is passed.
        /// </summary>
        public VESubnetVLan(string Subnet, int VLanID) : this(Subnet, VLanID, false, false, false, 0, false)
        {
        }

        public VESubnetVLan(string Subnet, int VLanID, bool IsVLanEnabled, bool SupportsDHCP, bool IsAssignedToVMSubnet) : this(Subnet, VLanID, IsVLanEnabled,
            SupportsDHCP, IsAssignedToVMSubnet, 0, false)
        { }

        /// <summary>
        /// Ids are stored as given, with no range check, so 0 and negative values are kept.
        /// </summary>
        public VESubnetVLan(string Subnet, int VLanID, bool IsVLanEnabled, bool SupportsDHCP, bool IsAssignedToVMSubnet,
            int SecondaryVLanID, bool IsSecondaryVLanEnabled)
        {
            this.Subnet = Subnet;
            this.VLanID = VLanID;
            this.SecondaryVLanID = SecondaryVLanID;
            this.IsVLanEnabled = IsVLanEnabled;
            this.IsSecondaryVLanEnabled = IsSecondaryVLanEnabled;
            this.SupportsDHCP = SupportsDHCP;
            this.IsAssignedToVMSubnet = IsAssignedToVMSubnet;
        }

        #endregion

        /// <summary>
        /// The argument order must match the seven-argument constructor: the secondary id and its
        /// flag come after the three primary flags.
        /// </summary>
        public VESubnetVLan Copy()
        {
            return new VESubnetVLan(Subnet, VLanID, IsVLanEnabled, SupportsDHCP, IsAssignedToVMSubnet, SecondaryVLanID, IsSecondaryVLanEnabled);
        }
        public override string ToString()
        {
            string result;
            // The secondary flag is read only when the primary flag is set; with the primary off,
            // a set secondary flag is ignored.
            if (IsVLanEnabled)
            {
                if (IsSecondaryVLanEnabled)
                {
                    result = string.Format("{0}-{1} {2}", Subnet, VLanID, SecondaryVLanID);
                }
                else
                {
                    result = string.Format("{0}-{1}", Subnet, VLanID);
                }
            }
            else
            {
                // Returns the subnet as it is, so the result is null when Subnet was set to null.
                result = Subnet;
            }
            return result;
        }
    }
}
