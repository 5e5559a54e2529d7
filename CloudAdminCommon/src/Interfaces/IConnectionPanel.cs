using System;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraBars.Docking;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>
    /// The window that holds the connection documents (the desktop); the connection manager
    /// opens documents through it.
    /// </summary>
    public interface IConnectionPanel
    {
        /// <summary>A new connection document in the dock panel (a new panel when null).</summary>
        IConnectionDocument AddNewConnectionDocument(ConnectionParameter connectionParams, DockPanel dockPanel);
        IExtAppDocument AddNewExtAppDocument();
        void StartExtApp(IExtAppDocument document, ExtAppParameter extappParams, bool noArgs, Guid credId);
        /// <summary>Fills the quick connect panel again (e.g. after a new history entry).</summary>
        void RefreshQuickConnect();
    }
}
