namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed platform kinds; all six Microsoft-side names alias value 3.
	/// </summary>
	public enum VirtualEnvironmentType : byte
	{
		None = 0,
		VMware = 1,
		Citrix = 2,
		Microsoft = 3,
		MSH = Microsoft,
		HyperV = Microsoft,
		Hyper_V = Microsoft,
		MicrosoftSCVMM = Microsoft,
		VMM2012R2 = Microsoft
	}
}
