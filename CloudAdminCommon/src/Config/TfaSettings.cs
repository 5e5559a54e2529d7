using System;
using System.Collections.Generic;

namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Two-factor authentication of the environment (EnvironmentSettings_Tfa).
    /// </summary>
    [Serializable]
    public class TfaSettings
    {
        public enum MethodType
        {
            Pro2FA,
            Okta
        }
        
        public bool Activate2FA { get; set; }
        public MethodType Method { get; set; }
    }
}
