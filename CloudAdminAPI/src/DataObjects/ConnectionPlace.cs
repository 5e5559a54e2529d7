namespace CloudAdminAPI.DataObjects
{
    public enum ConnectionPlace
    {
        /// <summary>
        /// Where a connection session is displayed.
        /// </summary>
        FullScreen,
        SeparateWindow,
        TabView,
        Fullscreen = FullScreen,
        Window = SeparateWindow,
        Tab = TabView,
        // Full screen: sized to the screen bounds (Embedded) or auto-sized outside a tab.
        Embedded = FullScreen, Container = FullScreen, New = FullScreen,
        // A window of its own, floating or on another monitor.
        External = SeparateWindow, Connection = SeparateWindow, DefaultFloating = SeparateWindow,
        AdditionalMonitor = SeparateWindow, Local = SeparateWindow,
        // Inside the application's tabs.
        Internal = TabView, SameMonitor = TabView
    }
}
