// Stands in for DevExpress.Utils.HyperlinkClickEventHandler / HyperlinkClickEventArgs (DevExpress WinForms): a link in HTML text was clicked.
using System;

namespace DevExpress.Utils
{
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>
    /// The clicked link (the href) and its text.
    /// </summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }

        public string Text { get; set; }
    }
}
