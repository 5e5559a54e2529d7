/*
 * Models a virtual machine network: its name, identifier, isolation type, private VLAN flag, an
 * optional parent logical network and a list of subnets. The two-argument constructor forwards to
 * the three-argument one with isolation None, and LogicalNetwork starts null until a caller sets
 * it. A static helper turns an isolation-type text into a NetworkIsolationTypes value.
 */
using System;
using System.Collections.Generic;

namespace prileno.cysaNex.vMSH
{
    public class MSHVMNetwork
    {
		#region Private Fields

		private string _Name;
		private string _ID;
		private NetworkIsolationTypes _IsolationType;
		private bool _IsPrivateVLan;
		private MSHLogicalNetwork _LogicalNetwork;
		private List<MSHVMSubnet> m_VMSubnets;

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

		public NetworkIsolationTypes IsolationType
		{
			get { return _IsolationType; }
			set { _IsolationType = value; }
		}

		public bool IsPrivateVLan
		{
			get { return _IsPrivateVLan; }
			set { _IsPrivateVLan = value; }
		}

		public MSHLogicalNetwork LogicalNetwork
		{
			get { return _LogicalNetwork; }
			set { _LogicalNetwork = value; }
		}

		/// <summary>
		/// The property is read-only: the list is created once in the constructor and is never null
		/// afterwards, but callers add and remove subnets on it directly. Adding a subnet here does
		/// not set that subnet's VMNetwork property, so both sides must be assigned separately.
		/// </summary>
		public List<MSHVMSubnet> VMSubnets
		{
			get { return m_VMSubnets; }
		}

		#endregion

		#region Constructors
		public MSHVMNetwork(string Name,
					string ID)
			: this(Name, ID, NetworkIsolationTypes.None)
		{ }

		public MSHVMNetwork(string Name,
					  string ID,
					  NetworkIsolationTypes IsolationType)
		{
			this.Name = Name;
			this.ID = ID;
			this.IsolationType = IsolationType;
			LogicalNetwork = null;
			m_VMSubnets = new List<MSHVMSubnet>();
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Lowercases the input and compares it ordinally with three lowercased names, so matching
		/// ignores case: "VlanNetwork" becomes "vlannetwork" and yields VLAN. "NoIsolation" maps to
		/// VirtualizationPlatformDefault, not None, and any unmatched text returns None; a null
		/// argument throws at ToLower.
		/// </summary>
		public static NetworkIsolationTypes GetVmNetworkIsolationType(string hypervVmNetworkIsolationType)
		{
			NetworkIsolationTypes networkIsolationType = NetworkIsolationTypes.None;

			string hypervVmNetworkIsolationTypeNormalized = hypervVmNetworkIsolationType.ToLower();
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(hypervVmNetworkIsolationTypeNormalized, "NoIsolation".ToLower(), false) == 0)
			{
				networkIsolationType = NetworkIsolationTypes.VirtualizationPlatformDefault;
			}
			else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(hypervVmNetworkIsolationTypeNormalized, "VLANNetwork".ToLower(), false) == 0)
			{
				networkIsolationType = NetworkIsolationTypes.VLAN;
			}
			else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(hypervVmNetworkIsolationTypeNormalized, "WindowsNetworkVirtualization".ToLower(), false) == 0)
			{
				networkIsolationType = NetworkIsolationTypes.NetworkVirtualization;
			}

			return networkIsolationType;
		}

		#endregion

		}
}
