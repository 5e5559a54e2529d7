/*
 * Fills the log sources, opens each log panel from the main window and checks what its grid shows.
 * Each panel must list the entry just written, sit beside the navigation tree, and show nothing
 * once its date filter starts tomorrow. The messages panel and the object details panel are
 * checked the same way. Cells flattens every grid row into formatted cell texts, so each check is
 * a plain contains or empty test on strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.User;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;
using CloudAdminUI.DockControls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// The log panels, the messages panel and the object details of the main window.
    /// </summary>
    public class LogPanelTests
    {
        /// <summary>
        /// One session writes an entry into each log, then checks the four log panels in turn and
        /// finally the messages panel.
        /// </summary>
        [Fact]
        public void LogPanelsListTheEntriesAndTheDateFilterNarrowsThem()
        {
            MainWindow.Open("logs", desktop =>
            {
                // the security log and the user data switched on, as the environment settings page stores them
                LogSettings settings = ConfigDataAccessor.LogSettings;
                settings.ActivateSecurityLog = true;
                settings.LogUserRelevantData = true;
                // Written back through the setter so the switched-on settings take effect for the
                // entries added below.
                ConfigDataAccessor.LogSettings = settings;

                // The error log and messages panel show this as "Sync: share unreachable", the
                // header and text joined.
                MessagesAccessor.Messages.AddMessage(desktop, MessageTypes.Error, "Sync", "share unreachable", false);
                BaseItem web = MainWindow.AddItem(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeIds.Connection, "web01", description: "build server");
                web.Text = "web02";
                // Storing the renamed item (web01 to web02) gives the change log its "Rename"
                // entry.
                DataAccessor.BaseItemSet(web);
                // as EnvironmentLogin.Login after the log-in and the connection manager once connected
                DataAccessor.AddSecurityLogItem(vCCUser.GetUserIdentity().FullName, true, true);
                // A connection history record, shown as "Connect" in the history panel.
                DataAccessor.AddConnectionHistoryItem(StandardItemHelper.GetConnection(web.ItemId, false), false);

                // Each tuple holds the handler name part, the desktop field of the panel and a
                // text the panel must show.
                foreach (var panel in new[] { ("ErrorLog", "m_ErrorLogControl", "Sync: share unreachable"), ("ChangeLog", "m_ChangeLogControl", "Rename"),
                    ("SecurityLog", "m_SecurityLogControl", "Login"), ("ConnectionHistory", "m_HistoryControl", "Connect") })
                {
                    // The click handler name is built from the tuple, e.g.
                    // barButtonItemErrorLog_ItemClick.
                    MainWindow.Call(desktop, "barButtonItem" + panel.Item1 + "_ItemClick", null, null);
                    LogControlBase log = MainWindow.Field<LogControlBase>(desktop, panel.Item2);
                    Assert.Contains(panel.Item3, Cells(log));
                    // beside the navigation panel, not under it
                    Assert.True(log.PointToScreen(Point.Empty).X >= desktop.NavigationTreeList.PointToScreen(new Point(desktop.NavigationTreeList.Width, 0)).X);
                    DateTimePicker from = MainWindow.Field<DateTimePicker>(log, "dateFrom");
                    // A start date of tomorrow, with the picker checked so that the filter
                    // applies, excludes every entry written today.
                    from.Value = DateTime.Today.AddDays(1);
                    from.Checked = true;
                    // The panel has exactly one SimpleButton, which applies the filter; Single
                    // fails if that changes.
                    MainWindow.AllControls(log).OfType<SimpleButton>().Single().PerformClick();
                    Assert.Empty(Cells(log));
                }

                MainWindow.Call(desktop, "barButtonItemMessages_ItemClick", null, null);
                // The error message added above also appears in the messages panel.
                Assert.Contains("Sync: share unreachable", Cells(MainWindow.Field<MessagesControl>(desktop, "m_MessagesControl")));
            });
        }

        /// <summary>
        /// Shows the object details panel for a selected connection and checks its name, path,
        /// description and the history and change lists embedded in it.
        /// </summary>
        [Fact]
        public void ObjectDetailsShowTheSelectedItemWithItsHistoryAndChanges()
        {
            MainWindow.Open("objectdetails", desktop =>
            {
                BaseItem web = MainWindow.AddItem(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeIds.Connection, "web01", description: "build server");
                DataAccessor.AddConnectionHistoryItem(StandardItemHelper.GetConnection(web.ItemId, false), false);
                desktop.RefreshTreeLists();
                // The details panel describes the tree's selected item, so selection comes before
                // the panel opens.
                MainWindow.Select(desktop.NavigationTreeList, web.ItemId);

                MainWindow.Call(desktop, "barButtonItemObjectDetails_ItemClick", null, null);
                ObjectOverviewControl details = MainWindow.Field<ObjectOverviewControl>(desktop, "m_ObjectDetailsControl");
                Assert.Equal("web01", MainWindow.Field<LabelControl>(details, "labelControlName").Text);
                // The path is the parent folder's text; the connection sits directly in the
                // Connections root.
                Assert.Equal("Connections", MainWindow.Field<LabelControl>(details, "labelControlPath").Text);
                MemoEdit description = MainWindow.Field<MemoEdit>(details, "memoEditDescription");
                Assert.Equal("build server", description.Text);
                // The description box must fit inside the general table panel, i.e. not be cut off
                // at its bottom.
                Assert.True(description.Bottom <= MainWindow.Field<Control>(details, "tablePanelGeneral").Height);
                Assert.Contains("Connect", Cells(MainWindow.Field<HistoryControl>(details, "m_History")));
                // The item's creation is logged as "Add" in the change list of the details.
                Assert.Contains("Add", Cells(MainWindow.Field<ChangeLogControl>(details, "m_Changes")));
            });
        }

        /// <summary>The texts of the cells the panel's grid shows.</summary>
        private static List<string> Cells(Control panel)
        {
            // Single fails if the panel contains no grid or more than one.
            GridControl grid = MainWindow.AllControls(panel).OfType<GridControl>().Single();
            return grid.Rows.Cast<DataGridViewRow>().SelectMany(row => row.Cells.Cast<DataGridViewCell>()).Select(cell => Convert.ToString(cell.FormattedValue)).ToList();
        }
    }
}
