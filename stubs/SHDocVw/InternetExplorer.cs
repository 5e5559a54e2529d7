// Stands in for SHDocVw's InternetExplorer interface (Internet Explorer's COM automation object):
// only the members the IE engine calls. Only Internet Explorer's ActiveX control implements it, so
// where Windows Forms' WebBrowser hosts none (Mono) an engine finds none.
namespace SHDocVw
{
    public delegate void DWebBrowserEvents2_NewWindow2EventHandler(ref object ppDisp, ref bool Cancel);

    public interface InternetExplorer
    {
        bool RegisterAsBrowser { get; set; }
        object Application { get; }
        event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;
    }
}
