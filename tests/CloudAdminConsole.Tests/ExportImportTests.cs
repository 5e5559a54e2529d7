using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminUI.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Import through the wizard of the main window's tool bar (the export wizard stops at the
    /// licence's export cap, which tests stay behind).
    /// </summary>
    public class ExportImportTests
    {
        /// <summary>Clicks the wizard's Next until it shows the page (Finish when it is null).</summary>
        private static void NextTo(Form wizard, string page)
        {
            WizardControl control = MainWindow.Field<WizardControl>(wizard, "wizardControl1");
            BaseWizardPage target = page == null ? null : MainWindow.Field<BaseWizardPage>(wizard, page);
            for (int i = 0; i < 5 && control.SelectedPage != target && !wizard.IsDisposed && wizard.Visible; i++)
            {
                for (int wait = 0; wait < 100 && !control.SelectedPage.AllowNext; wait++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                MainWindow.Field<Button>(control, "m_Next").PerformClick();
            }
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
                MainWindow.AddItem(source.ItemId, NodeTypeIds.Connection, "Server", NodeRolePropertyIds.ConnectionProperties, new ConnectionProperties { Destination = "srv01.example.local" });
                MainWindow.AddItem(ConnectionManager.ID_CREDENTIALS_ROOT, NodeTypeIds.Credential, "Admin", NodeRolePropertyIds.CredentialProperties, new CredentialsProperties { Username = "administrator" });
                file = Path.Combine(MainWindow.Folder, "Environment.rrd");
            });

            MainWindow.Open("ImportRde", desktop =>
            {
                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target");
                MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
                MainWindow.Select(desktop.NavigationTreeList, target.ItemId);
                MainWindow.WhenShown<ImportWizard>(wizard =>
                {
                    NextTo(wizard, "wizardPageSource");                         // type: rde
                    MainWindow.Field<ButtonEdit>(wizard, "buttonEditSource").Text = file;
                    MainWindow.Field<RadioGroup>(wizard, "radioGroupSyncIgnoreAction").EditValue = "import";
                    NextTo(wizard, "wizardPageRdeSelectItems");                 // the file's items, all checked
                    NextTo(wizard, "wizardPageStatus");                         // imports
                    NextTo(wizard, null);
                });
                MainWindow.Call(desktop, "barButtonItemImport_ItemClick", null, null);

                IBaseItem folder = Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId));
                Assert.Equal("Source", folder.Text);
                IBaseItem connection = Assert.Single(DataAccessor.BaseItemGetChilds(folder.ItemId));
                Assert.Equal("srv01.example.local", StandardItemHelper.GetConnection(connection.ItemId, false).ConnectionProperties.Destination);
                IBaseItem admin = DataAccessor.BaseItemGetChilds(ConnectionManager.ID_CREDENTIALS_ROOT).Single(cp => cp.Text == "Admin");
                Assert.Equal("administrator", StandardItemHelper.GetCredentials(admin.ItemId).CredentialsProperties.Username);
            });
        }

        [Fact]
        public void ACsvFileIsImportedIntoAFolder()
        {
            MainWindow.Open("ImportCsv", desktop =>
            {
                string file = Path.Combine(MainWindow.Folder, "connections.csv");
                File.WriteAllLines(file, new[] { "ConnectionName;ConnectionDestination;FolderName", "Server;srv01.example.local;Site" });
                // a folder whose settings give new connections the SSH protocol
                BaseItem target = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Target", NodeRolePropertyIds.FolderConnection, new FolderConnectionProperties { Protocol = ConnectionProtocols.SSH });
                MainWindow.Call(MainWindow.Field<object>(desktop, "m_NavigationControl"), "RefreshData", true, true);
                MainWindow.Select(desktop.NavigationTreeList, target.ItemId);
                MainWindow.WhenShown<ImportWizard>(wizard =>
                {
                    NextTo(wizard, "wizardPageSelectAction");
                    MainWindow.Field<RadioGroup>(wizard, "radioGroupAction").EditValue = "csv";
                    NextTo(wizard, "wizardPageSource");
                    MainWindow.Field<ButtonEdit>(wizard, "buttonEditSource").Text = file;
                    MainWindow.AnswerMessageBox(DialogResult.OK);
                    NextTo(wizard, "wizardPageStatus");                         // imports
                    NextTo(wizard, null);
                });
                MainWindow.Call(desktop, "barButtonItemImport_ItemClick", null, null);

                IBaseItem folder = Assert.Single(DataAccessor.BaseItemGetChilds(target.ItemId));
                Assert.Equal("Site", folder.Text);
                IBaseItem connection = Assert.Single(DataAccessor.BaseItemGetChilds(folder.ItemId));
                Assert.Equal("Server", connection.Text);
                ConnectionProperties properties = StandardItemHelper.GetConnection(connection.ItemId, false).ConnectionProperties;
                Assert.Equal("srv01.example.local", properties.Destination);
                Assert.Equal(ConnectionProtocols.SSH, properties.Protocol);
            });
        }
    }
}
