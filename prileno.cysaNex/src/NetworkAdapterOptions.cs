/*
 * Holds the settings of one virtual machine network adapter and turns them into, and back from, a
 * single string whose fields are joined by the µ separator. ToString writes the five adapter
 * fields. It can then add the network's name, identifier and display name, its type, one logical
 * network or subnet, and one VLAN entry, giving 5, 8, 9, 13 or 16 fields. FromString accepts
 * exactly those counts and rebuilds the same nested network items; any other count leaves the
 * object as Clear set it. Copy duplicates the adapter and hands the network to that item's own
 * Copy method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.cysaNex
{
    /// <summary>
    /// Parameter collection for VM Network Adapters
    /// </summary>
    public class NetworkAdapterOptions
    {
        // Separator for serializing
        private const char PROPERTIES_SEPARATOR = 'µ';

        // Persistent in serializing

        // VMware only
        public NetworkControllerTypes AdapterType;
        /// <summary>
        /// These three flags are stored as fields 1 to 3 through the paired BooleanToString and
        /// StringToBoolean helpers, and MACAddress as field 4 verbatim.
        /// </summary>
        public bool ConnectAtPowerOn;
        public bool WakeOnLanEnabled;
        public bool UseMACAddress;
        public string MACAddress;

        // All Environments
        public VEStructureItem Network;

        // Constructors
        public NetworkAdapterOptions()
        {
            // Clear gives every field a defined value: no adapter type, false flags, an empty MAC
            // address and no network.
            Clear();
        }

        public NetworkAdapterOptions(string SerializedClass)
        {
            // FromString clears first, so a null, empty or unrecognised string yields the same
            // state as the parameterless constructor.
            FromString(SerializedClass);
        }

        // String Converters
        public void FromString(string SerializedClass)
        {
            // Clear Parameters
            Clear();

            // Full-Version
            if (!string.IsNullOrEmpty(SerializedClass))
            {
                // Separate String by Separator-Char
                string[] fields;
                // No stored value, such as a name or MAC address, may contain the separator: an
                // extra occurrence changes the field count, so the string is either ignored or its
                // fields are read from the wrong positions.
                fields = SerializedClass.Split(PROPERTIES_SEPARATOR);
                // Check Count of String-Array
                if ((fields.Length == 5) | (fields.Length == 8) | (fields.Length == 9) | (fields.Length == 13) | (fields.Length == 16))
                {
                    // Save Properties to Temp
                    AdapterType = (NetworkControllerTypes)System.Convert.ToByte(fields[0]);
                    // Fields 0 to 4 are read for every accepted count; field 0 holds the adapter
                    // type as a decimal number and must fit in a byte, otherwise Convert.ToByte
                    // throws.
                    ConnectAtPowerOn = VELogicHelperClass.StringToBoolean(fields[1]);
                    WakeOnLanEnabled = VELogicHelperClass.StringToBoolean(fields[2]);
                    UseMACAddress = VELogicHelperClass.StringToBoolean(fields[3]);
                    MACAddress = fields[4];

                    // Create VMNetworkCard
                    if ((fields.Length == 5) | (fields.Length == 13) | ((fields.Length == 16)))
                    {
                        // Empty Network
                        if (fields.Length == 5)
                        {
                            // Five fields mean the adapter was written without a network, so
                            // Network stays null.
                            Network = null;
                            return;
                        }

                        // Create Network
                        VEStructureTypes NetworkType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), fields[8]));
                        // Fields 5, 6 and 7 are name, identifier and display name in that order;
                        // field 8 holds the type by name, as ToString writes it, though Enum.Parse
                        // also accepts a numeric string.
                        VEStructureItem NetworkLevel01 = new VEStructureItem(fields[5], fields[6], NetworkType);
                        NetworkLevel01.DisplayName = fields[7];

                        // Create Logical Network / Subnet
                        VEStructureTypes SubTypeLevel02 = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), fields[12]));
                        // Fields 9, 10 and 12 give the second level's name, identifier and type,
                        // laid out in the same order as the first level.
                        VEStructureItem NetworkSubLevel02 = new VEStructureItem(fields[9], fields[10], SubTypeLevel02);
                        // The sub-item is attached according to its own type: a LogicalNetwork
                        // becomes the network's LogicalNetwork, a SubNet becomes the only entry of
                        // a new Subnets list keyed by identifier, and any other type is built but
                        // attached nowhere.
                        if (SubTypeLevel02 == VEStructureTypes.LogicalNetwork)
                        {
                            NetworkLevel01.LogicalNetwork = NetworkSubLevel02;
                        }
                        else if (SubTypeLevel02 == VEStructureTypes.SubNet)
                        {
                            NetworkLevel01.Subnets = new SortedList<string, VEStructureItem>();
                            NetworkLevel01.Subnets.Add(NetworkSubLevel02.Identifier, NetworkSubLevel02);
                        }

                        // Create VLANs
                        if (fields.Length == 16)
                        {
                            // Create List
                            VESubnetVLan NewVLan = new VESubnetVLan();

                            // Add Properties
                            NewVLan.Subnet = fields[13];

                            // Add VLanId
                            int VlanId = -1;
                            int SecondaryVlanId = -1;
                            // A VLAN id that is not an integer becomes 0; only a value above 0
                            // switches the VLAN on, so a stored -1 or 0 leaves IsVLanEnabled
                            // untouched here.
                            if (int.TryParse(fields[14], out VlanId))
                            {
                                NewVLan.VLanID = VlanId;
                            }
                            else
                            {
                                NewVLan.VLanID = 0;
                            }

                            if (NewVLan.VLanID > 0)
                            {
                                NewVLan.IsVLanEnabled = true;
                            }

                            // Add secondary VLanID
                            if (int.TryParse(fields[15], out SecondaryVlanId))
                            {
                                // The secondary id follows the same rule: unparsable text becomes
                                // 0, and only values above 0 enable it.
                                NewVLan.SecondaryVLanID = SecondaryVlanId;
                            }
                            else
                            {
                                NewVLan.SecondaryVLanID = 0;
                            }

                            if (NewVLan.SecondaryVLanID > 0)
                            {
                                NewVLan.IsSecondaryVLanEnabled = true;
                            }


                            // Add List with VLan Info
                            NetworkSubLevel02.SubnetVLans = new System.Collections.Generic.List<VESubnetVLan>();
                            // The VLAN list hangs on the second-level item, where ToString reads
                            // its first entry back.
                            NetworkSubLevel02.SubnetVLans.Add(NewVLan);
                        }


                        // Save Network
                        Network = NetworkLevel01;
                    }
                    else if (fields.Length == 9)
                    {
                        // Create Network
                        VEStructureTypes NetworkType = (VEStructureTypes)Conversions.ToInteger(Enum.Parse(typeof(VEStructureTypes), fields[8]));
                        // Nine fields carry a network with an explicit type but no second level.
                        Network = new VEStructureItem(fields[5], fields[6], NetworkType);
                        Network.DisplayName = fields[7];
                    }
                    else
                    {
                        // Create Network
                        Network = new VEStructureItem(fields[5], fields[6], VEStructureTypes.Network);
                        // Eight fields mean ToString left out the type because it was Network, so
                        // that type is restored here.
                        Network.DisplayName = fields[7];
                    }
                }
            }
        }

        // helper
        public void Clear()
        {
            // Local Parameters
            AdapterType = NetworkControllerTypes.None;
            ConnectAtPowerOn = false;
            MACAddress = string.Empty;
            Network = null;
            UseMACAddress = false;
            WakeOnLanEnabled = false;
        }

        // helper
        public NetworkAdapterOptions Copy()
        {
            // The new instance starts cleared, so a null Network stays null without an else
            // branch.
            NetworkAdapterOptions copy = new NetworkAdapterOptions();
            copy.AdapterType = AdapterType;
            copy.ConnectAtPowerOn = ConnectAtPowerOn;
            copy.MACAddress = MACAddress;

            // Check if available
            if (Network != null)
            {
                // Network is duplicated through its own Copy method rather than shared with the
                // original.
                copy.Network = Network.Copy();
            }
            copy.UseMACAddress = UseMACAddress;
            copy.WakeOnLanEnabled = WakeOnLanEnabled;
            return copy;
        }

        // get Information as ToString Value (i.e. for DB Storage)
        public override string ToString()
        {
            // Create Properties-Scheme
            StringBuilder builder = new StringBuilder();
            // The "d" format writes the adapter type as its number, matching the Convert.ToByte
            // read in FromString.
            builder.Append(AdapterType.ToString("d"));
            builder.Append(PROPERTIES_SEPARATOR + VELogicHelperClass.BooleanToString(ConnectAtPowerOn));
            builder.Append(PROPERTIES_SEPARATOR + VELogicHelperClass.BooleanToString(WakeOnLanEnabled));
            builder.Append(PROPERTIES_SEPARATOR + VELogicHelperClass.BooleanToString(UseMACAddress));
            builder.Append(PROPERTIES_SEPARATOR + MACAddress);
            // Without a network the result has exactly five fields, which FromString reads back as
            // a null Network.
            if (Network != null)
            {
                // Network-Level 1
                builder.Append(PROPERTIES_SEPARATOR + Network.Name);
                builder.Append(PROPERTIES_SEPARATOR + Network.Identifier);
                builder.Append(PROPERTIES_SEPARATOR + Network.DisplayName);

                // If Network has type of Sub-Network or LOGICAL_NETWORK
                if (Network.LogicalNetwork != null)
                {
                    // The network's type comes before the second level; with the four sub-item
                    // fields this gives 13 fields, or 16 when a VLAN follows.
                    builder.Append(PROPERTIES_SEPARATOR + Network.MyType.ToString());
                    VEStructureItem NetworkSubnet = Network.LogicalNetwork;

                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.Name);
                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.Identifier);
                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.DisplayName);
                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.MyType.ToString());

                    // Save VLanInfo in List, FROM XenServer
                    if ((NetworkSubnet.SubnetVLans != null) && (NetworkSubnet.SubnetVLans.Count > 0))
                    {
                        // Only the first VLAN entry is stored; its id and secondary id are written
                        // as integers, which FromString parses again.
                        VESubnetVLan VLanInfo = NetworkSubnet.SubnetVLans[0];
                        builder.Append(PROPERTIES_SEPARATOR + VLanInfo.Subnet);
                        builder.Append(PROPERTIES_SEPARATOR + VLanInfo.VLanID.ToString());
                        builder.Append(PROPERTIES_SEPARATOR + VLanInfo.SecondaryVLanID.ToString());
                    }
                }
                else if ((Network.Subnets != null) && (Network.Subnets.Count > 0))
                {
                    builder.Append(PROPERTIES_SEPARATOR + Network.MyType.ToString());
                    // With no logical network, the subnet at the first key is written; SortedList
                    // keeps its keys sorted, so this is the lowest identifier, and further subnets
                    // are not stored.
                    VEStructureItem NetworkSubnet = Network.Subnets[Network.Subnets.Keys[0]];

                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.Name);
                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.Identifier);
                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.DisplayName);
                    builder.Append(PROPERTIES_SEPARATOR + NetworkSubnet.MyType.ToString());

                    // Save VLanInfo in List, FROM Esx
                    if ((NetworkSubnet.SubnetVLans != null) && (NetworkSubnet.SubnetVLans.Count > 0))
                    {
                        // These are the same three VLAN fields as in the logical network branch,
                        // so both branches produce the 16-field layout.
                        VESubnetVLan VLanInfo = NetworkSubnet.SubnetVLans[0];
                        builder.Append(PROPERTIES_SEPARATOR + VLanInfo.Subnet);
                        builder.Append(PROPERTIES_SEPARATOR + VLanInfo.VLanID.ToString());
                        builder.Append(PROPERTIES_SEPARATOR + VLanInfo.SecondaryVLanID.ToString());
                    }
                }
                else if (Network.MyType != VEStructureTypes.Network)
                {
                    // Append Type
                    builder.Append(PROPERTIES_SEPARATOR + Network.MyType.ToString());
                }
            }

            // Returning String
            return builder.ToString();
        }
    }
}
