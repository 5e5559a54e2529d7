/*
 * Declares what a connection document needs from a protocol plug-in's session control: connecting
 * and disconnecting, entering and leaving full screen, the remote desktop size, and the
 * administration commands for toolbar and context menu. The events report connection changes and
 * window requests back to the hosting document.
 */
using System.Collections.Generic;
using CloudAdminCommon.DataObjects;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>
    /// The control of a protocol plug-in that shows one remote session inside a connection document.
    /// </summary>
    public interface IClientControl
    {
        event ClientEventHandlerDelegate OnConnected;
        event ClientEventHandlerDelegate OnDisconnected;
        event ClientEventHandlerDelegate OnRequestLeaveFullScreen;
        event ClientEventHandlerDelegate OnRequestGoFullScreen;
        event ClientEventHandlerDelegate OnRequestContainerMinimize;
        event ClientEventHandlerDelegate OnConfirmClose;

        bool Connect(ConnectionParameter connParams, CredentialsParameter credParams);
        void Disconnect();
        void FullScreen();
        void LeaveFullScreen();
        int DesktopWidth { get; }
        int DesktopHeight { get; }
        bool SizeAdjusted { get; }

        List<BarItem> GetAdministrationBarItems(BarManager barManager);
        List<DXMenuItem> AdministrationContextMenuItems { get; }
    }
}
