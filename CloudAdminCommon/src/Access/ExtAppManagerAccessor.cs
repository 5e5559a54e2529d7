namespace CloudAdminCommon.Access
{
    /// <summary>The manager of the external applications started from the program.</summary>
    public static class ExtAppManagerAccessor
    {
        public static ExtAppManager ExtAppManager { get; } = new ExtAppManager();
    }
}
