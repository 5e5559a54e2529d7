namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed operation results: failures 1–4, Complete at 100, ErrorOccurred at 250.
	/// </summary>
	public enum VEFunctionsResult : byte
	{
		Unknown = 0,
		ConnectionFailed = 1,
		PermissionFailed = 2,
		PowerStateFailed = 3,
		VMToolsFailed = 4,
		Complete = 100,
		ErrorOccurred = 250
	}
}
