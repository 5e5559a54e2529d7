using System.Linq;
using System.Reflection;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// The Find panel is saved in a layout "Work" (New layout in the Layouts/Views tree); the window
        /// keeps it after a restart, a start with -resetlayout shows only the navigation, and
        /// -loadlayout:Work brings the Find panel back.
        /// </summary>
        [Fact]
        public void SavedLayoutComesBackAfterARestartAndAReset()
        {
            MainWindow.Open("layouts", desktop =>
            {
                MainWindow.Call(desktop, "barButtonItemFind_ItemClick", null, null);
                MainWindow.Call(desktop, "barButtonItemLayoutsViews_ItemClick", null, null);
                LayoutsViewsControl layouts = MainWindow.Field<LayoutsViewsControl>(desktop, "m_LayoutsViewsControl");
                layouts.TreeList.FocusedNode = MainWindow.AllNodes(layouts.TreeList.Nodes).First(node => ((IBaseItem)node.Tag).NodeTypeId == NodeTypeIds.FolderLayouts);
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    TreeList pages = MainWindow.Field<TreeList>(dialog, "treeList1");
                    MainWindow.Field<TextEdit>(Page(pages, NodeRolePropertyIds.BaseProperties).PropertyControl, "m_Name").Text = "Work";
                    pages.FocusedNode = MainWindow.AllNodes(pages.Nodes).First(node => node.Tag == Page(pages, NodeRolePropertyIds.Layout_General));
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                layouts.NewItemClick(NodeTypesAccessor.GetNodeType(NodeTypeIds.Layout));
            });

            MainWindow.Restart(desktop => Assert.True(FindShown(desktop)));

            DataAccessor.ResetUserLayout = true;
            MainWindow.Restart(desktop =>
            {
                Assert.False(FindShown(desktop));
                Desktop.StartActionCommand(new[] { "-loadlayout:Work" });
                Assert.True(FindShown(desktop));
            });

            // the layout menu loads it as well
            DataAccessor.ResetUserLayout = true;
            MainWindow.Restart(desktop =>
            {
                BarSubItem menu = MainWindow.Field<BarSubItem>(desktop, "barSubItemLayouts");
                MainWindow.Call(menu, "OnPopup");
                menu.ItemLinks.Cast<BarItemLink>().Single(link => link.Item.Caption == "Work").Item.PerformClick();
                Assert.True(FindShown(desktop));
            });
        }

        /// <summary>
        /// A step of Rotate Windows with the last panel active and no connection panel shown finds
        /// no panel to show and ends, leaving the active panel as it was.
        /// </summary>
        [Fact]
        public void RotatingWindowsFromTheLastPanelWithNoConnectionShownEnds()
        {
            MainWindow.Open("rotate", desktop =>
            {
                DockManager dockManager = MainWindow.Field<DockManager>(desktop, "dockManager1");
                DockPanel last = dockManager.Panels[dockManager.Panels.Count - 1];
                dockManager.ActivePanel = last;
                Assert.True(System.Threading.Tasks.Task.Run(() => MainWindow.Call(desktop, "timerRotateWindows_Tick", null, null)).Wait(10000));
                Assert.Same(last, dockManager.ActivePanel);
            });
        }

        private static bool FindShown(Desktop desktop)
        {
            return MainWindow.Field<DockManager>(desktop, "dockManager1").Panels.Cast<DockPanel>()
                .Any(panel => panel.Controls.OfType<CloudAdminUI.DockControls.FindControl>().Any() && panel.Visibility == DockVisibility.Visible);
        }

        private static INodeRoleProperties Page(TreeList pages, System.Guid pageId)
        {
            return MainWindow.AllNodes(pages.Nodes).Select(node => node.Tag).OfType<INodeRoleProperties>().First(properties => properties.RolePropertiesId == pageId);
        }
    }
}
