namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed disk choice; None is zero, separate from both explicit choices.
	/// </summary>
	public enum VirtualDiskOptions : byte
	{
		None = 0,
		CreateNewVirtualDisk = 1,
		DoNotCreateVirtualDisk = 2
	}
}
