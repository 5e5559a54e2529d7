/*
 * Contract for the main window as other code sees it. It exposes the owner window, the navigation
 * TreeList with its selected and focused nodes, and the current tabbed view. Its operations
 * refresh nodes, open properties dialogs and switch modes. Others save and restore bar and docking
 * layouts, manage dock panels, and close, restart or exit the app. Selection is available both as
 * TreeList nodes and as Guid ids.
 */
using CloudAdminAPI.DataObjects;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CloudAdminAPI.Interfaces
{
    public interface IDesktop
    {
        void AddLastConnectedDisconnected(object connDoc, bool connect);
        void CheckAutoHideForNavigation();
        void SetDebugInfo(string info);
        IWin32Window MainWindow { get; }
        /// <summary>
        /// Selection comes in four shapes: a single id, a single node, an id list and a DevExpress
        /// multi-selection. Only the single-item forms have setters, so a multi-selection cannot be
        /// changed through this interface.
        /// </summary>
        Guid SelectedNodeId { get; set; }
        bool DoNotSaveOfflineFile { get; set; }
        Guid FocusedNodeId { get; set; }
        List<Guid> SelectedNodeIds { get; }
        TreeList NavigationTreeList { get; }
        TreeListNode SelectedNode { get; set; }
        TreeListMultiSelection SelectedNodes { get; }
        TabbedView CurrentTabbedView { get; }

        void ChangeNodeImage(Guid itemId, Guid imageId);
        void RefreshNode(IBaseItem baseItem);
        void RefreshCurrentNode(IBaseItem baseItem);
        void RefreshNodeChilds(IBaseItem baseItem);
        void RefreshTreeLists(bool setFocusOnNav);
        void SetNavigationFilter(string filter);
        void OpenPropertiesDialog(IBaseItem baseItem);
        /// <summary>
        /// Unlike the overload above, this one takes an explicit owner window and a
        /// createCredOutside flag, and it returns a Guid.
        /// </summary>
        Guid OpenPropertiesDialog(IWin32Window owner, IBaseItem baseItem, bool createCredOutside);
        void RefreshMessages();
        void RotateWindowsOnce();
        void OnChangeHookManager(bool on);
        void OnChangeSysTrayIcon(SysTrayIconNotificationTypes sysTrayIcon);
        void OnChangeStatusBar(bool hide);
        void OnChangeThumbnailSize(ThumbnailSize thumbnailSize);
        void SwitchOfflineMode(bool offline);
        void SetPermissionsActive(bool active);
        List<Guid> GetAssignedGroupsForCurrentUser();
        string SaveBarLayoutToXml();
        void RestoreBarLayout(string xml);
        /// <summary>
        /// Unlike RestoreBarLayout, this takes a ConnStateParams list beside the XML. No matching
        /// save method for the docking layout is declared here.
        /// </summary>
        void RestoreDockingLayout(string layoutXml, List<ConnStateParams> restoreConnections);
        void StopRotateWindows();
        void PreCloseApp();
        void RestartApp();
        void ExitApp();

        string GetCurrentNavigationView(ViewType viewType);
        void SetCurrentNavigationView(ViewType viewType, string data);
        void GotoOverview();
        void CreateAndShowHistoryDockPanel();
        void TreeSelectionChanged();
        void CloseQuickConnect();
        void RedrawTabs();

        DockPanel AddOrActivateDockPanel(Guid id, Control ctrl, string title, SvgImage image, DockingStyle style, Size floatSize);
        bool CheckDockPanelExists(DockPanel panel, Control ctrl);
        void LayoutSettingsChanged();

    }
}
