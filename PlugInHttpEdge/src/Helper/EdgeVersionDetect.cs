using System;
using Microsoft.Web.WebView2.Core;

namespace PlugInHttpEdge.Helper
{
    /// <summary>
    /// Tells whether the Microsoft Edge WebView2 runtime the control needs is installed.
    /// </summary>
    public class EdgeVersionDetect : IDisposable
    {
        public bool IsEdgeRuntimeInstalled()
        {
            try
            {
                return !string.IsNullOrEmpty(CoreWebView2Environment.GetAvailableBrowserVersionString());
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
        }
    }
}
