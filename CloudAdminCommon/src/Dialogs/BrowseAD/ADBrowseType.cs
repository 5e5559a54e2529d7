namespace CloudAdminCommon.Dialogs.BrowseAD
{
    /// <summary>What the account browser looks for.</summary>
    public enum ADBrowseType
    {
        /// <summary>Any account of the domain (users and groups).</summary>
        Domain,
        Group,
        User
    }
}
