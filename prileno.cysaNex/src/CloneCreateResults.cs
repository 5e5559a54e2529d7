namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed clone outcomes: missing prerequisites or a wrong power state at 1–6, success at
	/// 100, failures at 250 and 251.
	/// </summary>
	public enum CloneCreateResults : byte
	{
		UnKnown = 0,
		DatastoreMissing = 1,
		ParentFolderMissing = 2,
		ResourcePoolMissing = 3,
		PermissionMissing = 4,
		SourceVMMissing = 5,
		WrongPowerState = 6,
		Complete = 100,
		ErrorOccurred = 250,
		ConnectionFailed = 251
	}
}
