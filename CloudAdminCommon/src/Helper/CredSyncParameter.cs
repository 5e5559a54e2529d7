namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// A credentials folder or credential of a sync source (CredSyncHelper).
    /// </summary>
    public class CredSyncParameter : SyncObject<CredSyncParameter>
    {
        public string Username { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        /// <summary>Encrypted with vSecureIT2.SetClearTextPassword.</summary>
        public byte[] Password { get; set; }
        /// <summary>The object belongs to the user's personal part of the source; it is stored as a private item.</summary>
        public bool Personal { get; set; }
    }
}
