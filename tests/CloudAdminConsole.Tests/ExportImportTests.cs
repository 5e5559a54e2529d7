/*
 * Runs the import and export wizards from the main window's tool bar and checks the written files
 * and the imported items. NextTo presses the wizard's Next until a named page is selected, waiting
 * each time for the page to allow it. ImportCsv and Export wrap the tool-bar calls: each registers
 * its wizard handler before the click and steps through the pages with NextTo. The tests cover an
 * environment file imported into a folder, the export cap under two licences, a CSV round trip
 * that keeps protocols, and CSV imports into folders with and without saved properties. Settings
 * changed by a test are reset in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CloudAdminUI.Dialogs;
using CommonHelper.License;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraWizard;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Export and import through the wizards of the main window's tool bar. The export wizard reads
    /// the licence's export cap in its middle: its tests stand behind the licence check with the
    /// licence a passed check leaves (MainWindow.PassedLicense).
    /// </summary>
    public class ExportImportTests
    {
        /// <summary>Clicks the wizard's Next until it shows the page (Finish when it is null).</summary>
        private static void NextTo(Form wizard, string page)
        {
            WizardControl control = MainWindow.Field<WizardControl>(wizard, "wizardControl1");
            // With a null page there is no target to reach, so the loop ends only when the wizard
            // closes or after five clicks; this is how Finish is pressed.
            BaseWizardPage target = page == null ? null : MainWindow.Field<BaseWizardPage>(wizard, page);
            // At most five Next clicks per call, which bounds the loop when a page never becomes
            // current.
            for (int i = 0; i < 5 && control.SelectedPage != target && !wizard.IsDisposed && wizard.Visible; i++)
            {
                // Waits up to 100 times 100 ms, about ten seconds, for the current page to allow
                // Next, pumping messages so that work such as the status page's import can finish.
                for (int wait = 0; wait < 100 && !control.SelectedPage.AllowNext; wait++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                // The Next button is taken from the wizard control's m_Next field.
                MainWindow.Field<Button>(control, "m_Next").PerformClick();
            }
            // Only a named page is checked, since after Finish the wizard has closed.
            if (target != null)
                Assert.Same(target, control.SelectedPage);
        }

        [Fact]
        public void AnEnvironmentFileIsImportedIntoAFolder()
        {
            // the file of another environment holding a folder with a connection, and a credential
            string file = null;
            MainWindow.Open("ImportSource", desktop =>
            {
                BaseItem source = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Source");
                // Passing a role-property id with a properties object stores the destination
                // together with the new connection.
                MainWindow.AddItem(source.ItemId, NodeTypeIds.Connection, "Server", NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "srv01.example.local" });
                MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "Admin", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "administrator" });
                file = Path.Combine(MainWindow.Folder, "Environment.rrd");
            });

            MainWindow.Open("ImportRde", desktop =>
            {
                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
                // The selected folder is where the import puts the items, as the asserts below
                // confirm.
                MainWindow.Select(desktop.NavigationTreeList, target.ItemId);
                MainWindow.WhenShown<ImportWizard>(wizard =>
                {
                    NextTo(wizard, "wizardPageSource");                         // type: rde
                    MainWindow.Field<ButtonEdit>(wizard, "buttonEditSource").Text = file;
                    MainWindow.Field<RadioGroup>(wizard, "radioGroupSyncIgnoreAction").EditValue = "import";
                    // Reaching this page requires the file path set above; Next then lists the
                    // file's items.
                    NextTo(wizard, "wizardPageRdeSelectItems");                 // the file's items, all checked
                    NextTo(wizard, "wizardPageStatus");                         // imports
                    NextTo(wizard, null);
                });
                MainWindow.Call(desktop, "barButtonItemImport_ItemClick", null, null);

                // The Source folder arrives under Target with its one connection, keeping the
                // structure it had in the file.
                IBaseItem folder = Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId));
                Assert.Equal("Source", folder.Text);
                IBaseItem connection = Assert.Single(DataAccessor.BaseItemGetChilds(folder.ItemId));
                Assert.Equal("srv01.example.local", StandardItemHelper.GetConnection(connection.ItemId, false).ConnectionProperties.Destination);
                // The credential lands under the credentials root rather than in the selected
                // folder, and keeps its user name.
                IBaseItem admin = DataAccessor.BaseItemGetChilds(ConnectionManager.ID_CREDENTIALS_ROOT).Single(child => child.Text == "Admin");
                Assert.Equal("administrator", StandardItemHelper.GetCredentials(admin.ItemId).CredentialsProperties.Username);
            });
        }

        /// <summary>File > Import of the CSV file into the folder selected in the tree.</summary>
        private static void ImportCsv(Desktop desktop, Guid folderId, string file)
        {
            // Refreshes the tree so that a folder added just before can be selected; the import
            // goes into the selection.
            MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
            MainWindow.Select(desktop.NavigationTreeList, folderId);
            MainWindow.WhenShown<ImportWizard>(wizard =>
            {
                // For CSV, the action page must be set before the source page, unlike the
                // environment-file import.
                NextTo(wizard, "wizardPageSelectAction");
                MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = "csv";
                NextTo(wizard, "wizardPageSource");
                MainWindow.Field<ButtonEdit>(wizard, "buttonEditSource").Text = file;
                // Queued before the Next that leaves the source page, which raises a message box.
                MainWindow.AnswerMessageBox(DialogResult.OK);
                NextTo(wizard, "wizardPageStatus");                         // imports
                NextTo(wizard, null);
            });
            MainWindow.Call(desktop, "barButtonItemImport_ItemClick", null, null);
        }

        /// <summary>
        /// File > Export of all items in the format ("rde" or "csv") into the file; returns the
        /// wizard's closing text. refused: the warning the export gives instead is answered.
        /// </summary>
        private static string Export(Desktop desktop, string format, string file, bool refused = false)
        {
            // Stays null if the wizard never shows, so a caller comparing the text would fail.
            string summary = null;
            MainWindow.WhenShown<ExportWizard>(wizard =>
            {
                NextTo(wizard, "wizardPageAction");
                MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = format;
                NextTo(wizard, "wizardPageSourceSelect");
                // Every node in the source tree is checked, so every item is exported.
                foreach (var node in MainWindow.AllNodes(MainWindow.Field<TreeList>(wizard, "treeList1").Nodes))
                    node.Checked = true;
                NextTo(wizard, "wizardPageDestination");
                MainWindow.Field<ButtonEdit>(wizard, "buttonEditDestination").Text = file;
                // With refused, the message box that the cap raises is answered, and the wizard
                // still runs on to its completion page.
                if (refused)
                    MainWindow.AnswerMessageBox(DialogResult.OK);
                NextTo(wizard, "completionWizardPage1");                     // exports
                // FinishText is read before the last NextTo presses Finish and closes the wizard.
                summary = MainWindow.Field<CompletionWizardPage>(wizard, "completionWizardPage1").FinishText;
                NextTo(wizard, null);
            });
            MainWindow.Call(desktop, "barButtonItemExport_ItemClick", null, null);
            return summary;
        }

        /// <summary>
        /// 16 connections export as an environment file and as CSV with an unlimited licence; any
        /// other licence refuses more than 15 items and writes no file.
        /// </summary>
        [Fact]
        public void TheExportWizardWritesBothFormatsWithinTheLicensesCap()
        {
            MainWindow.Open("ExportCap", desktop =>
            {
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Servers");
                // Sixteen connections, one more than the 15-item cap named in the summary, so only
                // the unlimited licence may export them all.
                for (int i = 1; i <= 16; i++)
                    MainWindow.AddItem(folder.ItemId, NodeTypeIds.Connection, "srv" + i, NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "srv" + i + ".example.local" });
                MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
                string csv = Path.Combine(MainWindow.Folder, "connections.csv"), rde = Path.Combine(MainWindow.Folder, "export.rde");
                try
                {
                    // PassedLicense gives the licence that a passed check leaves; under freeware
                    // both exports are refused and neither file is written.
                    MainWindow.PassedLicense(ProductType.Freeware);
                    Export(desktop, "csv", csv, true);
                    Export(desktop, "rde", rde, true);
                    Assert.False(File.Exists(csv));
                    Assert.False(File.Exists(rde));

                    MainWindow.PassedLicense(ProductType.Unlimited);
                    Assert.Equal("Export to CSV completed", Export(desktop, "csv", csv));
                    // Seventeen lines: the header row plus one line for each of the 16
                    // connections.
                    Assert.Equal(17, File.ReadAllLines(csv).Length);
                    Assert.Equal("Export to XML completed", Export(desktop, "rde", rde));
                    // The environment file is loaded back through SettingsHelper to count its
                    // connections; the version it returns is not checked.
                    XmlDataStruct data = SettingsHelper.LoadDataFromSettingsFile(null, rde, out int version);
                    Assert.Equal(16, data.BaseItems.Count(item => item.NodeTypeId == NodeTypeIds.Connection));
                }
                finally
                {
                    // Reset in finally, so the cached settings changed by this test are cleared
                    // even when an assert fails.
                    ConfigDataAccessor.ResetCachedSettings();
                }
            });
        }

        /// <summary>
        /// The CSV export names each connection's protocol as declared (RDP, SSH), and the file
        /// imports back into another folder with the same protocols.
        /// </summary>
        [Fact]
        public void AnExportedCsvFileImportsBackWithItsProtocols()
        {
            MainWindow.Open("CsvProtocols", desktop =>
            {
                BaseItem source = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Source");
                MainWindow.AddItem(source.ItemId, NodeTypeIds.Connection, "win01", NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "win01.example.local", Protocol = ConnectionProtocols.RDP });
                MainWindow.AddItem(source.ItemId, NodeTypeIds.Connection, "lnx01", NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "lnx01.example.local", Protocol = ConnectionProtocols.SSH });
                InternalSettings settings = ConfigDataAccessor.InternalSettings;
                // The three columns make each exported line name;destination;protocol, which is
                // the form the assert below reads.
                settings.CsvColumns = new List<string> { "ConnectionName", "ConnectionDestination", "ConnectionProtocol" };
                // The changed settings are assigned back to InternalSettings so that the export
                // uses the new columns.
                ConfigDataAccessor.InternalSettings = settings;
                MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
                string file = Path.Combine(MainWindow.Folder, "connections.csv");
                try
                {
                    MainWindow.PassedLicense(ProductType.Unlimited);
                    Export(desktop, "csv", file);
                }
                finally
                {
                    ConfigDataAccessor.ResetCachedSettings();
                }
                // Skip(1) drops the header, and the lines are sorted because the export order is
                // not part of the check.
                Assert.Equal(new[] { "lnx01;lnx01.example.local;SSH", "win01;win01.example.local;RDP" }, File.ReadAllLines(file).Skip(1).OrderBy(line => line));

                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                // The exported file is imported into a new folder of the same environment.
                ImportCsv(desktop, target.ItemId, file);
                // Each imported child is reduced to its name and protocol and sorted, so the RDP
                // and SSH connections must come back as they were exported.
                Assert.Equal(new[] { "lnx01 SSH", "win01 RDP" }, DataAccessor.BaseItemGetChilds(target.ItemId)
                    .Select(item => item.Text + " " + StandardItemHelper.GetConnection(item.ItemId, false).ConnectionProperties.Protocol).OrderBy(text => text));
            });
        }

        [Fact]
        public void ACsvFileIsImportedIntoAFolder()
        {
            MainWindow.Open("ImportCsv", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "connections.csv");
                // The header names semicolon-separated columns; the FolderName value "Site"
                // creates a subfolder for the row.
                File.WriteAllLines(file, new[] { "ConnectionName;ConnectionDestination;FolderName", "Server;srv01.example.local;Site" });
                // a folder whose settings give new connections the SSH protocol
                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target", NodeRolePropertyIds.FolderConnection, new FolderConnectionProperties { Protocol = ConnectionProtocols.SSH });
                ImportCsv(desktop, target.ItemId, file);

                // The "Site" folder is created under Target, with the imported connection inside
                // it.
                IBaseItem folder = Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId));
                Assert.Equal("Site", folder.Text);
                IBaseItem connection = Assert.Single(DataAccessor.BaseItemGetChilds(folder.ItemId));
                Assert.Equal("Server", connection.Text);
                ConnectionProperties properties = StandardItemHelper.GetConnection(connection.ItemId, false).ConnectionProperties;
                Assert.Equal("srv01.example.local", properties.Destination);
                // The file has no protocol column, so the protocol comes from the target folder's
                // saved properties.
                Assert.Equal(ConnectionProtocols.SSH, properties.Protocol);
            });
        }

        /// <summary>A folder whose properties were never saved takes the rows with the folder defaults.</summary>
        [Fact]
        public void ACsvFileIsImportedIntoAFolderWithoutSavedProperties()
        {
            MainWindow.Open("ImportCsvPlain", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "connections.csv");
                // Only a name and a destination; with no folder column the connection goes
                // directly into the target folder.
                File.WriteAllLines(file, new[] { "ConnectionName;ConnectionDestination", "Server;srv01.example.local" });
                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                ImportCsv(desktop, target.ItemId, file);

                IBaseItem connection = Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId));
                Assert.Equal("Server", connection.Text);
                ConnectionProperties properties = StandardItemHelper.GetConnection(connection.ItemId, false).ConnectionProperties;
                Assert.Equal("srv01.example.local", properties.Destination);
                // The expected protocol is the one a new FolderConnectionProperties holds by
                // default.
                Assert.Equal(new FolderConnectionProperties().Protocol, properties.Protocol);
            });
        }
    }
}
