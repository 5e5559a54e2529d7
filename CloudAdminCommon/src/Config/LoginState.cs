namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Outcome of the licence check at login.
    /// </summary>
    public enum LoginState
    {
        Normal,
        LicenseExpired,
        LicenseExpiredRO,
        InvalidLicense
    }
}
