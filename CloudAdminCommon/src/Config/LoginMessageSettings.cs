using System;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Message every user must accept after logging on to the environment
    /// (EnvironmentSettings_LoginMessage).
    /// </summary>
    [Serializable]
    public class LoginMessageSettings
    {
        public bool ShowMessage { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
    }
}
