/*
 * Holds one network adapter's addresses, flags and status as public fields, plus a byte-backed
 * status enum. The constructor runs Clear, which leaves strings empty, numbers zero and flags
 * false except PXE, which starts true. Clone copies all fifteen fields into a fresh adapter and
 * Copy returns that result typed; VirtualMachine copies its adapters this way and keys them by
 * Order.
 */
namespace prileno.welroNo.Networking
{
	public enum ServerNetworkStatus : byte
	{
		UnKnown = 0,
		Available = 1,
		NotAvailable = 2,
		Started = 9,
		Sleeping = 10
	}

	[System.Serializable]
	public class NetworkAdapter : System.ICloneable
	{
		#region Public Fields

		public int Identifier;
		public int ObjectID;
		public int Order;
		public bool Primary;
		public bool PXE;
		public bool DeleteAdapter;
		public string MACAddress;
		public string IP_v4;
		public string Gateway_v4;
		public string Subnetmask_v4;
		public string IP_v6;
		public string Gateway_v6;
		public string Subnetmask_v6;
		public string Description;
		public ServerNetworkStatus Status;
		#endregion
		#region Constructors

		public NetworkAdapter()
		{
			this.Clear();
		}
		#endregion
		#region Methods

		public void Clear()
		{
			this.DeleteAdapter = false;
			this.Description = string.Empty;
			this.Gateway_v4 = string.Empty;
			this.Gateway_v6 = string.Empty;
			this.Identifier = 0;
			this.IP_v4 = string.Empty;
			this.IP_v6 = string.Empty;
			this.MACAddress = string.Empty;
			this.ObjectID = 0;
			this.Order = 0;
			this.Primary = false;
			this.PXE = true;
			this.Status = ServerNetworkStatus.UnKnown;
			this.Subnetmask_v4 = string.Empty;
			this.Subnetmask_v6 = string.Empty;
		}

		/// <summary>
		/// Virtual, but it always builds a base NetworkAdapter, so a subclass that does not
		/// override it gets back a plain NetworkAdapter. Strings are immutable, so copying their
		/// references still yields an independent adapter.
		/// </summary>
		public virtual object Clone()
		{
			NetworkAdapter NICClone = new NetworkAdapter();
			NICClone.DeleteAdapter = this.DeleteAdapter;
			NICClone.Description = this.Description;
			NICClone.Gateway_v4 = this.Gateway_v4;
			NICClone.Gateway_v6 = this.Gateway_v6;
			NICClone.Identifier = this.Identifier;
			NICClone.IP_v4 = this.IP_v4;
			NICClone.IP_v6 = this.IP_v6;
			NICClone.MACAddress = this.MACAddress;
			NICClone.ObjectID = this.ObjectID;
			NICClone.Order = this.Order;
			NICClone.Primary = this.Primary;
			NICClone.PXE = this.PXE;
			NICClone.Status = this.Status;
			NICClone.Subnetmask_v4 = this.Subnetmask_v4;
			NICClone.Subnetmask_v6 = this.Subnetmask_v6;
			return NICClone;
		}

		/// <summary>
		/// Casts the result of Clone, so an override that returns something other than a
		/// NetworkAdapter would make this throw InvalidCastException.
		/// </summary>
		public NetworkAdapter Copy()
		{
			return (NetworkAdapter)this.Clone();
		}
		#endregion
	}
}
