using CloudAdminAPI.DataObjects;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// A credential read from a password manager at connect time: Result "!" when found, "?"
    /// when not (ErrorMessage then tells why), CredProps with what was read.
    /// </summary>
    public class CredReturn
    {
        public string Result { get; set; }

        public CredentialsProperties CredProps { get; set; }

        public string ErrorMessage { get; set; }
    }
}
