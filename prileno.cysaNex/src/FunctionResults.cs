namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed results for general operations: failures 1–5, success at 100, errors at 250 and
	/// 251.
	/// </summary>
	public enum FunctionResults : byte
	{
		Unknown = 0,
		FileNotFound = 1,
		CannotConnectEnvironment = 2,
		VersionNotSupported = 3,
		ConsolePrerequisitesNotInstalled = 4,
		Disconnected = 5,
		Complete = 100,
		ErrorOccurred = 250,
		COMErrorOccurred = 251
	}
}
