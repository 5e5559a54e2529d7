using CloudAdminCommon.DataObjects;

namespace PlugInKeeper.DataObjects
{
    /// <summary>
    /// Result of a credential lookup in the vault: "!" (found) or "?" (not found), the credential
    /// read, and the error message of a failed lookup.
    /// </summary>
    public class CredReturn
    {
        public string Result { get; set; }
        public CredentialsProperties CredProps { get; set; }
        public string ErrorMessage { get; set; }
    }
}
