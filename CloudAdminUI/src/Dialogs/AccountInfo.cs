using System;

namespace CloudAdminUI.Dialogs
{
    /// <summary>
    /// A local Windows account as pasted into DialogLocalAccountInfo: the Base64 of this object
    /// serialized as XML.
    /// </summary>
    [Serializable]
    public class AccountInfo
    {
        public string DisplayName { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string Sid { get; set; } = string.Empty;
    }
}
