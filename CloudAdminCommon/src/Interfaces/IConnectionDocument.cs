using System;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraBars.Docking;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>A document (dock panel content) that holds one connection.</summary>
    public interface IConnectionDocument
    {
        DockPanel DockPanel { get; set; }
        ConnectionParameter ConnectionParameter { get; set; }
        IClientControl ClientControl { get; }
        IntPtr WndHandle { get; }
        string Title { get; set; }

        DocumentEventHandlerDelegate DocumentClosing { get; set; }
        DocumentEventHandlerDelegate DocumentActivated { get; set; }
        DocumentEventHandlerDelegate DocumentRefreshThumbnail { get; set; }
        DocumentEventHandlerDelegate OnConnected { get; set; }
        DocumentEventHandlerDelegate OnDisconnected { get; set; }
        DocumentEventHandlerDelegate OnLoginCompleted { get; set; }

        /// <summary>Connects the document's client control with the parameters.</summary>
        bool Connect(ConnectionParameter connParams);
        void Disconnect();
        /// <summary>Brings the document to the front.</summary>
        void SelectDocument();
        void DocumentSelected();
        void DocumentDeselected();
        void DocumentFloating();
        void CloseDocument();
    }
}
