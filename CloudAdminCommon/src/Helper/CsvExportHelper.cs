using System;
using System.Collections.Generic;
using System.IO;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Writes connections to a CSV file in the format the CSV sync (PlugInSync) reads: a header
    /// line with the column names, then one line per connection, ";"-separated.
    /// </summary>
    public class CsvExportHelper
    {
        private const char Delimiter = ';';

        /// <summary>The columns when none are configured.</summary>
        private static readonly string[] DefaultColumns =
        {
            "ConnectionId", "ConnectionName", "ConnectionDestination", "ConnectionDescription", "ConnectionExternalId",
            "ConnectionImageId", "ConnectionPort", "ConnectionUrl", "ConnectionIpAddress", "ConnectionMACAddress",
            "ConnectionProtocol", "ConnectionCustom1", "ConnectionCustom2", "ConnectionCustom3", "FolderName"
        };

        /// <summary>
        /// The ids of the connections below the folder, at any depth.
        /// </summary>
        public List<Guid> GetIdListForExportCsv(Guid folderId)
        {
            return DataAccessor.BaseItemGetAllChilds(folderId).FindAll(cp => cp.NodeTypeId == NodeTypeIds.Connection).ConvertAll(cp => cp.ItemId);
        }

        /// <summary>
        /// Writes the connections with these ids (others are left out) with the columns (all
        /// known columns when the list is empty) to the file; errors are thrown.
        /// </summary>
        public void ExportCsv(string file, List<Guid> connectionIds, List<string> columns)
        {
            if (columns == null || columns.Count == 0)
                columns = new List<string>(DefaultColumns);

            List<string> lines = new List<string> { string.Join(Delimiter.ToString(), columns) };
            foreach (Guid id in connectionIds ?? new List<Guid>())
            {
                ConnectionParameter conn = StandardItemHelper.GetConnection(id, false);
                if (conn == null || conn.BaseItem.NodeTypeId != NodeTypeIds.Connection)
                    continue;
                lines.Add(string.Join(Delimiter.ToString(), columns.ConvertAll(cp => Clean(GetValue(conn, cp)))));
            }
            File.WriteAllLines(file, lines);
        }

        private static string GetValue(ConnectionParameter conn, string column)
        {
            ConnectionProperties props = conn.ConnectionProperties;
            switch (column)
            {
                case "ConnectionId": return conn.BaseItem.ItemId.ToString();
                case "ConnectionName": return conn.BaseItem.Text;
                case "ConnectionDestination": return props.Destination;
                case "ConnectionDescription": return conn.BaseItem.Description;
                case "ConnectionExternalId": return conn.BaseItem.ExternalId;
                case "ConnectionImageId": return conn.BaseItem.ImageId.ToString();
                case "ConnectionUrl": return props.Url;
                case "ConnectionIpAddress": return props.IpAddress;
                case "ConnectionMACAddress": return props.MacAddress;
                case "ConnectionProtocol": return props.Protocol.ToString();
                case "ConnectionCustom1": return props.Custom1;
                case "ConnectionCustom2": return props.Custom2;
                case "ConnectionCustom3": return props.Custom3;
                case "FolderId": return conn.BaseItem.ParentItemId.ToString();
                case "FolderName": return GetFolderPath(conn.BaseItem.ParentItemId);
                case "ConnectionPort":
                    foreach (IPlugInConnectionPort plugIn in PlugInAccessor.GetPlugIns<IPlugInConnectionPort>())
                    {
                        string port = plugIn.GetPort(props.Protocol, conn.Properties);
                        if (!string.IsNullOrEmpty(port))
                            return port;
                    }
                    return string.Empty;
                default:
                    // the protocol's own columns (RdpStartProgram, ...)
                    foreach (IPlugInCsvSupport plugIn in PlugInAccessor.GetPlugIns<IPlugInCsvSupport>())
                    {
                        string value = plugIn.GetParameterValue(conn.Properties, props.Protocol, column);
                        if (!string.IsNullOrEmpty(value))
                            return value;
                    }
                    return string.Empty;
            }
        }

        /// <summary>
        /// The folders from below the root down to the folder, "A\B" (the CSV sync creates them
        /// below its folder again); empty for a root item.
        /// </summary>
        private static string GetFolderPath(Guid folderId)
        {
            List<string> names = new List<string>();
            IBaseItem folder = DataAccessor.BaseItemGet(folderId);
            while (folder != null && folder.ParentItemId != Guid.Empty)
            {
                names.Insert(0, folder.Text);
                folder = DataAccessor.BaseItemGet(folder.ParentItemId);
            }
            return string.Join("\\", names);
        }

        /// <summary>
        /// The reader splits at every delimiter and line: neither may be in a value.
        /// </summary>
        private static string Clean(string value)
        {
            return (value ?? string.Empty).Replace(Delimiter, ',').Replace("\r", " ").Replace("\n", " ");
        }
    }
}
