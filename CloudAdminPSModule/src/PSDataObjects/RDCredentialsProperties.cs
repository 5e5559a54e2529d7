/*
 * Credential data shown to PowerShell; Password stays null unless GetRDCredProps fills it, and
 * PwLastModified defaults to the creation time in UTC.
 */
using System;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDCredentialsProperties {
        public string Username = string.Empty;
        public string Domain = string.Empty;
        public string Password;
        public bool AlwaysPromptForPassword;
        public bool UseLocalComputer;
        public DateTime PwLastModified = DateTime.UtcNow;
    }
}
