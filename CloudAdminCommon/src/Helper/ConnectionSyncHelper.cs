/*
 * Supplies the connection part of a sync. ConnectionSyncRun fixes the node types to connection
 * folders and connections and maps each SyncColumns switch to what may be overwritten. It also
 * writes each connection's property data, port and RDP settings from the source object. The public
 * SyncSubObjects overloads create a fresh run per call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CommonHelper.Helper;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Merges the connection folders and connections a sync source delivers into the folder
    /// below the start item (see CommonSyncHelper.SyncRun for the rules).
    /// </summary>
    public class ConnectionSyncHelper
    {
        /// <summary>
        /// itemInfo gets "ConsoleIdentifier|HostIdentifier" of each synced connection (created
        /// when null). False when the worker was cancelled.
        /// </summary>
        public static bool SyncSubObjects(IWin32Window owner, IBaseItem startItem, List<SyncParameter> syncList, SyncOptions options,
            SyncColumns columns, ref Dictionary<Guid, string> itemInfo, bool showMessage)
        {
            // Without a worker the sync can neither be cancelled nor report progress.
            return SyncSubObjects(owner, startItem, syncList, options, columns, null, ref itemInfo, showMessage);
        }

        public static bool SyncSubObjects(IWin32Window owner, IBaseItem startItem, List<SyncParameter> syncList, SyncOptions options,
            SyncColumns columns, BackgroundWorker bgw, ref Dictionary<Guid, string> itemInfo, bool showMessage)
        {
            // A null column set is replaced by a default SyncColumns, and the empty source name
            // makes the summary message say 'Sync'.
            return new ConnectionSyncRun(owner, options, columns ?? new SyncColumns(), bgw, showMessage).Run(startItem, syncList, ref itemInfo, string.Empty);
        }

        private class ConnectionSyncRun : CommonSyncHelper.SyncRun<SyncParameter>
        {
            private readonly SyncColumns m_Columns;

            public ConnectionSyncRun(IWin32Window owner, SyncOptions options, SyncColumns columns, BackgroundWorker worker, bool showMessage)
                : base(owner, options, worker, showMessage, NodeTypeIds.FolderConnections, NodeTypeIds.Connection)
            {
                m_Columns = columns;
            }

            protected override bool ColumnName { get { return m_Columns.ConnectionName; } }
            protected override bool ColumnDescription { get { return m_Columns.ConnectionDescription; } }
            protected override bool ColumnExternalId { get { return m_Columns.ConnectionExternalId; } }
            protected override bool ColumnImageId { get { return m_Columns.ConnectionImageId; } }
            protected override Guid DeletedImageId { get { return ImageIds.DeletedServer; } }

            protected override string GetItemInfo(SyncParameter source)
            {
                // Null parts concatenate as empty strings, so console c1 and host h1 give 'c1|h1',
                // and a missing host gives 'c1|'.
                return source.ConsoleIdentifier + "|" + source.HostIdentifier;
            }

            protected override bool WriteProperties(IBaseItem item, SyncParameter source, bool isNew)
            {
                // the data in effect (own, inherited or the default connection's) is the base
                ConnectionProperties props = (ConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionProperties),
                    DataAccessor.PropertiesGet(item, NodeTypeIds.Connection, NodeRolePropertyIds.ConnectionProperties)) ?? new ConnectionProperties();
                // Each field is overwritten only when its column is switched on, and null strings
                // become empty. The destination also stays untouched while IgnoreDestinationField
                // is set.
                if (m_Columns.ConnectionDestination && !Options.IgnoreDestinationField)
                    props.Destination = source.ComputerName ?? string.Empty;
                // With only ConnectionProtocolForNew switched on, new connections get the source
                // protocol and existing ones keep theirs.
                if (m_Columns.ConnectionProtocol || (isNew && m_Columns.ConnectionProtocolForNew))
                    props.Protocol = source.Protocol;
                if (m_Columns.ConnectionIpAddress)
                    props.IpAddress = source.IPv4 ?? string.Empty;
                if (m_Columns.ConnectionMACAddress)
                    props.MacAddress = source.MACAddress ?? string.Empty;
                if (m_Columns.ConnectionUrl)
                    props.Url = source.Url ?? string.Empty;
                if (m_Columns.ConnectionCustom1)
                    props.Custom1 = source.Custom1 ?? string.Empty;
                if (m_Columns.ConnectionCustom2)
                    props.Custom2 = source.Custom2 ?? string.Empty;
                if (m_Columns.ConnectionCustom3)
                    props.Custom3 = source.Custom3 ?? string.Empty;
                // The effective data is the base, so an item that had only inherited or default
                // data gets its own copy written, because SetData finds no own data to match.
                bool changed = SetData(item, NodeRolePropertyIds.ConnectionProperties, SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties), props));

                // port and RDP program live in the protocol's pages: the plug-ins write them
                if (m_Columns.ConnectionPort && source.Port > 0)
                {
                    foreach (IPlugInConnectionPort plugIn in PlugInAccessor.GetPlugIns<IPlugInConnectionPort>())
                    {
                        Type type = null;
                        Guid propertiesId = Guid.Empty;
                        object obj = plugIn.SetPort(props.Protocol, source.Port, ref type, ref propertiesId, DataAccessor.PropertiesItemGet(item, NodeTypeIds.Connection));
                        if (obj != null)
                        {
                            changed |= SetData(item, propertiesId, SerializerFunctions.GetXmlStringForObject(type, obj));
                            break;
                        }
                    }
                }

                Dictionary<string, string> rdpValues = new Dictionary<string, string>();
                // Only the RDP values whose columns are switched on are collected; with none, the
                // plug-ins are not asked.
                if (m_Columns.RdpStartProgram)
                    rdpValues.Add("RdpStartProgram", source.RdpStartProgram.ToString());
                if (m_Columns.RdpExecutablePath)
                    rdpValues.Add("RdpExecutablePath", source.RdpExecutablePath ?? string.Empty);
                if (m_Columns.RdpFolderPath)
                    rdpValues.Add("RdpStartFolder", source.RdpStartFolder ?? string.Empty);
                if (rdpValues.Count > 0)
                {
                    foreach (IPlugInCsvSupport plugIn in PlugInAccessor.GetPlugIns<IPlugInCsvSupport>())
                    {
                        // Each plug-in gets a fresh list of the item's data objects, and xml keeps
                        // the last non-null result of its calls.
                        List<object> objects = DataAccessor.PropertiesItemGet(item, NodeTypeIds.Connection);
                        string xml = null;
                        foreach (KeyValuePair<string, string> value in rdpValues)
                            xml = plugIn.SetParameterValue(objects, props.Protocol, value.Key, value.Value) ?? xml;
                        // A plug-in that handles none of the values is passed over for the next
                        // one; only the first plug-in that returns xml is used.
                        if (xml == null)
                            continue;
                        // the page of the object the plug-in changed
                        foreach (INodeRoleProperties page in NodeRolePropertiesAccessor.GetNodeTypeProperties(NodeTypeIds.Connection))
                        {
                            // The plug-in changes the object inside objects, so the page whose
                            // current object serializes to the returned xml is the one stored. If
                            // no page matches, nothing is written.
                            object obj = page.PropertyDataType != null ? PropertiesHelper.GetPropertyObjectFromList_OnlyExisting(objects, page.PropertyDataType) : null;
                            if (obj != null && SerializerFunctions.GetXmlStringForObject(page.PropertyDataType, obj) == xml)
                            {
                                changed |= SetData(item, page.RolePropertiesId, xml);
                                break;
                            }
                        }
                        break;
                    }
                }
                return changed;
            }
        }
    }
}
