namespace CloudAdminCommon.Access
{
    /// <summary>The connection manager of the program.</summary>
    public static class ConnectionManagerAccessor
    {
        public static ConnectionManager ConnectionManager { get; } = new ConnectionManager();
    }
}
