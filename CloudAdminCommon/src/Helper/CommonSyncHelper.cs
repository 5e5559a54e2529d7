/*
 * Holds the sync logic shared by connection and credential syncs. SetLastSyncLabel formats the
 * last sync time. SyncRun is a template: a concrete sync subclasses it to supply node types,
 * column switches, a deleted image and the writing of property data. Run collects the existing
 * folders and items below the start item into m_Existing, then walks the source tree matching,
 * creating or updating objects and recording each touched id in m_Matched, and finally treats
 * unmatched objects by the delete option. This state and the counters are filled during one Run
 * and never reset, so each instance serves a single run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// What the connection and the credential sync share.
    /// </summary>
    public class CommonSyncHelper
    {
        /// <summary>
        /// Shows the time of the last sync (stored in UTC) in local time.
        /// </summary>
        public static void SetLastSyncLabel(LabelControl label, DateTime lastSync)
        {
            // DateTime.MinValue stands for no sync yet; any other value is converted to local time
            // and shown in the culture's short date and time pattern.
            label.Text = lastSync == DateTime.MinValue
                ? "Last synchronization: never"
                : "Last synchronization: " + lastSync.ToLocalTime().ToString("g");
        }

        /// <summary>
        /// Merges a source tree into the folder below a start item. Below the start folder the
        /// source's objects are matched to the existing folders and items (by external id when
        /// SyncExternalId is set and the object has one, else by name in its folder, or anywhere
        /// below the start folder with IgnoreDestination); what is new is created, what changed
        /// is updated (moved back unless IgnoreDestination), and what the source no longer has
        /// is treated by the delete option (not with ImportOnly). Stops (false) when the worker
        /// is cancelled; the caller's transaction is then rolled back.
        /// </summary>
        internal abstract class SyncRun<T> where T : SyncObject<T>
        {
            private readonly IWin32Window m_Owner;
            private readonly SyncOptions m_Options;
            private readonly BackgroundWorker m_Worker;
            private readonly bool m_ShowMessage;
            private readonly Guid m_FolderType;
            private readonly Guid m_ItemType;
            /// <summary>
            /// The folders and items of this sync's two node types below the start item, minus
            /// excluded parts. It is kept current as objects are created or updated, so later
            /// lookups and the vanished check see them.
            /// </summary>
            private List<IBaseItem> m_Existing;
            private readonly HashSet<Guid> m_Matched = new HashSet<Guid>();
            private int m_Created, m_Updated, m_Deleted, m_Marked;

            protected SyncRun(IWin32Window owner, SyncOptions options, BackgroundWorker worker, bool showMessage, Guid folderType, Guid itemType)
            {
                m_Owner = owner;
                m_Options = options ?? new SyncOptions();
                m_Worker = worker;
                m_ShowMessage = showMessage;
                m_FolderType = folderType;
                m_ItemType = itemType;
            }

            protected SyncOptions Options { get { return m_Options; } }

            protected abstract bool ColumnName { get; }
            protected abstract bool ColumnDescription { get; }
            protected abstract bool ColumnExternalId { get; }
            protected abstract bool ColumnImageId { get; }
            /// <summary>The image that marks an item the source no longer has.</summary>
            protected abstract Guid DeletedImageId { get; }
            /// <summary>Writes the property data of a new or matched item; true when it changed.</summary>
            protected abstract bool WriteProperties(IBaseItem item, T source, bool isNew);
            /// <summary>What the caller gets back per item in its dictionary.</summary>
            protected abstract string GetItemInfo(T source);

            public bool Run(IBaseItem startItem, List<T> syncList, ref Dictionary<Guid, string> itemInfo, string sourceName)
            {
                // The caller's dictionary is filled in place; a null one is replaced, and the new
                // instance is handed back through the ref parameter.
                if (itemInfo == null)
                    itemInfo = new Dictionary<Guid, string>();

                m_Existing = DataAccessor.BaseItemGetAllChilds(startItem.ItemId).FindAll(cp => cp.NodeTypeId == m_FolderType || cp.NodeTypeId == m_ItemType);
                // The excluded parts below the start folder are neither matched nor deleted.
                foreach (IBaseItem top in DataAccessor.BaseItemGetChilds(startItem.ItemId))
                {
                    if (IsExcluded(top.ExternalId))
                    {
                        List<IBaseItem> part = DataAccessor.BaseItemGetAllChilds(top.ItemId);
                        part.Add(top);
                        m_Existing.RemoveAll(cp => part.Exists(ex => ex.ItemId == cp.ItemId));
                    }
                }

                // SyncList skips top-level source objects under the same exclusion, so an excluded
                // part is left out on both sides. After a cancel, neither the vanished objects nor
                // the summary are handled.
                if (!SyncList(startItem, syncList ?? new List<T>(), true, itemInfo))
                    return false;

                if (!m_Options.ImportOnly)
                    HandleVanished();

                // The summary uses the counters filled by Create, Update and HandleVanished, for
                // example 'Servers (Sync): 2 created, 1 updated, 0 deleted, 3 marked as deleted.'
                if (ConfigDataAccessor.ActiveSyncLogging || m_Options.MessageImport)
                {
                    MessagesAccessor.Messages?.AddMessage(m_Owner, MessageTypes.Information, string.Empty,
                        string.Format("{0} ({1}): {2} created, {3} updated, {4} deleted, {5} marked as deleted.",
                            startItem.Text, string.IsNullOrEmpty(sourceName) ? "Sync" : sourceName, m_Created, m_Updated, m_Deleted, m_Marked), false);
                }
                return true;
            }

            private bool IsExcluded(string externalId)
            {
                // Only the object whose external id equals the configured personal identifier
                // counts as personal. Every other one, including those with no id, is public, so
                // ExcludePublicFolders excludes all of them at once.
                bool personal = !string.IsNullOrEmpty(m_Options.PersonalFolderExternalIdentifier) && externalId == m_Options.PersonalFolderExternalIdentifier;
                return personal ? m_Options.ExcludePersonalFolder : m_Options.ExcludePublicFolders;
            }

            private bool Cancelled
            {
                // Without a worker a run can never be cancelled.
                get { return m_Worker != null && m_Worker.CancellationPending; }
            }

            private bool SyncList(IBaseItem parent, List<T> list, bool top, Dictionary<Guid, string> itemInfo)
            {
                foreach (T source in list)
                {
                    if (Cancelled)
                        return false;
                    // Null entries are skipped, and the exclusion test applies only at the top
                    // level.
                    if (source == null || (top && IsExcluded(source.ExternalIdentifier)))
                        continue;

                    bool folder = source.NodeTypeId == m_FolderType;
                    IBaseItem existing = Find(source, parent, folder);
                    // The returned item, new or matched, becomes the parent for the source
                    // folder's children, so the tree is rebuilt below it.
                    IBaseItem item = existing == null ? Create(source, parent, folder) : Update(existing, source, parent, folder);
                    m_Matched.Add(item.ItemId);

                    // itemInfo is keyed by the destination item's id and holds only non-folders. A
                    // cancel inside a child list stops the whole walk.
                    if (!folder)
                        itemInfo[item.ItemId] = GetItemInfo(source);
                    else if (source.Childs != null && !SyncList(item, source.Childs, false, itemInfo))
                        return false;
                }
                return true;
            }

            private IBaseItem Find(T source, IBaseItem parent, bool folder)
            {
                Guid nodeType = folder ? m_FolderType : m_ItemType;
                // With SyncExternalId and a source id, the match is by external id across all of
                // m_Existing regardless of folder, and no name match is tried when it fails.
                if (m_Options.SyncExternalId && !string.IsNullOrEmpty(source.ExternalIdentifier))
                    return m_Existing.Find(cp => cp.NodeTypeId == nodeType && cp.ExternalId == source.ExternalIdentifier);
                // Otherwise the match is by name: only items with IgnoreDestination may be found
                // in any folder, while folders must sit in the current parent. The first hit wins
                // and already matched objects are not skipped, so two source objects with the same
                // name in one folder both land on the same item.
                bool anywhere = !folder && m_Options.IgnoreDestination;
                return m_Existing.Find(cp => cp.NodeTypeId == nodeType && cp.Text == source.Name && (anywhere || cp.ParentItemId == parent.ItemId));
            }

            private IBaseItem Create(T source, IBaseItem parent, bool folder)
            {
                BaseItem item = new BaseItem
                {
                    ItemId = Guid.NewGuid(),
                    ParentItemId = parent.ItemId,
                    NodeTypeId = folder ? m_FolderType : m_ItemType,
                    Private = parent.Private || (source is CredSyncParameter cred && cred.Personal)
                };
                if (item.Private)
                    item.UserId = DataAccessor.UserId;
                ApplyItemFields(item, source, folder, true);
                DataAccessor.BaseItemSet(item);
                if (!folder)
                    WriteProperties(item, source, true);

                // Added so that later lookups in this run and the parent walk in HandleVanished
                // see the new item.
                m_Existing.Add(item);
                m_Created++;
                ReportProgress(SyncProgress.Progress.SUCCESS, item.Text);
                return item;
            }

            private IBaseItem Update(IBaseItem existing, T source, IBaseItem parent, bool folder)
            {
                // Changes go to a copy, so comparing it with existing below shows whether anything
                // differs.
                BaseItem item = (BaseItem)((BaseItem)existing).Clone();
                // Without IgnoreDestination a matched object is moved under the current parent,
                // which brings back objects moved elsewhere by hand; with it, objects keep their
                // place.
                if (!m_Options.IgnoreDestination)
                    item.ParentItemId = parent.ItemId;
                ApplyItemFields(item, source, folder, false);

                bool changed = !item.Equals(existing);
                if (changed)
                {
                    DataAccessor.BaseItemSet(item);
                    // Replacing the entry keeps m_Existing in step with the stored parent and text
                    // for later Find calls and for HandleVanished.
                    m_Existing[m_Existing.IndexOf(existing)] = item;
                }
                else
                {
                    item = (BaseItem)existing;
                }
                // Property changes count too, but an object is counted once even when both its
                // fields and its data changed.
                if (!folder && WriteProperties(item, source, false))
                    changed = true;

                if (changed)
                {
                    m_Updated++;
                    ReportProgress(SyncProgress.Progress.UPDATE, item.Text);
                }
                return item;
            }

            private void ApplyItemFields(BaseItem item, T source, bool folder, bool isNew)
            {
                // Folder names always follow the source, while names of existing items follow it
                // only with ColumnName. Item descriptions follow ColumnDescription, and folder
                // descriptions are set only on creation.
                if (isNew || folder || ColumnName)
                    item.Text = source.Name ?? string.Empty;
                if ((!folder && ColumnDescription) || (folder && isNew))
                    item.Description = source.Description ?? string.Empty;
                if (m_Options.SyncExternalId || ColumnExternalId)
                    item.ExternalId = source.ExternalIdentifier ?? string.Empty;
                // A source image or the image column wins, even when it sets an empty image.
                // Otherwise a deleted marker left by an earlier ShowDeleteIcon sync is cleared, so
                // an object that reappears in the source loses its mark.
                if (source.ImageId != Guid.Empty || ColumnImageId)
                    item.ImageId = source.ImageId;
                else if (item.ImageId == DeletedImageId || item.ImageId == ImageIds.DeletedFolder)
                    item.ImageId = Guid.Empty;
            }

            private void ReportProgress(SyncProgress.Progress status, string text)
            {
                // BackgroundWorker.ReportProgress throws when WorkerReportsProgress is off, hence
                // the check. The percentage is always 0; the status and name travel in the
                // SyncProgress object.
                if (m_Worker != null && m_Worker.WorkerReportsProgress)
                    m_Worker.ReportProgress(0, new SyncProgress { CurrentStatus = status, Action = text });
            }

            /// <summary>
            /// The folders and items below the start folder the source no longer has. A folder
            /// that still holds a matched item is kept.
            /// </summary>
            private void HandleVanished()
            {
                // Collects every ancestor of a matched object. For example, a matched connection C
                // in folder B in folder A below start S adds B, A and S. The walk ends at S
                // because S is not in m_Existing, or earlier when an ancestor was already added.
                HashSet<Guid> holdMatched = new HashSet<Guid>();
                foreach (Guid id in m_Matched)
                {
                    IBaseItem item = m_Existing.Find(cp => cp.ItemId == id);
                    while (item != null && holdMatched.Add(item.ParentItemId))
                        item = m_Existing.Find(cp => cp.ItemId == item.ParentItemId);
                }
                // An object survives when it was matched or holds a matched object. With
                // IgnoreDestination this keeps a folder whose connections were matched in place
                // even though the folder itself was not.
                List<IBaseItem> vanished = m_Existing.FindAll(cp => !m_Matched.Contains(cp.ItemId) && !holdMatched.Contains(cp.ItemId));
                if (vanished.Count == 0)
                    return;

                SyncOptions.SyncDeleteOptions option = m_Options.DeleteOption;
                // Prompting falls back to ignoring unless a message may be shown and the user
                // answers Yes, in which case everything listed is deleted.
                if (option == SyncOptions.SyncDeleteOptions.PromptForDeletion)
                {
                    option = SyncOptions.SyncDeleteOptions.Ignore;
                    if (m_ShowMessage && !ConfigDataAccessor.RunInSilentMode && MessagesAccessor.Messages != null)
                    {
                        string names = string.Join(Environment.NewLine, vanished.ConvertAll(cp => cp.Text));
                        if (MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Question, "These objects are no longer in the source. Delete them?",
                            names, false, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            option = SyncOptions.SyncDeleteOptions.Delete;
                        }
                    }
                }

                // Any option other than Delete and ShowDeleteIcon leaves the vanished objects
                // untouched.
                foreach (IBaseItem item in vanished)
                {
                    if (option == SyncOptions.SyncDeleteOptions.Delete)
                    {
                        // items of a folder removed before are gone with it
                        if (DataAccessor.BaseItemGet(item.ItemId) != null && DataAccessor.BaseItemRemove(item.ItemId))
                            m_Deleted++;
                    }
                    else if (option == SyncOptions.SyncDeleteOptions.ShowDeleteIcon)
                    {
                        Guid imageId = item.NodeTypeId == m_FolderType ? ImageIds.DeletedFolder : DeletedImageId;
                        // Objects already marked are not stored again, so m_Marked counts only new
                        // marks; the mark is stored on a copy.
                        if (item.ImageId != imageId)
                        {
                            BaseItem marked = (BaseItem)((BaseItem)item).Clone();
                            marked.ImageId = imageId;
                            DataAccessor.BaseItemSet(marked);
                            m_Marked++;
                        }
                    }
                }
            }

            /// <summary>
            /// The item's own standard data of the page (not inherited); null when it has none.
            /// </summary>
            protected static string OwnData(IBaseItem item, Guid propertiesId)
            {
                // Only an entry without a user id is the item's own standard data. User-specific
                // entries are ignored, and a missing PropertiesData list gives null.
                PropertiesItemData data = item.PropertiesData?.Find(cp => cp.PropertiesId == propertiesId && cp.UserId == Guid.Empty);
                return data?.XmlData;
            }

            /// <summary>
            /// Stores the data for the page when it differs from the item's own data.
            /// </summary>
            protected static bool SetData(IBaseItem item, Guid propertiesId, string xml)
            {
                // Data equal to the own data is not written and reports no change. When the item
                // has no own data, any non-null xml differs and is written.
                if (xml == OwnData(item, propertiesId))
                    return false;
                DataAccessor.PropertiesSet(item, new PropertiesItemData { ItemId = item.ItemId, PropertiesId = propertiesId, XmlData = xml });
                return true;
            }
        }
    }
}
