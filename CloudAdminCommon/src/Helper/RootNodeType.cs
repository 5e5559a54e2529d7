namespace CloudAdminCommon.Helper
{
    /// <summary>Kinds of root items (the rootType of DataAccessor.GetRootItems and LoadAllData).</summary>
    public static class RootNodeType
    {
        /// <summary>Credentials, connections, applications and favorites.</summary>
        public const int MainRoot = 0;
        /// <summary>Layouts and views.</summary>
        public const int LayoutsRoot = 1;
    }
}
