/*
 * Kinds of file path parts, with Unspecified at zero and ErrorOccurred at 5.
 */
namespace prileno.cysaNex
{
	public enum VEFilePathPartType
	{
		Unspecified = 0,
		Share = 1,
		DiskVolume = 2,
		Folder = 3,
		File = 4,
		ErrorOccurred = 5
	}
}
