namespace prileno.cysaNex
{
	/// <summary>
	/// VMware versions start at 100 and Hyper-V at 200, so the platform can be read from the
	/// hundreds digit.
	/// </summary>
	public enum VirtualHardwareVersion
	{
		Unknown = 0,

		// VMware Virtual Hardware versions
		EsxVmVersion4 = 100,
		EsxVmVersion7 = 101,
		EsxVmVersion8 = 102,
		EsxVmVersion9 = 103,
		EsxVmVersion10 = 104,

		// HyperV Virtual Hardware versions
		HyperVGeneration1 = 200,
		/// <summary>
		/// The member name is spelled HyperVGenertaion2; references must match it.
		/// </summary>
		HyperVGenertaion2 = 201,
		MSH_Generation_1 = HyperVGeneration1,
		MSH_Generation_2 = HyperVGenertaion2
	}
}
