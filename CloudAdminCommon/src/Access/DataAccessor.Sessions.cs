namespace CloudAdminCommon.Access
{
    public static partial class DataAccessor
    {
        /// <summary>Starts the session list of the environment afresh (before the desktop starts watching).</summary>
        public static void InitializeSessionWatcher()
        {
            SessionWatcher.Instance.Reset();
        }
    }
}
