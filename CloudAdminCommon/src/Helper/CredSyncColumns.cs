namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// The fields of CredSyncParameter a credential sync writes to the credentials.
    /// </summary>
    public class CredSyncColumns
    {
        public bool CredentialName { get; set; }
        public bool CredentialDescription { get; set; }
        public bool CredentialUsername { get; set; }
        public bool CredentialDomain { get; set; }
        public bool CredentialPassword { get; set; }
        public bool CredentialCustom1 { get; set; }
        public bool CredentialCustom2 { get; set; }
        public bool CredentialCustom3 { get; set; }

        /// <summary>
        /// All fields: the password managers deliver each of them.
        /// </summary>
        public static CredSyncColumns GetSyncColumns()
        {
            return new CredSyncColumns
            {
                CredentialName = true,
                CredentialDescription = true,
                CredentialUsername = true,
                CredentialDomain = true,
                CredentialPassword = true,
                CredentialCustom1 = true,
                CredentialCustom2 = true,
                CredentialCustom3 = true
            };
        }
    }
}
