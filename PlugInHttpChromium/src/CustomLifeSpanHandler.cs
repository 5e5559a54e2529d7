using CefSharp;

namespace PlugInHttpChromium.Controls
{
    /// <summary>
    /// A page that opens a new window shows the new page in its own browser.
    /// </summary>
    public class CustomLifeSpanHandler : CefSharp.Handler.LifeSpanHandler
    {
        public override bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IFrame frame, string targetUrl)
        {
            chromiumWebBrowser.GetMainFrame().LoadUrl(targetUrl);
            return true;
        }
    }
}
