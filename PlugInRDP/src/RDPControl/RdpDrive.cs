using System;
using MSTSCLib;

namespace PlugInRDP.RDPControl
{
	/// <summary>
	/// A local drive offered to the remote session, stored with the connection's local resources:
	/// the drive's name (as the RDP control names it, or as a .rdp file lists it) and whether it
	/// is redirected.
	/// </summary>
	[Serializable]
	public class RdpDrive
	{
		public RdpDrive()
		{
		}

		public RdpDrive(string name, bool redirect, int index)
		{
			Name = name;
			Redirect = redirect;
		}

		/// <summary>The drive at that index of the RDP control's drive collection.</summary>
		public RdpDrive(IMsRdpDrive drive, int index)
			: this(drive.Name.Replace("\0", ""), drive.RedirectionState, index)
		{
		}

		public string Name { get; set; }

		public bool Redirect { get; set; }
	}
}
