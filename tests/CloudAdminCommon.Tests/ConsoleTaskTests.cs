using System;
using System.IO;
using System.Linq;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using Xunit;

namespace CloudAdminCommon.Tests
{
    /// <summary>
    /// The command-line tasks of the console, called as Program.Main calls them behind the licence check.
    /// </summary>
    [Collection("CloudAdminCommon statics")]
    public class ConsoleTaskTests
    {
        [Fact]
        public void CsvImportOfConnectionsCreatesThemInTheFolder()
        {
            TestEnvironment.Open();
            var folder = TestEnvironment.NewFolder(NodeTypeIds.FolderConnections, "Imported");
            string file = Path.Combine(Path.GetTempPath(), "rrd-import-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, new[] { "ConnectionName;ConnectionDestination;ConnectionProtocol;FolderName", "web1;10.0.0.1;SSH;Web", "db1;10.0.1.1;SSH;" });

            // as Program.Main does for -ImportAction:connectionscsv
            CloudAdminAPI.Access.MessagesAccessor.Messages = new MessageHandler();
            ConfigDataAccessor.RunInSilentMode = true;
            PlugInSync.DataObjects.CsvProperties csvOldProperties = new PlugInSync.DataObjects.CsvProperties();
            csvOldProperties.DeleteOption = SyncOptions.SyncDeleteOptions.DeleteNone;
            csvOldProperties.Delimiter = ';';
            csvOldProperties.SourceFile = file;
            csvOldProperties.ImportOnly = true;
            csvOldProperties.MessageImport = true;
            Assert.True(new PlugInSync.Helper.SyncHelper().SyncCsv(null, folder.ItemId, csvOldProperties, null, true, null, true));

            var items = DataAccessor.BaseItemGetAllChilds(folder.ItemId);
            Assert.Equal(new[] { "db1", "web1" }, items.Where(cp => cp.NodeTypeId == NodeTypeIds.Connection).Select(cp => cp.Text).OrderBy(cp => cp));
            Assert.Contains(items, cp => cp.Text == "Web" && cp.NodeTypeId == NodeTypeIds.FolderConnections);
            ConfigDataAccessor.RunInSilentMode = false;
        }
    }
}
