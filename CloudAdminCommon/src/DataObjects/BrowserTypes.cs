namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Browser engines a web connection or the VMware console can be shown in; the numbers are
    /// stored with the settings and are the keys of the browser combo boxes.
    /// </summary>
    public enum BrowserTypes
    {
        IE = 0,
        GeckoFX = 1,
        Chromium = 2,
        Edge = 3,

        InternetExplorer = IE,
        Firefox = GeckoFX,
        Chrome = Chromium,
        GoogleChrome = Chromium,
        InternalBrowser = Chromium,
        WebView2 = Edge
    }
}
