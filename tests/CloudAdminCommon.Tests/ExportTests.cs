/*
 * Tests the CSV export of the connections below a folder, with the columns taken from the internal
 * settings, and the export of the change log for a date range together with its return values.
 * Each test works on a new environment opened by TestEnvironment.Open and shares the static
 * collection with the other test classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using Xunit;

namespace CloudAdminCommon.Tests
{
    [Collection("CloudAdminCommon statics")]
    public class ExportTests
    {
        /// <summary>
        /// The destination and protocol are stored on the connection's properties page as XML, and
        /// the export reads the columns from there.
        /// </summary>
        private static IBaseItem NewConnection(Guid parentId, string name, string destination)
        {
            BaseItem item = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = parentId, NodeTypeId = NodeTypeIds.Connection, Text = name };
            Assert.True(DataAccessor.BaseItemSet(item));
            DataAccessor.PropertiesSet(item, new PropertiesItemData
            {
                PropertiesId = NodeRolePropertyIds.ConnectionProperties,
                XmlData = SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), new ConnectionProperties { Destination = destination, Protocol = ConnectionProtocols.VNC })
            });
            return item;
        }

        [Fact]
        public void ConnectionsBelowAFolderExportToCsvWithTheConfiguredColumns()
        {
            TestEnvironment.Open();
            IBaseItem folder = TestEnvironment.NewFolder(NodeTypeIds.FolderConnections, "Servers");
            // The subfolder checks that connections in deeper folders are exported too and that
            // FolderName gives the whole path.
            BaseItem sub = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = folder.ItemId, NodeTypeId = NodeTypeIds.FolderConnections, Text = "Web" };
            Assert.True(DataAccessor.BaseItemSet(sub));
            NewConnection(folder.ItemId, "db1", "10.0.1.1");
            NewConnection(sub.ItemId, "web1", "10.0.0.1");
            InternalSettings settings = ConfigDataAccessor.InternalSettings;
            settings.CsvColumns = new List<string> { "ConnectionName", "ConnectionDestination", "ConnectionProtocol", "FolderName" };
            ConfigDataAccessor.InternalSettings = settings;

            string file = Path.Combine(Path.GetTempPath(), "rrd-export-" + Guid.NewGuid().ToString("N") + ".csv");
            CsvExportHelper exportHelper = new CsvExportHelper();
            List<Guid> connectionIds = exportHelper.GetIdListForExportCsv(folder.ItemId);
            exportHelper.ExportCsv(file, connectionIds, ConfigDataAccessor.InternalSettings.CsvColumns);

            List<string> lines = new List<string>(File.ReadAllLines(file));
            // The header row lists the configured columns in their order, joined by ';'.
            Assert.Equal("ConnectionName;ConnectionDestination;ConnectionProtocol;FolderName", lines[0]);
            lines.RemoveAt(0);
            // The rows are sorted because the order of the export is not tested. The folder path
            // starts at the exported folder "Servers" and uses backslashes, for example
            // "Servers\\Web".
            lines.Sort();
            Assert.Equal(new[] { "db1;10.0.1.1;VNC;Servers", "web1;10.0.0.1;VNC;Servers\\Web" }, lines);
        }

        [Fact]
        public void ChangeLogOfADateRangeExportsWithTheExitCodes()
        {
            TestEnvironment.Open();
            LogSettings logSettings = ConfigDataAccessor.LogSettings;
            logSettings.ActivateChangeLog = true;
            ConfigDataAccessor.LogSettings = logSettings;
            TestEnvironment.NewFolder(NodeTypeIds.FolderConnections, "Servers");
            string file = Path.Combine(Path.GetTempPath(), "rrd-log-" + Guid.NewGuid().ToString("N") + ".csv");

            // Only the Add entry for "Servers" lies in the range, and the export is expected to
            // return 1 for it.
            Assert.Equal(1, new LogHelper().Export(file, LogTypes.Change, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1)));
            string[] lines = File.ReadAllLines(file);
            Assert.StartsWith("LogId;Timestamp;Username;SourceComputer;ItemId;ItemName;Action", lines[0]);
            Assert.Contains(lines, line => line.Contains(";Servers;Add;"));

            // A range with no entries returns 0 and writes no file.
            Assert.Equal(0, new LogHelper().Export(file + ".empty", LogTypes.Change, new DateTime(2000, 1, 1), new DateTime(2000, 1, 2)));
            Assert.False(File.Exists(file + ".empty"));
            // The target lies in a folder that does not exist, so writing fails and the export
            // returns -1.
            Assert.Equal(-1, new LogHelper().Export(Path.Combine(file + ".missing", "log.csv"), LogTypes.Change, DateTime.MaxValue, DateTime.MaxValue));
        }
    }
}
