/*
 * Runs the plug-in's actions against the seeded inventory. The power test syncs once, clicks Stop,
 * Start, Pause and Reset on web01 (vm-31), and checks each result by asking the server through
 * Esx.PowerState. The error test checks that failed log-ins leave existing items alone and that
 * the right log-in builds the VMs-and-templates tree. The settings test reads the component check
 * and saves the user settings page. Shown searches the whole message list, so it also matches
 * messages left by earlier steps of the same test.
 */
using System;
using System.Linq;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using PlugInVMware.DataObjects;
using SyncPlugIns.Tests;
using Vim25Api;
using Xunit;
using R = VMwareEsx.Tests.EsxMenu.Resources;

namespace VMwareEsx.Tests
{
    public class EsxActionTests
    {
        /// <summary>
        /// Joins header, text and details with spaces and is true when any message contains the
        /// text.
        /// </summary>
        private static bool Shown(string text)
        {
            return MessagesAccessor.Messages.GetAllMessages().Any(message => (message.Header + " " + message.Text + " " + message.Details).Contains(text));
        }

        [Fact]
        public void PowerActionsFromTheMenuChangeTheMachineAndFailuresAreReported()
        {
            SyncPage.Open("esx-power", desktop =>
            {
                Esx.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                BaseItem folder = Esx.Folder(Esx.Properties(SyncType.HostAndClusters));
                // The host-and-clusters sync creates web01, whose id is vm-31.
                Assert.Equal(1, SyncPage.CommandLine("VM", folder.ItemId, null));
                IBaseItem web = Esx.Item(folder.ItemId, "web01");

                // Stop asks for confirmation, which EsxMenu.Click answers with Yes. The box text
                // is EsxAction_AreYouSure filled with the action's caption.
                string[] boxes = EsxMenu.Click(desktop, web, R.Get("MenuItem_EsxStop"));
                Assert.Contains(boxes, boxText => boxText.Contains(string.Format(R.Get("EsxAction_AreYouSure"), R.Get("MenuItem_EsxStop"))));
                Assert.Equal(VirtualMachinePowerState.poweredOff, Esx.PowerState("vm-31"));
                // Start shows no box at all, so the returned list is empty.
                Assert.Empty(EsxMenu.Click(desktop, web, R.Get("MenuItem_EsxStart")));
                Assert.Equal(VirtualMachinePowerState.poweredOn, Esx.PowerState("vm-31"));
                EsxMenu.Click(desktop, web, R.Get("MenuItem_EsxPause"));
                Assert.Equal(VirtualMachinePowerState.suspended, Esx.PowerState("vm-31"));

                // a suspended machine cannot be reset: the server's refusal is shown as the action's result
                EsxMenu.Click(desktop, web, R.Get("MenuItem_EsxReset"));
                Assert.True(Shown(string.Format(R.Get("EsxActionFailed"), prileno.cysaNex.VEFunctionsResult.PowerStateFailed)));
                Assert.Equal(VirtualMachinePowerState.suspended, Esx.PowerState("vm-31"));

                // Once the machine is gone from the inventory, Start on the item that is still
                // there reports the command as not available, named by the item's text.
                Esx.Remove("vm-31");
                EsxMenu.Click(desktop, web, R.Get("MenuItem_EsxStart"));
                Assert.True(Shown(string.Format(R.Get("ErrorExecutingCommandNotAvailable"), "web01")));
            });
        }

        [Fact]
        public void AWrongPasswordOrAnUnknownServerIsReportedAndDeletesNothing()
        {
            SyncPage.Open("esx-errors", desktop =>
            {
                Esx.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                // Right host, wrong password. The run returns -100 and the server's login message
                // is shown, and the connection kept survives despite DeleteOption Delete.
                BaseItem wrong = Esx.Folder(Esx.Properties(SyncType.VMsAndTemplates), "wrong");
                MainWindow.AddItem(wrong.ItemId, NodeTypeIds.Connection, "kept");
                Assert.Equal(-100, SyncPage.CommandLine("VM", wrong.ItemId, null));
                Assert.True(Shown("Cannot complete login due to an incorrect user name or password."));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(wrong.ItemId));

                // An unknown host fails the same way, and the message names the host.
                BaseItem unknown = Esx.Folder(Esx.Properties(SyncType.VMsAndTemplates, "esx-missing.lab"));
                MainWindow.AddItem(unknown.ItemId, NodeTypeIds.Connection, "kept");
                Assert.Equal(-100, SyncPage.CommandLine("VM", unknown.ItemId, null));
                Assert.True(Shown("esx-missing.lab"));
                Assert.Equal(new[] { "kept" }, SyncPage.Below(unknown.ItemId));

                // the right log-in reads the VMs-and-templates tree: datacenter, its folders and machines
                BaseItem tree = Esx.Folder(Esx.Properties(SyncType.VMsAndTemplates));
                Assert.Equal(1, SyncPage.CommandLine("VM", tree.ItemId, null));
                // This tree has no host items: web01 sits in folder Web and db01 directly in
                // Berlin.
                Assert.Equal(new[] { "Berlin", "Datacenters", "db01", "Web", "web01" }, SyncPage.Below(tree.ItemId));
                Assert.Equal("Web", Esx.Parent(tree.ItemId, "web01"));
                Assert.Equal("Berlin", Esx.Parent(tree.ItemId, "db01"));
            });
        }

        [Fact]
        public void TheComponentCheckReportsTheConsoleAndTheSettingsPageStoresTheBrowser()
        {
            SyncPage.Open("esx-settings", desktop =>
            {
                // Exactly one entry must carry the ESX category. It is Valid with the HTML5-only
                // text, while the ComponentCheck_HyperV entry is only InvalidOptional.
                ComponentCheckData vSphere = PlugInAccessor.ExecuteComponentCheck().Single(check => check.Category == R.Get("ComponentCheck_ESX"));
                Assert.Equal(ComponentCheckResult.Valid, vSphere.Result);
                Assert.Equal(R.Get("ComponentCheck_vSpherex64OnlyHtml5"), vSphere.Text);
                Assert.Equal(ComponentCheckResult.InvalidOptional, PlugInAccessor.ExecuteComponentCheck().Single(check => check.Category == R.Get("ComponentCheck_HyperV")).Result);

                // Values set in the callback are read back from VMwareConfigDataAccessor
                // afterwards. UseHTMLClient is not touched here and reads true.
                SyncPage.Settings(desktop, NodeRolePropertyIds.UserSettings_VMware, page =>
                {
                    DevExpress.XtraEditors.ComboBoxEdit browser = MainWindow.Field<DevExpress.XtraEditors.ComboBoxEdit>(page, "comboBoxEditBrowser");
                    browser.SelectedItem = browser.Properties.Items.Cast<CommonUIHelper.KeyValue.KeyValueIntString>().Single(entry => entry.Key == (int)BrowserTypes.Edge);
                    MainWindow.Field<DevExpress.XtraEditors.CheckEdit>(page, "checkEditIgnoreCertificateWarnings").Checked = false;
                });
                VMwareSettings settings = VMwareConfigDataAccessor.VMwareSettings;
                Assert.Equal(BrowserTypes.Edge, settings.Browser);
                Assert.False(settings.IgnoreCertificates);
                Assert.True(settings.UseHTMLClient);
            });
        }
    }
}
