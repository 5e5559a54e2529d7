namespace PlugInPasswordstate.DataObjects
{
	/// <summary>
	/// How the sync signs in at Passwordstate. The values are the indexes of the authentication
	/// combo box of the sync page: Windows (a stored credential, "winapi/") first, then the API key ("api/").
	/// </summary>
	public enum PasswordstateAuthTypes
	{
		Windows = 0,
		APIKey = 1
	}

	/// <summary>
	/// The values of PasswordstateSyncProperties.SyncType: the indexes of the sync type combo box
	/// (CredSyncHelper.SetSyncTypeComboBox).
	/// </summary>
	public static class PasswordstateSyncTypes
	{
		/// <summary>The credentials are imported with user, domain and password.</summary>
		public const int PasswordCreateCredential = 0;
	}
}
