namespace CloudAdminDataAccess
{
    /// <summary>
    /// How a database environment signs in to its server. The SQLAUTH_ names are the ones of the
    /// older environment settings.
    /// </summary>
    public enum SqlAuthTypes
    {
        WindowsAuthentication = 0,
        SqlAuthentication = 1,
        AzureActiveDirInt = 2,
        AzureActiveDirPassword = 3,
        AzureActiveDirDevice = 4,
        AzureAD_manual = 5,
        OAuth2_AAD_Service_Principal = 6,
        SQLAUTH_NONE = 7,
        SQLAUTH_SYSTEM_INTEGRATED = 8,
        SQLAUTH_SQLEXPRESS_SPECIFIED = 9,

        SQLAUTH_INTEGRATED = WindowsAuthentication,
        SQLAUTH_SPECIFIED = SqlAuthentication,
        SQLAUTH_AZUREAD_INTEGRATED = AzureActiveDirInt,
        SQLAUTH_AZUREAD_PASSWORD = AzureActiveDirPassword
    }
}
