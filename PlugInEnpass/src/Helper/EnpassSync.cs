using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using Newtonsoft.Json;
using PlugInEnpass.DataObjects;
using prileno.vSIT2;

namespace PlugInEnpass.Helper
{
    /// <summary>
    /// Helper class for sync with the JSON export of Enpass: its folders become credential
    /// folders, its items with a password become credentials.
    /// </summary>
    public class EnpassSync
    {
        private EnpassSyncProperties m_Properties;

        public EnpassSync(EnpassSyncProperties props)
        {
            this.m_Properties = props;
        }

        /// <summary>
        /// Perform the sync with the export file
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <param name="startItemId">Start item id</param>
        /// <param name="showMessage">If true, a summary will displayed after sync is finished</param>
        public bool SyncCredentials(IWin32Window owner, Guid startItemId, bool showMessage)
        {
            // The export is read completely before the transaction starts, so a missing or broken
            // file leaves the folder untouched.
            var export = ReadExport(owner);
            if (export == null)
                return false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var syncList = CreateSourceStructureList(export);

                var syncOptions = new SyncOptions();
                syncOptions.DeleteOption = m_Properties.DeleteOption;
                syncOptions.ImportOnly = false;
                syncOptions.ResolveCredExternal = (m_Properties.SyncType != (int)SyncOptions.SyncTypes.Import);

                var startItem = DataAccessor.BaseItemGet(startItemId);

                DataAccessor.StartTransaction();

                Dictionary<Guid, string> createdItems = null;
                CredSyncHelper.SyncSubObjects(owner, startItem, syncList, syncOptions, CredSyncColumns.GetSyncColumns(), ref createdItems, "Enpass", showMessage);

                DataAccessor.EndTransaction(true);

                m_Properties.LastSync = DateTime.UtcNow;
                var pid = new PropertiesItemData();
                pid.ItemId = startItemId;
                pid.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Enpass;
                pid.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(EnpassSyncProperties), m_Properties);
                DataAccessor.PropertiesSet(startItem, pid);

                if (!ConfigDataAccessor.RunInSilentMode)
                    DesktopAccessor.DesktopInterface.RefreshNodeChilds(startItem);
            }
            catch (Exception)
            {
                DataAccessor.EndTransaction(false);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Reads the credential of the item with the uuid from the export file; "!" when found,
        /// "?" when not.
        /// </summary>
        public string GetCredentials(ref CredentialsProperties credProps, string uuid, ref string errorMessage)
        {
            var export = ReadExport(null, false);
            if (export == null)
            {
                errorMessage = Properties.Resources.SyncErrorReadingExport;
                return "?";
            }
            var item = export.items.FirstOrDefault(entry => entry.uuid == uuid);
            if (item == null)
                return "?";
            credProps.Password = vSecureIT2.SetClearTextPassword(item.Field("password"));
            credProps.Username = DomainUserHelper.GetUsernameFromDomainUsername(item.Username());
            credProps.Domain = DomainUserHelper.GetDomainFromDomainUsername(item.Username());
            return "!";
        }

        /// <summary>
        /// The export file, or null (with the message) when it is not set, missing or no Enpass
        /// JSON export.
        /// </summary>
        private EnpassExport ReadExport(IWin32Window owner, bool showMessage = true)
        {
            if (string.IsNullOrEmpty(m_Properties.ExportFile) || !File.Exists(m_Properties.ExportFile))
            {
                if (showMessage)
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, CloudAdminResources.Resources.Sync_SaveFailedTitle, Properties.Resources.SyncErrorExportFileNotFound);
                return null;
            }
            try
            {
                var export = JsonConvert.DeserializeObject<EnpassExport>(File.ReadAllText(m_Properties.ExportFile));
                if (export == null || export.items == null)
                    throw new InvalidDataException(m_Properties.ExportFile);
                return export;
            }
            catch (Exception e)
            {
                if (showMessage)
                    MessagesAccessor.Messages.AddMessage(owner, MessageTypes.Error, Properties.Resources.SyncErrorReadingExport, e);
                return null;
            }
        }

        /// <summary>
        /// Builds the source structure: the folders nested by their parents (unless flat), each
        /// item with a password in its first folder. Trashed items are left out.
        /// </summary>
        private List<CredSyncParameter> CreateSourceStructureList(EnpassExport export)
        {
            var syncList = new List<CredSyncParameter>();
            var folders = new Dictionary<string, CredSyncParameter>();
            if (!m_Properties.FlatSync && export.folders != null)
            {
                foreach (var f in export.folders)
                    folders[f.uuid] = new CredSyncParameter { NodeTypeId = NodeTypeIds.FolderCredentials, Name = f.title, ExternalIdentifier = f.uuid, Childs = new List<CredSyncParameter>() };
                foreach (var f in export.folders)
                {
                    CredSyncParameter parent;
                    if (!string.IsNullOrEmpty(f.parent_uuid) && folders.TryGetValue(f.parent_uuid, out parent))
                        parent.Childs.Add(folders[f.uuid]);
                    else
                        syncList.Add(folders[f.uuid]);
                }
            }

            foreach (var item in export.items.Where(entry => entry.trashed == 0 && entry.fields != null && entry.fields.Any(f => f.type == "password")))
            {
                var cItem = new CredSyncParameter();
                cItem.NodeTypeId = NodeTypeIds.Credential;
                cItem.Name = item.title;
                cItem.Description = item.note ?? string.Empty;
                cItem.ExternalIdentifier = item.uuid;
                // External sync types store empty credentials, which are read from the file when used.
                if (m_Properties.SyncType == (int)SyncOptions.SyncTypes.Import)
                {
                    cItem.Password = vSecureIT2.SetClearTextPassword(item.Field("password"));
                    cItem.Username = DomainUserHelper.GetUsernameFromDomainUsername(item.Username());
                    cItem.Domain = DomainUserHelper.GetDomainFromDomainUsername(item.Username());
                }
                else
                {
                    cItem.Password = vSecureIT2.SetClearTextPassword(string.Empty);
                    cItem.Username = string.Empty;
                    cItem.Domain = string.Empty;
                }

                CredSyncParameter folder = null;
                if (item.folders != null && item.folders.Count > 0)
                    folders.TryGetValue(item.folders[0], out folder);
                if (folder != null)
                    folder.Childs.Add(cItem);
                else
                    syncList.Add(cItem);
            }
            return syncList;
        }

        #region Enpass JSON export

        private class EnpassExport
        {
            public List<EnpassFolder> folders { get; set; }
            public List<EnpassItem> items { get; set; }
        }

        private class EnpassFolder
        {
            public string uuid { get; set; }
            public string title { get; set; }
            public string parent_uuid { get; set; }
        }

        private class EnpassItem
        {
            public string uuid { get; set; }
            public string title { get; set; }
            public string note { get; set; }
            public int trashed { get; set; }
            public List<string> folders { get; set; }
            public List<EnpassField> fields { get; set; }

            /// <summary>The value of the first field of the type, or an empty string.</summary>
            public string Field(string type)
            {
                return fields?.FirstOrDefault(field => field.type == type && !string.IsNullOrEmpty(field.value))?.value ?? string.Empty;
            }

            /// <summary>The user name of a login, or its e-mail where it has none.</summary>
            public string Username()
            {
                var username = Field("username");
                return string.IsNullOrEmpty(username) ? Field("email") : username;
            }
        }

        private class EnpassField
        {
            public string type { get; set; }
            public string value { get; set; }
        }

        #endregion
    }
}
