// Stands in for DevExpress.Utils.LayoutAllowEventHandler / LayoutAllowEventArgs (DevExpress WinForms): may a saved layout be loaded.
using System;

namespace DevExpress.Utils
{
    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

    /// <summary>
    /// The version a layout was saved with and the current one; a handler clears Allow to refuse the layout.
    /// </summary>
    public class LayoutAllowEventArgs : EventArgs
    {
        public LayoutAllowEventArgs(string previousVersion, string newVersion)
        {
            PreviousVersion = previousVersion;
            NewVersion = newVersion;
        }

        public string PreviousVersion { get; }

        public string NewVersion { get; }

        public bool Allow { get; set; } = true;
    }
}
