namespace CloudAdminCommon.Config
{
    /// <summary>
    /// Protection of an environment file as the 2012 version stored it (taken over by the
    /// upgrade).
    /// </summary>
    public enum EnvironmentProtection
    {
        Standard,
        Password,
        WindowsSID
    }
}
