/*
 * Checks the host-and-clusters sync. A button sync places each machine below the host it runs on,
 * with address and protocol taken from the guest. After Esx.Remove, a command-line sync drops the
 * machine and the host left empty. The second test opens a synced machine's page and reads the
 * folder name and machine id from it.
 */
using System;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminConsole.Tests;
using CommonHelper.License;
using PlugInVMware.DataObjects;
using SyncPlugIns.Tests;
using Xunit;

namespace VMwareEsx.Tests
{
    public class EsxSyncTests
    {
        [Fact]
        public void SynchronizeNowMakesTheMachinesConnectionsBelowTheirHostsAndDropsRemovedOnes()
        {
            SyncPage.Open("esx-sync", desktop =>
            {
                Esx.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                BaseItem folder = Esx.Folder(Esx.Properties(SyncType.HostAndClusters));

                // Below lists hosts and machines alike under the folder.
                SyncPage.Click(desktop, folder.ItemId, NodeRolePropertyIds.VMware_Folder_Sync, "simpleButtonSync");
                Assert.Equal(new[] { "db01", "esx01.lab", "esx02.lab", "web01" }, SyncPage.Below(folder.ItemId));
                Assert.Equal("esx01.lab", Esx.Parent(folder.ItemId, "web01"));
                // address from the guest, protocol from its operating system
                ConnectionParameter web = StandardItemHelper.GetConnection(Esx.Item(folder.ItemId, "web01").ItemId, false);
                Assert.Equal("web01.lab", web.ConnectionProperties.Destination);
                Assert.Equal(ConnectionProtocols.RDP, web.Protocol);
                // Under WindowsOthers protocol mapping, db01's guest gets SSH while web01 gets
                // RDP.
                Assert.Equal(ConnectionProtocols.SSH, StandardItemHelper.GetConnection(Esx.Item(folder.ItemId, "db01").ItemId, false).Protocol);
                Assert.Equal("vm-31", Esx.Item(folder.ItemId, "web01").ExternalId);

                // vm-32 is db01. Removing it empties esx02.lab, and the next run returns 1 with
                // both gone.
                Esx.Remove("vm-32");
                Assert.Equal(1, SyncPage.CommandLine("VM", folder.ItemId, null));
                Assert.Equal(new[] { "esx01.lab", "web01" }, SyncPage.Below(folder.ItemId));
            });
        }

        [Fact]
        public void TheMachinePageOfASyncedConnectionNamesTheFolderItCameFrom()
        {
            SyncPage.Open("esx-page", desktop =>
            {
                Esx.Seed();
                SyncPage.Licence(ProductType.Enterprise);
                BaseItem folder = Esx.Folder(Esx.Properties(SyncType.HostAndClusters));
                Assert.Equal(1, SyncPage.CommandLine("VM", folder.ItemId, null));

                // the page the sync stored on the folder of the machine's host names the sync folder
                SyncPage.Open(desktop, Esx.Item(folder.ItemId, "web01").ItemId, NodeRolePropertyIds.VMware_Connection, page =>
                {
                    Assert.Equal("vCenter", MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "textEditHost").Text);
                    Assert.Equal("vm-31", MainWindow.Field<DevExpress.XtraEditors.TextEdit>(page, "textEditIdentifier").Text);
                }, false);
            });
        }
    }
}
