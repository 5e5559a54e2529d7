/*
 * Checks the Find panel against items written in one session and searched after
 * MainWindow.Restart, so the search runs on stored data. The Guid of the credential is captured in
 * the first callback and compared in the second. Search types into the search box, waits until the
 * panel's timer is no longer enabled, and then reads the DisplayName column of the grid's
 * DataTable. A double-click on a result must focus that item in the navigation tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminUI.DockControls;
using CommonUIHelper.KeyValue;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>The Find panel of the main window (FindControl).</summary>
    public class FindTests
    {
        [Fact]
        public void ItemsAreFoundByNameAndByPropertyTextAndTheResultIsShownInTheNavigation()
        {
            // Declared outside the callbacks so that the Restart callback can compare the focused
            // node with the credential created in the Open callback.
            Guid admin = Guid.Empty;
            MainWindow.Open("find", desktop =>
            {
                admin = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "web-admin", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "administrator" }).ItemId;
                MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "web-srv01", NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "10.1.2.3" });
                MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.Connection, "db-srv02", NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "10.9.8.7" });
            });
            MainWindow.Restart(desktop =>
            {
                // Opens the Find panel the way the toolbar button does; the handler ignores its
                // sender and arguments here.
                MainWindow.Call(desktop, "barButtonItemFind_ItemClick", null, null);
                FindControl find = MainWindow.Field<FindControl>(desktop, "m_FindControl");
                // The match is case-insensitive and on the name: "WEB" finds web-admin and
                // web-srv01 but not db-srv02, in the grid's row order.
                Assert.Equal(new[] { "web-admin", "web-srv01" }, Search(find, "WEB"));

                // Key 5: the user name of the credential's properties.
                ComboBoxEdit attribute = MainWindow.Field<ComboBoxEdit>(find, "comboBoxEditAttribute");
                // Choosing this attribute makes the search look at property text, so
                // "administrator" finds only the credential whose Username holds it.
                attribute.SelectedItem = attribute.Properties.Items.Cast<KeyValueIntString>().Single(entry => entry.Key == 5);
                Assert.Equal(new[] { "web-admin" }, Search(find, "administrator"));

                // The first cell's rectangle gives a point 2 pixels inside it, so the simulated
                // double-click lands on row 0 (web-admin).
                Rectangle cell = MainWindow.Field<GridControl>(find, "gridControl1").GetCellDisplayRectangle(0, 0, false);
                MainWindow.Call(find, "GridView1_DoubleClick", MainWindow.Field<GridView>(find, "gridView1"),
                    new DXMouseEventArgs(new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0)));
                Assert.Equal(admin, desktop.FocusedNodeId);
            });
        }

        /// <summary>Types the text into the search box and waits for the search it starts; the names found.</summary>
        private static string[] Search(FindControl find, string text)
        {
            MainWindow.Field<TextEdit>(find, "textEditFind").Text = text;
            Timer timer = MainWindow.Field<Timer>(find, "m_Timer");
            // The search has run once the timer stops, so messages are pumped until then.
            while (timer.Enabled)
                Application.DoEvents();
            DataTable rows = (DataTable)MainWindow.Field<GridControl>(find, "gridControl1").DataSource;
            // The names come back in the grid's row order, which the array comparisons depend on.
            return rows.Rows.Cast<DataRow>().Select(row => (string)row["DisplayName"]).ToArray();
        }
    }
}
