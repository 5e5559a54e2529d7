using System;
using MSTSCLib;

namespace PlugInRDP.RDPControl
{
	/// <summary>
	/// A local plug and play device offered to the remote session, stored with the connection's
	/// local resources: the device's instance id (by which the RDP control finds it again), its
	/// name and whether it is redirected.
	/// </summary>
	[Serializable]
	public class RdpDevice
	{
		public RdpDevice()
		{
		}

		/// <summary>The device of the RDP control's device collection at that index.</summary>
		public RdpDevice(IMsRdpDevice device, int index)
		{
			InstanceId = device.DeviceInstanceId;
			Name = device.FriendlyName;
			Redirect = device.RedirectionState;
		}

		public string InstanceId { get; set; }

		public string Name { get; set; }

		public bool Redirect { get; set; }
	}
}
