using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminUI.Dialogs;
using CloudAdminUI.DockControls;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// The overview of open sessions, the components check, the data optimizer, the about dialog
    /// and the release notes of the main window.
    /// </summary>
    public class ToolPanelTests
    {
        [Fact]
        public void ToolPanelsAndDialogsShowTheirContent()
        {
            MainWindow.Open("tools", desktop =>
            {
                MainWindow.Call(desktop, "barButtonItemOverview_ItemClick", null, null);
                Assert.True(MainWindow.Field<OverviewControl>(desktop, "m_OverviewControl").Visible);

                // the check lists the program's settings and the display setup (PlugInSync has no check of its own)
                MainWindow.Call(desktop, "barButtonItemComponentsCheck_ItemClick", null, null);
                ComponentsCheckControl check = MainWindow.Field<ComponentsCheckControl>(desktop, "m_ComponentCheckControl");
                TablePanel table = MainWindow.Field<TablePanel>(check, "tablePanel1");
                Assert.True(table.Visible);
                List<string> texts = MainWindow.AllControls(table).OfType<LabelControl>().Select(label => label.Text).ToList();
                Assert.Contains("Components Check", texts);
                Assert.Contains("Display Setup", texts);
                Assert.Contains(texts, text => text.Contains("Total Monitors"));

                // a personal item whose folder is gone (no security groups: the user is no administrator)
                // the optimizer's second step finds it and removes it
                BaseItem lost = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = Guid.NewGuid(), UserId = DataAccessor.UserId, NodeTypeId = NodeTypeIds.Connection, Text = "orphan" };
                Assert.True(DataAccessor.BaseItemSet(lost));
                MainWindow.WhenShown<DataOptimizerDialog>(dlg =>
                {
                    MainWindow.Field<SimpleButton>(dlg, "simpleButtonNext").PerformClick();
                    LabelControl analysed = MainWindow.Field<LabelControl>(dlg, "labelAnalyseDetails");
                    Assert.Equal("Orphaned Items", MainWindow.Field<LabelControl>(dlg, "labelTaskHeader").Text);
                    Run(dlg, "simpleButtonAnalyse");
                    Assert.Equal("Orphaned Items", analysed.Text);
                    Run(dlg, "simpleButtonFix");
                    Assert.Equal("Lost Items Removed", MainWindow.Field<LabelControl>(dlg, "labelFixDetails").Text);
                    MainWindow.Field<SimpleButton>(dlg, "simpleButtonClose").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemDataOptimizer_ItemClick", null, null);
                Assert.Null(DataAccessor.BaseItemGet(lost.ItemId));

                // no licence is stored: reading it fails, the about dialog says so and still opens
                string company = null;
                MainWindow.WhenShown<DialogInfoAbout>(dlg =>
                {
                    company = MainWindow.Field<LabelControl>(dlg, "labelCompany").Text;
                    MainWindow.Field<SimpleButton>(dlg, "buttonClose").PerformClick();
                });
                MainWindow.AnswerMessageBox(DialogResult.OK);
                MainWindow.Call(desktop, "barButtonItemAbout_ItemClick", null, null);
                Assert.Equal("Company", company);
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages(), message => message.Type == MessageTypes.Warning && message.Text.Contains("Error reading LicenseFile"));

                // the release notes shipped in CloudAdminResources, loaded from the folder the program starts in
                string started = Environment.CurrentDirectory;
                Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Desktop).Assembly.Location);
                MainWindow.Call(desktop, "barButtonItemReleaseNotes_ItemClick", null, null);
                ReleaseNotesControl notes = MainWindow.Field<ReleaseNotesControl>(desktop, "m_ReleaseNotesControl");
                Assert.Equal("Patch5", MainWindow.AllControls(notes).OfType<GridControl>().Single().Rows[0].Cells[0].FormattedValue);
                Assert.Contains("Rocket Remote Desktop 2025 - Patch5", MainWindow.AllControls(notes).OfType<TextBox>().Single().Text);
                Environment.CurrentDirectory = started;
            });
        }

        /// <summary>Clicks the optimizer's button and waits until its work is done (Close is enabled again).</summary>
        private static void Run(DataOptimizerDialog dlg, string button)
        {
            MainWindow.Field<SimpleButton>(dlg, button).PerformClick();
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!MainWindow.Field<SimpleButton>(dlg, "simpleButtonClose").Enabled && DateTime.Now < end)
                Application.DoEvents();
        }
    }
}
