namespace prileno.cysaNex
{
	/// <summary>
	/// Byte-backed tools states; zero is NotInstalled, and Unknown is 255, the byte maximum.
	/// </summary>
	public enum VMToolsStatus : byte
	{
		NotInstalled = 0,
		NotRunning = 1,
		ToolsOld = 2,
		ToolsOk = 3,
		Unknown = 255
	}
}
