namespace CloudAdminDataAccess
{
    /// <summary>
    /// What a settings file turned out to be when checked before it is opened.
    /// </summary>
    public enum CheckSettingsTypes
    {
        Unknown,
        Invalid,
        Encrypted,
        CloudAdmin1,
        CloudAdmin2
    }
}
