namespace CloudAdminCommon.Access
{
    /// <summary>The manager of remote log offs, messages, shutdowns and restarts.</summary>
    public static class ShutdownManagerAccessor
    {
        public static ShutdownManager ShutdownManager { get; } = new ShutdownManager();
    }
}
