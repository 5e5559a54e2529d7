namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed versions: VMware releases 1–8 in ascending order, Citrix at 81, Microsoft at
	/// 161.
	/// </summary>
	public enum VirtualEnvironmentVersion : byte
	{
		Unknown = 0,
		VMware_2_5_0 = 1,
		VMware_3_5_0 = 2,
		VMware_4_0_0 = 3,
		VMware_4_1_0 = 4,
		VMware_5_0_0 = 5,
		VMware_5_1_0 = 6,
		VMware_5_5_0 = 7,
		VMware_6_0_0 = 8,
		Citrix = 81,
		Microsoft = 161
	}
}
