/*
 * Runs the console's main window against a local server that answers the Azure sign-in and ARM
 * requests, reached through an intercepting proxy. Each test seeds that server with a tenant and a
 * flat list of ARM resources, adds an Azure sync folder, fills its page, and presses Sync. The
 * test then checks the items created below the folder, the properties saved, or the error message
 * logged. One server and proxy are shared by every test in the class, so Open seeds the data again
 * before each run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using PasswordServers.Tests;
using DevExpress.XtraEditors;
using PlugInAzure.DataObjects;
using PlugInAzure.Dialogs;
using Xunit;

namespace CloudVaultPlugIns.Tests
{
    /// <summary>
    /// Azure sync folders of PlugInAzure: the sign-in in the browser and ARM through a proxy that
    /// hands login.microsoftonline.com and management.azure.com on to the stand-in (stubs/AzureServer).
    /// </summary>
    public class AzureArmTests : IClassFixture<AzureArmTests.StandIn>
    {
        /// <summary>
        /// The stand-in and the proxy before it, one pair for the class: Azure.Core's transport keeps
        /// the proxy it was first made with.
        /// </summary>
        public sealed class StandIn : IDisposable
        {
            /// <summary>
            /// The server starts with an empty object as data; Open seeds each test's own data
            /// before anything is requested.
            /// </summary>
            internal readonly PasswordServer Server = new PasswordServer("AzureServer", new object());
            internal readonly InterceptingProxy Proxy;

            public StandIn()
            {
                // The proxy forwards to the server's port, so it is made after the field
                // initialiser has created the server.
                Proxy = new InterceptingProxy(Server.Port);
            }

            public void Dispose()
            {
                // The proxy is closed before the server it forwards to.
                Proxy.Dispose();
                Server.Dispose();
            }
        }

        private readonly StandIn m_StandIn;

        /// <summary>
        /// xUnit hands every test in this class the same fixture instance.
        /// </summary>
        public AzureArmTests(StandIn standIn)
        {
            m_StandIn = standIn;
        }

        /// <summary>
        /// Subscription is the ARM path of the subscription; Substring(15) removes the 15-character
        /// "/subscriptions/" prefix, leaving the bare id typed into the page.
        /// </summary>
        private const string Tenant = "5b1c7d2e-3f40-4a51-8c62-7d83e94fa0b1", Subscription = "/subscriptions/0c4e6a1d-2b3f-4c5d-9e6f-7a8b9c0d1e2f";
        /// <summary>The application registered in the tenant that the folder signs in with.</summary>
        private const string Client = "7e2a9c41-5d3b-4f68-a1c2-93b4d5e6f708";

        /// <summary>
        /// The tenant accepts only clientInTenant. The resources hold the subscription, two
        /// resource groups, and three VMs, each with a NIC; only web01's NIC links to a public IP
        /// resource.
        /// </summary>
        private static object Data(string clientInTenant)
        {
            string web = Subscription + "/resourceGroups/rg-web", db = Subscription + "/resourceGroups/rg-db";
            return new
            {
                Tenants = new Dictionary<string, object> { [Tenant] = new { Clients = new[] { clientInTenant }, User = new { oid = "9d8c7b6a-5f4e-4d3c-8b2a-1f0e9d8c7b6a", name = "Ops", upn = "ops@contoso.example" } } },
                Resources = new object[]
                {
                    new { id = Subscription, subscriptionId = Subscription.Substring(15), tenantId = Tenant, displayName = "Production", state = "Enabled" },
                    Resource(web, "Microsoft.Resources/resourceGroups", new { provisioningState = "Succeeded" }),
                    Resource(db, "Microsoft.Resources/resourceGroups", new { provisioningState = "Succeeded" }),
                    Vm(web, "web01"), Nic(web, "web01-nic", "10.0.0.4", web + "/providers/Microsoft.Network/publicIPAddresses/web01-ip"),
                    Resource(web + "/providers/Microsoft.Network/publicIPAddresses/web01-ip", "Microsoft.Network/publicIPAddresses", new { ipAddress = "20.31.42.53" }),
                    Vm(web, "web02"), Nic(web, "web02-nic", "10.0.0.5", null),
                    Vm(db, "db01"), Nic(db, "db01-nic", "10.1.0.4", null)
                }
            };
        }

        /// <summary>
        /// The name is the last segment of the id, e.g. ".../virtualMachines/web01" gives "web01".
        /// </summary>
        private static object Resource(string id, string type, object properties)
        {
            return new { id, name = id.Substring(id.LastIndexOf('/') + 1), type, location = "westeurope", properties };
        }

        /// <summary>
        /// The VM points at a NIC id ending in name + "-nic", which must match the id Nic builds
        /// for the same group and name.
        /// </summary>
        private static object Vm(string group, string name)
        {
            return Resource(group + "/providers/Microsoft.Compute/virtualMachines/" + name, "Microsoft.Compute/virtualMachines",
                new { networkProfile = new { networkInterfaces = new[] { new { id = group + "/providers/Microsoft.Network/networkInterfaces/" + name + "-nic" } } } });
        }

        /// <summary>
        /// A null publicAddressId leaves the NIC's only IP configuration without a public address,
        /// giving a VM with just a private one.
        /// </summary>
        private static object Nic(string group, string name, string privateAddress, string publicAddressId)
        {
            return Resource(group + "/providers/Microsoft.Network/networkInterfaces/" + name, "Microsoft.Network/networkInterfaces",
                new { ipConfigurations = new[] { new { name = "ipconfig1", properties = new { privateIPAddress = privateAddress, publicIPAddress = publicAddressId == null ? null : new { id = publicAddressId } } } } });
        }

        /// <summary>
        /// Runs the steps in the main window with the process's proxy pointed at an intercepting proxy
        /// before the stand-in, and the desktop's URL opener as the browser.
        /// </summary>
        private void Open(string name, object data, Action<CloudAdminConsole.Desktop> steps)
        {
            // Seeding comes before routing, so the first request of the run already sees this
            // test's data.
            m_StandIn.Server.Seed(data);
            m_StandIn.Proxy.Route(() => DesktopBrowser.Run(() => Program.Open(name, steps)));
        }

        /// <summary>
        /// On the folder's page: the ids are typed in, the resource groups are chosen in their dialog
        /// when given, and "Sync" runs; waits until the sync has ended.
        /// </summary>
        private static void SyncOnPage(CloudAdminConsole.Desktop desktop, BaseItem folder, string client, params string[] groups)
        {
            // Messages are counted first so the wait loop only looks at messages raised by this
            // sync.
            int messages = MessagesAccessor.Messages.GetAllMessages().Count();
            // The MessageBoxes scope, with DialogResult.Yes, spans both the page steps and the
            // wait loop below.
            using (new MessageBoxes(DialogResult.Yes))
            {
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_Azure, page =>
                {
                    MainWindow.Field<TextEdit>(page, "textEditTenantId").Text = Tenant;
                    MainWindow.Field<TextEdit>(page, "textEditSubscriptionId").Text = Subscription.Substring(15);
                    MainWindow.Field<TextEdit>(page, "textEditClientId").Text = client;
                    // With no groups given the dialog is never opened and the sync runs with no
                    // resource groups chosen.
                    if (groups.Length > 0)
                    {
                        // The handler is registered before the button is clicked, because the
                        // dialog is shown during that click.
                        MainWindow.WhenShown<AzureSelectResourcesDialog>(dialog =>
                        {
                            CheckedListBoxControl list = MainWindow.Field<CheckedListBoxControl>(dialog, "checkedListBoxControlResourceGroups");
                            // The dialog lists rg-web before rg-db, the order the groups appear in
                            // the seeded data.
                            Assert.Equal(new[] { "rg-web", "rg-db" }, list.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Select(listItem => ((AzureResourceGroupInfo)listItem.Tag).Name));
                            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in list.Items)
                                item.CheckState = groups.Contains(((AzureResourceGroupInfo)item.Tag).Name) ? CheckState.Checked : CheckState.Unchecked;
                            MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                        });
                        // The ButtonEdit's single inner Button opens the dialog.
                        MainWindow.AllControls(MainWindow.Field<ButtonEdit>(page, "buttonEditResourceGroups")).OfType<Button>().Single().PerformClick();
                        // The chosen names are shown joined with "; ".
                        Assert.Equal(string.Join("; ", groups), MainWindow.Field<ButtonEdit>(page, "buttonEditResourceGroups").Text);
                    }
                    MainWindow.Field<SimpleButton>(page, "simpleButtonSync").PerformClick();
                });
                // the sync goes on after the page's first request
                Stopwatch waited = Stopwatch.StartNew();
                // The loop stops when a non-Information message appears, when the folder can no
                // longer be read, when the folder's LastSync has moved off DateTime.MinValue, or
                // after 60 seconds.
                while (!MessagesAccessor.Messages.GetAllMessages().Skip(messages).Any(message => message.Type != MessageTypes.Information) && DataAccessor.BaseItemGet(folder.ItemId) is IBaseItem item
                    && ((AzureSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(item, NodeTypeIds.FolderConnections), typeof(AzureSyncProperties))).LastSync == DateTime.MinValue
                    && waited.Elapsed.TotalSeconds < 60)
                {
                    // Pumping window messages lets the sync's work on the UI thread continue while
                    // the loop polls every 50 ms.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        private static BaseItem AzureFolder()
        {
            // The folder is created with the Azure sync properties, their DeleteOption set to
            // Delete, under the connections root.
            BaseItem folder = MainWindow.AddItem(ConnectionManager.ID_CONNECTIONS_ROOT, NodeTypeIds.FolderConnections, "Azure", NodeRolePropertyIds.Sync_Folder_Azure, new AzureSyncProperties { DeleteOption = SyncOptions.SyncDeleteOptions.Delete });
            Program.Role(folder.ItemId, NodeRoleIds.Sync_Azure);
            return folder;
        }

        [Fact]
        public void TheSyncSignsInAndListsTheVmsOfTheChosenResourceGroupsWithTheirPublicAddress()
        {
            Open("azure-arm", Data(Client), desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem folder = AzureFolder();
                // Only rg-web is chosen, so db01 in rg-db must not appear.
                SyncOnPage(desktop, folder, Client, "rg-web");

                // Below the folder are the rg-web group and its two VMs; db01 is missing because
                // its group was not chosen.
                Assert.Equal(new[] { "rg-web", "web01", "web02" }, Program.Below(folder.ItemId));
                IBaseItem web01 = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Single(child => child.Text == "web01");
                // ExternalId keeps the VM's full ARM resource id.
                Assert.Equal(Subscription + "/resourceGroups/rg-web/providers/Microsoft.Compute/virtualMachines/web01", web01.ExternalId);
                ConnectionProperties props = StandardItemHelper.GetConnection(web01.ItemId, false).ConnectionProperties;
                Assert.Equal("web01", props.Destination);
                // The address comes from following web01's NIC to its public IP resource.
                Assert.Equal("20.31.42.53", props.IpAddress);
                IBaseItem web02 = DataAccessor.BaseItemGetAllChilds(folder.ItemId).Single(child => child.Text == "web02");
                // web02's NIC has a private address but no public one, which leaves IpAddress
                // empty.
                Assert.Equal(string.Empty, StandardItemHelper.GetConnection(web02.ItemId, false).ConnectionProperties.IpAddress);
            });
        }

        [Fact]
        public void ReopenedTheResourceGroupsDialogShowsTheChosenGroupsAndOkKeepsThem()
        {
            Open("azure-arm-groups", Data(Client), desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem folder = AzureFolder();
                SyncOnPage(desktop, folder, Client, "rg-web");

                // Both values are captured inside the callbacks and checked after OnPage returns.
                string[] ticked = null;
                string shown = null;
                Program.OnPage(desktop, folder.ItemId, NodeRolePropertyIds.Sync_Folder_Azure, page =>
                {
                    MainWindow.WhenShown<AzureSelectResourcesDialog>(dialog =>
                    {
                        CheckedListBoxControl list = MainWindow.Field<CheckedListBoxControl>(dialog, "checkedListBoxControlResourceGroups");
                        ticked = list.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().Where(listItem => listItem.CheckState == CheckState.Checked).Select(listItem => ((AzureResourceGroupInfo)listItem.Tag).Name).ToArray();
                        // OK is pressed without changing anything, so the groups must stay as they
                        // were.
                        MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                    });
                    MainWindow.AllControls(MainWindow.Field<ButtonEdit>(page, "buttonEditResourceGroups")).OfType<Button>().Single().PerformClick();
                    shown = MainWindow.Field<ButtonEdit>(page, "buttonEditResourceGroups").Text;
                });
                Assert.Equal(new[] { "rg-web" }, ticked);
                Assert.Equal("rg-web", shown);
                // The saved sync properties still hold rg-web as the only resource group.
                Assert.Equal("rg-web", ((AzureSyncProperties)PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(DataAccessor.PropertiesItemGet(DataAccessor.BaseItemGet(folder.ItemId), NodeTypeIds.FolderConnections), typeof(AzureSyncProperties))).ResourceGroups.Single().Name);
            });
        }

        [Fact]
        public void ASignInTheTenantRefusesEndsTheSyncWithItsError()
        {
            // The tenant accepts a different client from the one SyncOnPage types in, so the
            // sign-in is refused.
            Open("azure-arm-refused", Data("04b07795-8ddb-461a-bbee-02f9e1bf7b46"), desktop =>
            {
                Program.BehindLicenceCheck();
                BaseItem folder = AzureFolder();
                int messages = MessagesAccessor.Messages.GetAllMessages().Count();
                // No groups are passed, so the dialog is skipped and the refused sign-in ends the
                // sync.
                SyncOnPage(desktop, folder, Client);
                Assert.Empty(Program.Below(folder.ItemId));
                // Among the new messages is a sync error whose exception text carries the server's
                // AADSTS700016 code.
                Assert.Contains(MessagesAccessor.Messages.GetAllMessages().Skip(messages), message => message.Header == "Error on executing sync operation" && message.Exception.ToString().Contains("AADSTS700016"));
            });
        }
    }
}
