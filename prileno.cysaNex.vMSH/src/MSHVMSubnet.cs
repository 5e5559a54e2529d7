/*
 * Models one subnet of a VM network with a name, identifier, numeric subnet ID, optional logical
 * network definition, a reference to its VMNetwork and a list of VLAN entries. LogicalNetwork is
 * not stored; it is read through VMNetwork each time.
 */
using System.Collections.Generic;
using System.Linq;

namespace prileno.cysaNex.vMSH
{
	public class MSHVMSubnet
	{
		#region Private Fields

		private string _Name;
		private string _ID;
		private MSHLogicalNetworkDefinition _LogicalNetworkDefinition;
		private MSHVMNetwork _VMNetwork;
		private uint _VMSubnetID;
		private List<VESubnetVLan> m_SubnetVLans;

		#endregion

		#region Public Properties

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public MSHLogicalNetworkDefinition LogicalNetworkDefinition
		{
			get { return _LogicalNetworkDefinition; }
			set { _LogicalNetworkDefinition = value; }
		}

		public MSHVMNetwork VMNetwork
		{
			get { return _VMNetwork; }
			set { _VMNetwork = value; }
		}

		public uint VMSubnetID
		{
			get { return _VMSubnetID; }
			set { _VMSubnetID = value; }
		}

		public List<VESubnetVLan> SubnetVLans
		{
			get { return m_SubnetVLans; }
		}

		// The following properties are auto-populated from other related objects.
		public MSHLogicalNetwork LogicalNetwork
		{
			// Returns the owning network's LogicalNetwork, or null when VMNetwork is unset. It can
			// also be null when the network exists but has no logical network assigned.
			get
			{
				if (VMNetwork != null)
				{
					return VMNetwork.LogicalNetwork;
				}
				else
				{
					return null;
				}
			}
		}

		#endregion

		#region Constructors

		public MSHVMSubnet()
			: this(string.Empty, string.Empty)
		{ }
		
		public MSHVMSubnet(string Name, string ID)
		{
			this.Name = Name;
			this.ID = ID;
			LogicalNetworkDefinition = null;
			VMNetwork = null;
			// The subnet ID starts at zero, and being a uint it cannot go negative.
			VMSubnetID = 0;
			m_SubnetVLans = new List<VESubnetVLan>();
		}

		#endregion
	}
}
