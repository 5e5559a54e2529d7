/*
 * Byte-backed adapter types; SYNTHETIC, EMULATED and Unknown are aliases sharing values 6, 5 and
 * 0.
 */
namespace prileno.cysaNex
{
	public enum NetworkControllerTypes : byte
	{
		None = 0,
		E1000 = 1,
		VMXNET2 = 2,
		VMXNET3 = 3,
		Flexible = 4,
		HyperVLegacy = 5,
		HyperV = 6,
		E1000e = 7,
		VMXNET = 8,
		SYNTHETIC = HyperV,
		EMULATED = HyperVLegacy,
		Unknown = None
	}
}
