using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Captions of the custom fields of connections and credentials, and which syncs fill them (EnvironmentSettings_CustomFields).
    /// </summary>
    [Serializable]
    public class ConnectionCustomFieldsSettings
    {
        public string Custom1Text { get; set; } = string.Empty;
        public string Custom2Text { get; set; } = string.Empty;
        public string Custom3Text { get; set; } = string.Empty;
        public string CustomCred1Text { get; set; } = string.Empty;
        public string CustomCred2Text { get; set; } = string.Empty;
        public string CustomCred3Text { get; set; } = string.Empty;
        public bool UseForADSync { get; set; }
        public bool UseForESXSync { get; set; }
        public bool UseForPassManSync { get; set; }
    }
}
