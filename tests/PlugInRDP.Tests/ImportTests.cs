/*
 * Drives the import wizard to create connections from an .rdp file and from a CSV file, then
 * exports one connection back to CSV. NextTo clicks through wizard pages, and Import opens the
 * wizard on a chosen folder and returns the single item it creates there. The caller's callback
 * fills in the source-specific pages in between. Page<T> reads one typed property page from the
 * stored connection so the tests can compare imported values with the lines in the files.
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
using CloudAdminConsole;
using CloudAdminConsole.Tests;
using CloudAdminUI.Dialogs;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using PlugInRDP.DataObjects;
using Xunit;

namespace PlugInRDP.Tests
{
    /// <summary>Connections imported from .rdp files and the RDP columns of a CSV file (the import wizard), and exported to CSV.</summary>
    public class ImportTests
    {
        /// <summary>
        /// Clicks Next until the wizard shows the target page, the wizard closes or is hidden, or
        /// five clicks have been made. Before each click it waits until the current page allows
        /// Next. With a null target it clicks until the wizard goes away, which finishes the
        /// import, and asserts nothing. With a named target, a page that is still not reached after
        /// five clicks fails the assert.
        /// </summary>
        private static void NextTo(Form wizard, string page)
        {
            WizardControl control = MainWindow.Field<WizardControl>(wizard, "wizardControl1");
            BaseWizardPage target = page == null ? null : MainWindow.Field<BaseWizardPage>(wizard, page);
            for (int i = 0; i < 5 && control.SelectedPage != target && !wizard.IsDisposed && wizard.Visible; i++)
            {
                Rdp.WaitFor(() => control.SelectedPage.AllowNext);
                MainWindow.Field<Button>(control, "m_Next").PerformClick();
            }
            if (target != null)
                Assert.Same(target, control.SelectedPage);
        }

        /// <summary>
        /// The shown-handler is registered before the import button handler runs, because that call
        /// is what shows the wizard. The handler moves to the action page, lets the caller choose
        /// the source, goes on to the status page and then finishes. The navigation data is
        /// refreshed first so that a folder created moments earlier can be selected. Assert.Single
        /// means the folder must be empty beforehand and the import must create exactly one item in
        /// it.
        /// </summary>
        private static IBaseItem Import(Desktop desktop, Guid folderId, Action<ImportWizard> source)
        {
            MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
            MainWindow.Select(desktop.NavigationTreeList, folderId);
            MainWindow.WhenShown<ImportWizard>(wizard =>
            {
                NextTo(wizard, "wizardPageSelectAction");
                source(wizard);
                NextTo(wizard, "wizardPageStatus");
                NextTo(wizard, null);
            });
            MainWindow.Call(desktop, "barButtonItemImport_ItemClick", null, null);
            return Assert.Single(DataAccessor.BaseItemGetChilds(folderId));
        }

        /// <summary>
        /// Looks up the stored connection by id and picks the property object of type T from its
        /// property list, so each test reads the saved values rather than the wizard's fields.
        /// </summary>
        private static T Page<T>(IBaseItem connection)
        {
            return (T)PropertiesHelper.GetPropertyObjectFromList(StandardItemHelper.GetConnection(connection.ItemId, false).Properties, typeof(T));
        }

        [Fact]
        public void AnRdpFileAndTheRdpColumnsOfACsvFileAreImportedAndExported()
        {
            Rdp.Open("rdp-import", desktop =>
            {
                BaseItem admin = MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "admin", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "administrator", Domain = "CORP" });
                string rdpFile = Path.Combine(MainWindow.Folder, "srv01.rdp");
                // Each line follows the .rdp form name:type:value. The port 3390 in the full
                // address, the user with its domain, and the gateway, redirection and shell
                // entries are each checked below against a separate property page.
                File.WriteAllLines(rdpFile, new[]
                {
                    "full address:s:srv01.example.local:3390", "username:s:CORP\\administrator", "screen mode id:i:1", "desktopwidth:i:1600", "desktopheight:i:900",
                    "gatewayhostname:s:gw.example.local", "gatewayusagemethod:i:1", "redirectclipboard:i:0", "redirectprinters:i:1", "drivestoredirect:s:*",
                    "alternate shell:s:notepad.exe", "shell working directory:s:\\\\fs01\\work", "smart sizing:i:0", "session bpp:i:16"
                });
                // The folder's experience page (smart sizing on, 8-bit colour) differs from the
                // file's values (smart sizing 0, 16-bit). This is what lets the checks at the end
                // show which source the connection inherited from.
                BaseItem rdpFolder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Imported", NodeRolePropertyIds.RDP_Experience, new RDPExperienceProperties { SmartSizing = true, ColorDepth = RDPExperienceProperties.RDPColorDepthTypes._8bit });
                IBaseItem connection = Import(desktop, rdpFolder.ItemId, wizard =>
                {
                    MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = "rdp";
                    NextTo(wizard, "wizardPageRdp");
                    MainWindow.Field<ListBoxControl>(wizard, "listBoxRdpFiles").Items.Add(rdpFile);
                    // The selection-changed handler is called directly after the item is added, so
                    // the wizard reacts to the new file as if the user had selected it.
                    MainWindow.Call(wizard, "listBoxRdpFiles_SelectedIndexChanged", null, null);
                    NextTo(wizard, "wizardPageRdpOptions");
                    // the experience page inherited from the folder instead of the file's
                    ComboBoxEdit experience = MainWindow.Field<ComboBoxEdit>(wizard, "comboBoxEditRdpExperience");
                    // The entry is found by its integer key rather than its display text.
                    experience.SelectedItem = experience.Properties.Items.Cast<KeyValueIntString>().Single(entry => entry.Key == (int)PropertiesUsageTypes.Inherit);
                });
                // The item is named after the host alone, and the port from the address ends up on
                // the RDP connection page (checked below).
                Assert.Equal("srv01.example.local", connection.Text);
                ConnectionParameter parameter = StandardItemHelper.GetConnection(connection.ItemId, false);
                Assert.Equal("srv01.example.local", parameter.ConnectionProperties.Destination);
                // The file's CORP\administrator is matched to the credential item created above
                // with the same user name and domain, so no new credential is expected.
                Assert.Equal(admin.ItemId, parameter.CredentialsParameter.BaseItem.ItemId);
                // screen mode id 1 becomes a windowed connection, and the second test shows that 2
                // becomes full screen.
                Assert.Equal(ConnectionPlace.Window, parameter.DisplayProperties.ConnectionPlace);
                Assert.Equal(1600, parameter.DisplayProperties.ResolutionX);
                Assert.Equal(3390, Page<RDPConnectionProperties>(connection).Port);
                RDPGatewayProperties gateway = Page<RDPGatewayProperties>(connection);
                // gatewayusagemethod 1 becomes the usage type UseThese, together with the
                // gateway's host name.
                Assert.Equal(RDPGatewayProperties.RDGatewayUsageTypes.UseThese, gateway.UsageType);
                Assert.Equal("gw.example.local", gateway.Servername);
                RDPLocalResourcesProperties resources = Page<RDPLocalResourcesProperties>(connection);
                Assert.False(resources.ClipBoard);
                Assert.True(resources.Printer);
                // drivestoredirect "*" turns on both local drives and dynamically added drives.
                Assert.True(resources.LocalDrives);
                Assert.True(resources.DynamicLocalDrives);
                RDPStartProgramProperties program = Page<RDPStartProgramProperties>(connection);
                Assert.Equal("notepad.exe", program.ExecutablePath);
                Assert.Equal("\\\\fs01\\work", program.StartFolder);
                RDPExperienceProperties experience = Page<RDPExperienceProperties>(connection);
                Assert.True(experience.SmartSizing);
                // These are the folder's values, not the file's smart sizing 0 and 16 bpp, because
                // the experience choice was set to Inherit.
                Assert.Equal(RDPExperienceProperties.RDPColorDepthTypes._8bit, experience.ColorDepth);

                // the start program columns of a CSV file
                string csvFile = Path.Combine(MainWindow.Folder, "connections.csv");
                // The file is separated by semicolons, with a header row of column names followed
                // by one data row. The RDP start-program columns are stored as True, cmd.exe and
                // C:\temp.
                File.WriteAllLines(csvFile, new[] { "ConnectionName;ConnectionDestination;ConnectionProtocol;RdpStartProgram;RdpExecutablePath;RdpStartFolder", "web01;web01.example.local;RDP;True;cmd.exe;C:\\temp" });
                BaseItem csvFolder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Csv");
                connection = Import(desktop, csvFolder.ItemId, wizard =>
                {
                    MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = "csv";
                    NextTo(wizard, "wizardPageSource");
                    MainWindow.Field<ButtonEdit>(wizard, "buttonEditSource").Text = csvFile;
                    // The answer is queued so that the next message box the wizard shows is closed
                    // with OK instead of blocking the test.
                    MainWindow.AnswerMessageBox(DialogResult.OK);
                });
                program = Page<RDPStartProgramProperties>(connection);
                Assert.True(program.StartProgram);
                Assert.Equal("cmd.exe", program.ExecutablePath);
                Assert.Equal("C:\\temp", program.StartFolder);

                // and exported again (as the console's CSV export writes them)
                string exported = Path.Combine(MainWindow.Folder, "exported.csv");
                // Only the four listed columns are written. Index 1 is the first data row after
                // the header, and it must reproduce the imported values in the same order and with
                // the same separator.
                new CsvExportHelper().ExportCsv(exported, new List<Guid> { connection.ItemId }, new List<string> { "ConnectionName", "RdpStartProgram", "RdpExecutablePath", "RdpStartFolder" });
                Assert.Equal("web01;True;cmd.exe;C:\\temp", File.ReadAllLines(exported)[1]);
            });
        }

        [Fact]
        public void AnRdpFileWithABlankLineDriveLetterPathsFullScreenAndAudioModeIsImported()
        {
            Rdp.Open("rdp-import-paths", desktop =>
            {
                string rdpFile = Path.Combine(MainWindow.Folder, "srv02.rdp");
                File.WriteAllLines(rdpFile, new[]
                {
                    "full address:s:srv02.example.local", "", "screen mode id:i:2", "alternate shell:s:C:\\tools\\app.exe", "shell working directory:s:D:\\work",
                    "drivestoredirect:s:C:\\;D:\\", "audiomode:i:2", "videoplaybackmode:i:1"
                });
                // This folder has no properties of its own, so the wizard needs no options page
                // here and the callback stops after choosing the file.
                BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Imported");
                IBaseItem connection = Import(desktop, folder.ItemId, wizard =>
                {
                    MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = "rdp";
                    NextTo(wizard, "wizardPageRdp");
                    MainWindow.Field<ListBoxControl>(wizard, "listBoxRdpFiles").Items.Add(rdpFile);
                    MainWindow.Call(wizard, "listBoxRdpFiles_SelectedIndexChanged", null, null);
                });
                Assert.Equal("srv02.example.local", connection.Text);
                Assert.Equal(ConnectionPlace.Fullscreen, StandardItemHelper.GetConnection(connection.ItemId, false).DisplayProperties.ConnectionPlace);
                RDPStartProgramProperties program = Page<RDPStartProgramProperties>(connection);
                Assert.Equal("C:\\tools\\app.exe", program.ExecutablePath);
                Assert.Equal("D:\\work", program.StartFolder);
                RDPLocalResourcesProperties resources = Page<RDPLocalResourcesProperties>(connection);
                Assert.True(resources.LocalDrives);
                Assert.Equal(new[] { "C:\\", "D:\\" }, resources.RdpDrives.Select(drive => drive.Name));
                Assert.Equal(RDPLocalResourcesProperties.RDPRemoteAudioPlayback.Redirect, resources.RemoteAudioPlayback);
            });
        }
    }
}
