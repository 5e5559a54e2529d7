namespace CloudAdminAPI.DataObjects
{
    public enum ConnectionPlace
    {
        /// <summary>
        /// Where a connection session is displayed.
        /// </summary>
        FullScreen,
        SeparateWindow,
        TabView
    }
}
