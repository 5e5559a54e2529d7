/*
 * Keeps the program's items in memory and answers item reads either from a cache filled once by
 * LoadAllData or straight from the active data source (m_DataAccessor). Items read from the data
 * source go through PrepareItem, which attaches properties, usages, roles and security assignments
 * so that callers always get complete items. Every change goes to the data source first, then to
 * the cache and start-up store, and then to RecordOfflineChange and the change log. With
 * permissions on, items the user may not read are taken out of the cache but kept in
 * m_NotReadableItems, so that inheritance of data and rights can still walk through them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminDataAccess;
using CommonHelper.Helper;

namespace CloudAdminCommon.Access
{
    public static partial class DataAccessor
    {
        /// <summary>
        /// All items readable by the user, keyed by ItemId. It is filled only by LoadAllData and is
        /// used for reads only while UseCache is true.
        /// </summary>
        private static readonly Dictionary<Guid, IBaseItem> m_Cache = new Dictionary<Guid, IBaseItem>();
        /// <summary>
        /// Items read from the data source while StartUpCache is set. The store is emptied by
        /// LoadAllData and ClearCache, and one entry is dropped whenever that item is stored or
        /// removed.
        /// </summary>
        private static readonly Dictionary<Guid, IBaseItem> m_StartUpItems = new Dictionary<Guid, IBaseItem>();
        /// <summary>
        /// Items taken out of m_Cache by the permission check. GetItemForInheritance reads them
        /// here so that inherited data still passes through folders the user cannot see.
        /// </summary>
        private static readonly Dictionary<Guid, IBaseItem> m_NotReadableItems = new Dictionary<Guid, IBaseItem>();
        /// <summary>
        /// Set by LoadAllData and reset by ClearCache. It also controls whether changes are written
        /// into m_Cache, even while CacheActive is off.
        /// </summary>
        private static bool m_CacheLoaded;
        /// <summary>
        /// Remembered so that SwitchToOffline can reload the data with the same permission setting.
        /// </summary>
        private static bool m_PermissionsActive;

        /// <summary>
        /// When set, reads are answered from the items loaded by LoadAllData.
        /// </summary>
        public static bool CacheActive { get; set; }

        /// <summary>
        /// Set while the plug-ins start (the cache is off then): items read from the data source
        /// are kept until LoadAllData, so repeated reads do not go to the data source again.
        /// </summary>
        public static bool StartUpCache { get; set; }

        #region cache

        /// <summary>
        /// Reads all items with their properties, usages and roles into the cache and returns the
        /// root items of the given kind (0 main tree, 1 layouts and views, -1 all). With
        /// permissions on, items the user may not read are left out.
        /// </summary>
        public static List<IBaseItem> LoadAllData(bool permissions, int rootType = RootNodeType.MainRoot)
        {
            // All three stores are emptied first, so items that no longer exist in the data source
            // do not survive a reload.
            m_PermissionsActive = permissions;
            m_StartUpItems.Clear();
            m_NotReadableItems.Clear();
            m_Cache.Clear();

            // A null answer from the data source is treated as no items, which gives an empty
            // cache and an empty root list.
            List<IBaseItem> items = m_DataAccessor.BaseItemGetAll(UserId) ?? new List<IBaseItem>();
            // The file back end gets no bulk lists, so each item keeps the data it already carries
            // or gets empty lists below.
            bool isFile = m_DataAccessor is FileDataAccessor;
            List<PropertiesItemData> properties = isFile ? null : m_DataAccessor.PropertiesGet(UserId);
            List<PropertiesItemUsage> usages = isFile ? null : m_DataAccessor.PropertiesUsageGet(UserId);
            // Roles are read once for all items, and each item then picks its own assignment from
            // this list by ItemId.
            List<IBaseItemRoleAssignments> roles = isFile ? null : m_DataAccessor.BaseItemRolesGet(Guid.Empty);

            foreach (IBaseItem item in items)
            {
                // Private items of other users are never cached. The check applies only when both
                // the current user and the item's owner are known, so items without an owner stay
                // visible.
                if (item.Private && UserId != Guid.Empty && item.UserId != Guid.Empty && item.UserId != UserId)
                {
                    continue;
                }
                if (item.PropertiesData == null)
                {
                    // Data the item already carries is kept. Only missing lists are filled from
                    // the bulk lists, each filtered by ItemId.
                    item.PropertiesData = properties != null ? properties.FindAll(cp => cp.ItemId == item.ItemId) : new List<PropertiesItemData>();
                }
                if (item.PropertiesUsage == null)
                {
                    item.PropertiesUsage = usages != null ? usages.FindAll(cp => cp.ItemId == item.ItemId) : new List<PropertiesItemUsage>();
                }
                if (item.RoleIds == null)
                {
                    IBaseItemRoleAssignments assignment = roles?.Find(cp => cp.ItemId == item.ItemId);
                    // The role ids are copied into a new List, so adding or removing roles on the
                    // item never changes the list held by the assignment.
                    item.RoleIds = assignment != null ? new List<Guid>(assignment.RoleIds) : new List<Guid>();
                }
                // The same conversion with false that PrepareItem applies, so cached items and
                // freshly read items hold credentials in the same form.
                // SaveCurrentDataToOfflineFile calls it with true, on a clone.
                item.PropertiesData = ChangeCredentialPropertiesEncryption(item.PropertiesData, false);
                m_Cache[item.ItemId] = item;
            }
            // The flag is set before the permission pass, because SecurityItemIsAllowedForIdent
            // and the group calls may read items through the cache.
            m_CacheLoaded = true;

            if (permissions)
            {
                // When no security group exists, the administrators group is created before the
                // rights are checked.
                if (SecurityGroupGetAll().Count == 0) AdministratorsGroupAdd();
                List<Guid> notReadable = new List<Guid>();
                foreach (IBaseItem item in m_Cache.Values)
                {
                    // Root items (empty ParentItemId) are never filtered out. Every other item
                    // needs the READ ident.
                    if (item.ParentItemId != Guid.Empty && !SecurityItemIsAllowedForIdent(item, CloudAdminAPI.Security.StandardSecurityIdents.READ))
                    {
                        notReadable.Add(item.ItemId);
                    }
                }
                // The ids are collected first and removed in a second loop, because removing
                // entries from a Dictionary while enumerating its Values throws.
                foreach (Guid id in notReadable)
                {
                    m_NotReadableItems[id] = m_Cache[id];
                    m_Cache.Remove(id);
                }
            }
            // Item states are refreshed only after the readable set is final.
            ItemStateRefreshAll();
            // The root items are read back through BaseItemGetAll, which answers from the cache
            // only when CacheActive is set as well.
            return GetRootItems(rootType);
        }

        /// <summary>
        /// Resets the item stores and the security and item-state data, so the next reads go to the
        /// data source until LoadAllData runs again.
        /// </summary>
        public static void ClearCache()
        {
            m_Cache.Clear();
            m_StartUpItems.Clear();
            m_NotReadableItems.Clear();
            m_CacheLoaded = false;
            m_SecurityGroups = null;
            m_SecurityAssignments = null;
            m_ItemStates = null;
        }

        /// <summary>
        /// Drops the global items (settings, default connection, quick connect) so they are read
        /// again for the next user.
        /// </summary>
        public static void ClearGlobalItems()
        {
            m_DataAccessor?.InitGlobalItems(UserId);
        }

        private static bool UseCache
        {
            // Both conditions are needed. After ClearCache, reads fall back to the data source
            // even while CacheActive stays set.
            get { return CacheActive && m_CacheLoaded; }
        }

        /// <summary>
        /// Completes an item read from the data source with its properties, usages and roles.
        /// The file back end hands out its stored objects, so they are copied first.
        /// </summary>
        private static IBaseItem PrepareItem(IBaseItem item)
        {
            // A null item from the data source stays null, so BaseItemGet returns null for unknown
            // ids.
            if (item == null) return null;
            if (m_DataAccessor is FileDataAccessor && item is BaseItem baseItem)
            {
                item = (IBaseItem)baseItem.Clone();
                // The role list is copied into its own List as well, so role edits on the returned
                // item do not go through to the stored object's list.
                if (item.RoleIds != null) item.RoleIds = new List<Guid>(item.RoleIds);
            }
            if (item.PropertiesData == null)
            {
                // Null answers from the data source become empty lists, so callers never see null
                // properties, usages or roles.
                item.PropertiesData = m_DataAccessor.PropertiesGet(UserId, item.ItemId) ?? new List<PropertiesItemData>();
            }
            if (item.PropertiesUsage == null)
            {
                item.PropertiesUsage = m_DataAccessor.PropertiesUsageGet(UserId, item.ItemId) ?? new List<PropertiesItemUsage>();
            }
            if (item.RoleIds == null)
            {
                // Unlike LoadAllData, the roles are requested for this item's id only, and the
                // answer is still filtered by ItemId.
                List<IBaseItemRoleAssignments> roles = m_DataAccessor.BaseItemRolesGet(item.ItemId);
                IBaseItemRoleAssignments assignment = roles?.Find(cp => cp.ItemId == item.ItemId);
                item.RoleIds = assignment != null ? new List<Guid>(assignment.RoleIds) : new List<Guid>();
            }
            if (item.SecurityAssignments == null)
            {
                // Only assignments for this item are taken, from the shared SecurityAssignments
                // list.
                item.SecurityAssignments = SecurityAssignments.FindAll(cp => cp.ItemId == item.ItemId);
            }
            item.PropertiesData = ChangeCredentialPropertiesEncryption(item.PropertiesData, false);
            return item;
        }

        #endregion

        #region global items

        public static BaseItem GlobalSettingsBaseItem
        {
            get { return m_DataAccessor.GlobalSettingsBaseItem; }
        }

        public static BaseItem GlobalDefaultConnectionBaseItem
        {
            get { return m_DataAccessor.GlobalDefaultConnectionBaseItem; }
        }

        public static BaseItem GlobalSecurityBaseItem
        {
            get
            {
                BaseItem item = m_DataAccessor.GlobalSecurityBaseItem;
                // The assignments are attached only once, on the object returned by the data
                // source, and are not read again on later calls.
                if (item != null && item.SecurityAssignments == null)
                {
                    item.SecurityAssignments = SecurityAssignments.FindAll(cp => cp.ItemId == item.ItemId);
                }
                return item;
            }
        }

        #endregion

        #region get items

        /// <summary>
        /// The order of checks matters. An empty id or a missing data source gives null, the three
        /// global ids are answered by the global items, then the cache is tried, then the start-up
        /// store, and only then the data source.
        /// </summary>
        public static IBaseItem BaseItemGet(Guid itemId)
        {
            if (itemId == Guid.Empty || m_DataAccessor == null) return null;
            if (itemId == GlobalIds.ID_FOR_SETTINGS) return GlobalSettingsBaseItem;
            if (itemId == GlobalIds.ID_DEFAULT_CONNECTION) return GlobalDefaultConnectionBaseItem;
            if (itemId == GlobalIds.ID_FOR_QUICKCONNECT) return m_DataAccessor.GlobalQuickConnectBaseItem;

            IBaseItem item;
            if (UseCache)
            {
                // Under the cache there is no fallback to the data source. Ids that are missing or
                // not readable return null.
                m_Cache.TryGetValue(itemId, out item);
                return item;
            }
            if (StartUpCache && m_StartUpItems.TryGetValue(itemId, out item))
            {
                return item;
            }
            item = PrepareItem(m_DataAccessor.BaseItemGet(itemId, UserId));
            // Only items that were found are stored, so a missing id is asked for again on every
            // read during start-up.
            if (StartUpCache && item != null)
            {
                m_StartUpItems[itemId] = item;
            }
            return item;
        }

        public static List<IBaseItem> BaseItemGetAll()
        {
            List<IBaseItem> result;
            if (UseCache)
            {
                // A new list is built over the cached objects, so callers can sort it or remove
                // entries without touching the cache. The items themselves are the cached
                // instances.
                result = new List<IBaseItem>(m_Cache.Values);
            }
            else
            {
                result = new List<IBaseItem>();
                foreach (IBaseItem item in m_DataAccessor.BaseItemGetAll(UserId) ?? new List<IBaseItem>())
                {
                    result.Add(PrepareItem(item));
                }
            }
            SortItems(result);
            return result;
        }

        public static int CountForItems
        {
            // Builds and sorts the full item list on every call.
            get { return BaseItemGetAll().Count; }
        }

        public static List<IBaseItem> BaseItemGetChilds(Guid parentId)
        {
            List<IBaseItem> result;
            if (UseCache)
            {
                result = new List<IBaseItem>();
                foreach (IBaseItem item in m_Cache.Values)
                {
                    // Under the cache, children are found by scanning every cached item for a
                    // matching ParentItemId.
                    if (item.ParentItemId == parentId) result.Add(item);
                }
            }
            else
            {
                result = new List<IBaseItem>();
                foreach (IBaseItem item in m_DataAccessor.BaseItemGetChilds(parentId, UserId) ?? new List<IBaseItem>())
                {
                    result.Add(PrepareItem(item));
                }
            }
            SortItems(result);
            return result;
        }

        /// <summary>
        /// All items below the given item, at any depth.
        /// </summary>
        public static List<IBaseItem> BaseItemGetAllChilds(Guid itemId)
        {
            List<IBaseItem> result = new List<IBaseItem>();
            // Walks the tree depth first and lists each child before its own descendants. For
            // example, with children B and C under the item and D under B, the result is B, D, C.
            foreach (IBaseItem child in BaseItemGetChilds(itemId))
            {
                result.Add(child);
                result.AddRange(BaseItemGetAllChilds(child.ItemId));
            }
            return result;
        }

        public static List<IBaseItem> BaseItemGetByList(List<Guid> itemIds)
        {
            List<IBaseItem> result = new List<IBaseItem>();
            // The ids keep their order. Ids that give no item are skipped, and repeated ids give
            // repeated entries.
            foreach (Guid id in itemIds)
            {
                IBaseItem item = BaseItemGet(id);
                if (item != null) result.Add(item);
            }
            return result;
        }

        public static List<IBaseItem> BaseItemGetFromNodeType(Guid nodeTypeId)
        {
            return BaseItemGetAll().FindAll(cp => cp.NodeTypeId == nodeTypeId);
        }

        private static void SortItems(List<IBaseItem> items)
        {
            // Items are compared through their own IComparable implementation. An exception from
            // the comparison is swallowed, so the caller always gets the list back.
            try { items.Sort((a, b) => ((IComparable)a).CompareTo(b)); }
            catch (Exception) { }
        }

        private static bool IsRootOfType(IBaseItem item, int rootType)
        {
            // Only top-level items can be roots.
            if (item.ParentItemId != Guid.Empty) return false;
            // For example, a top-level FolderViews item gives false for MainRoot, and true for
            // LayoutsRoot and for -1.
            bool layoutRoot = item.NodeTypeId == NodeTypeIds.FolderLayouts || item.NodeTypeId == NodeTypeIds.FolderViews;
            if (rootType == RootNodeType.MainRoot) return !layoutRoot;
            if (rootType == RootNodeType.LayoutsRoot) return layoutRoot;
            // Any rootType other than MainRoot or LayoutsRoot, such as -1, accepts every top-level
            // item.
            return true;
        }

        /// <summary>
        /// Root items: 0 the main tree (credentials, connections, applications, favorites),
        /// 1 layouts and views, -1 all of them.
        /// </summary>
        public static List<IBaseItem> GetRootItems(int rootType)
        {
            return BaseItemGetAll().FindAll(cp => IsRootOfType(cp, rootType));
        }

        public static IBaseItem GetRootItem(Guid nodeTypeId, int rootType = RootNodeType.MainRoot)
        {
            // When several roots share the node type, the first one in sort order is returned.
            return GetRootItems(rootType).Find(cp => cp.NodeTypeId == nodeTypeId);
        }

        /// <summary>
        /// Gives the root items in the list the localized names of their node types.
        /// </summary>
        public static void CheckRootItemNames(ref List<IBaseItem> items)
        {
            if (items == null) return;
            foreach (IBaseItem item in items)
            {
                // Only top-level items are renamed. The Text is set on the objects themselves,
                // which under the cache are the cached instances.
                if (item.ParentItemId != Guid.Empty) continue;
                INodeType nodeType = NodeTypesAccessor.GetNodeType(item.NodeTypeId);
                if (nodeType != null && !string.IsNullOrEmpty(nodeType.Text))
                {
                    // A node type without text leaves the item's own name unchanged.
                    item.Text = nodeType.Text;
                }
            }
        }

        /// <summary>
        /// Finds an item by its path of names ("Connections\Folder\Server"), starting below the
        /// given item or at the root items.
        /// </summary>
        public static IBaseItem GetBaseItemByName(IBaseItem parent, string path)
        {
            if (string.IsNullOrEmpty(path)) return parent;
            IBaseItem current = parent;
            // Both separators are accepted and empty segments are dropped, so "A//B" finds the
            // same item as "A/B". A path made only of separators returns the parent.
            foreach (string name in path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Without a parent, the first segment is matched against the roots of every kind
                // (-1), so layouts and views can be reached as well.
                List<IBaseItem> candidates = current == null ? GetRootItems(-1) : BaseItemGetChilds(current.ItemId);
                // Names are compared without regard to case. Among siblings with the same name,
                // the first in sort order wins.
                current = candidates.Find(cp => string.Equals(cp.Text, name, StringComparison.OrdinalIgnoreCase));
                if (current == null) return null;
            }
            return current;
        }

        #endregion

        #region change items

        public static bool BaseItemSet(IBaseItem baseItem)
        {
            if (baseItem == null) return false;
            // The stored state tells what changed; callers often change the cached object itself.
            IBaseItem stored = m_DataAccessor.BaseItemGet(baseItem.ItemId, UserId);
            // The stored state is saved as XML before the item is overwritten. UndoLastAction
            // restores an Update from this XML.
            string oldXml = stored != null ? ToXml(stored) : string.Empty;
            string action = "Add";
            if (stored != null)
            {
                // A change of parent is reported as Move even when the name changed too. Rename is
                // reported only when the item stayed in place.
                if (stored.ParentItemId != baseItem.ParentItemId) action = "Move";
                else if (stored.Text != baseItem.Text) action = "Rename";
                else action = "Update";
            }
            // Lists the caller left null are taken from the cached item, or else from the stored
            // item completed by PrepareItem. Without this, saving a bare item would store it
            // without its data.
            if (stored != null && (baseItem.PropertiesData == null || baseItem.PropertiesUsage == null || baseItem.RoleIds == null))
            {
                IBaseItem known = GetCachedItem(baseItem.ItemId) ?? PrepareItem(stored);
                if (baseItem.PropertiesData == null) baseItem.PropertiesData = known.PropertiesData;
                if (baseItem.PropertiesUsage == null) baseItem.PropertiesUsage = known.PropertiesUsage;
                if (baseItem.RoleIds == null) baseItem.RoleIds = known.RoleIds;
            }
            if (baseItem.PropertiesData == null) baseItem.PropertiesData = new List<PropertiesItemData>();
            if (baseItem.PropertiesUsage == null) baseItem.PropertiesUsage = new List<PropertiesItemUsage>();
            if (baseItem.RoleIds == null) baseItem.RoleIds = new List<Guid>();

            // On failure nothing else happens: the cache, the start-up store, the change records
            // and the change log stay untouched.
            if (!m_DataAccessor.BaseItemSet(baseItem)) return false;
            if (m_CacheLoaded) m_Cache[baseItem.ItemId] = baseItem;
            // The start-up copy is dropped, so the next read during start-up gets the stored
            // state.
            m_StartUpItems.Remove(baseItem.ItemId);

            // Move and Rename are recorded as Update for the offline replay and for undo. Only the
            // change log keeps the finer action.
            RecordOfflineChange(stored == null ? ChangeActionTypes.Add : ChangeActionTypes.Update, ChangeDestinationTypes.Items, ToXml(baseItem), oldXml);
            AddChangeLogItem(baseItem, action, null);
            return true;
        }

        public static bool BaseItemSortSet(IBaseItem baseItem)
        {
            bool result = m_DataAccessor.BaseItemSortSet(baseItem, UserId);
            SaveFileIfNeeded();
            IBaseItem cached = GetCachedItem(baseItem.ItemId);
            // When the caller holds a different object than the cached one, only the sort fields
            // are copied onto the cached item.
            if (cached != null && !ReferenceEquals(cached, baseItem) && cached is BaseItem item)
            {
                item.Sort = baseItem.Sort;
                item.ParentSort = baseItem.ParentSort;
            }
            // The ItemSort destination is not one that RecordOfflineChange adds to the undo list,
            // so sort changes cannot be undone.
            RecordOfflineChange(ChangeActionTypes.Update, ChangeDestinationTypes.ItemSort, ToXml(baseItem), string.Empty);
            return result;
        }

        public static bool BaseItemSequenceSet(IBaseItem baseItem)
        {
            bool result = m_DataAccessor.BaseItemSequenceSet(baseItem, UserId);
            SaveFileIfNeeded();
            IBaseItem cached = GetCachedItem(baseItem.ItemId);
            if (cached != null && !ReferenceEquals(cached, baseItem) && cached is BaseItem item)
            {
                item.Sequence = baseItem.Sequence;
            }
            RecordOfflineChange(ChangeActionTypes.Update, ChangeDestinationTypes.ItemOrder, ToXml(baseItem), string.Empty);
            return result;
        }

        /// <summary>
        /// The parent of an item for the inheritance of data and rights, also when the user may
        /// not read the parent itself.
        /// </summary>
        private static IBaseItem GetParentItem(IBaseItem item)
        {
            return item.ParentItemId == Guid.Empty ? null : GetItemForInheritance(item.ParentItemId);
        }

        private static IBaseItem GetItemForInheritance(Guid itemId)
        {
            IBaseItem item = BaseItemGet(itemId);
            // Under the cache, BaseItemGet returns null for items that are not readable. These
            // items are then taken from m_NotReadableItems.
            if (item == null) m_NotReadableItems.TryGetValue(itemId, out item);
            return item;
        }

        private static IBaseItem GetCachedItem(Guid itemId)
        {
            IBaseItem item = null;
            // Gives null whenever LoadAllData has not run, whatever CacheActive is set to.
            if (m_CacheLoaded) m_Cache.TryGetValue(itemId, out item);
            return item;
        }

        /// <summary>
        /// Removes the item and everything below it.
        /// </summary>
        public static bool BaseItemRemove(Guid itemId)
        {
            // The item is read before anything is removed, so the record and the log can still
            // describe it.
            IBaseItem item = BaseItemGet(itemId);
            // The children are removed first, depth first. A failing child does not stop the
            // removal of its parent, and the return value reflects this item only.
            foreach (IBaseItem child in BaseItemGetChilds(itemId))
            {
                BaseItemRemove(child.ItemId);
            }
            if (!m_DataAccessor.BaseItemRemove(itemId)) return false;
            m_Cache.Remove(itemId);
            m_StartUpItems.Remove(itemId);
            // An id that gives no item is still passed to the data source, but then nothing is
            // recorded or logged.
            if (item != null)
            {
                RecordOfflineChange(ChangeActionTypes.Remove, ChangeDestinationTypes.Items, ToXml(item), string.Empty);
                AddChangeLogItem(item, "Remove", null);
            }
            return true;
        }

        /// <summary>
        /// Removes the items in one transaction and reports the progress to the worker.
        /// </summary>
        public static bool BaseItemRemoveList(List<Guid> itemIds, BackgroundWorker worker)
        {
            bool result = true;
            StartTransaction();
            try
            {
                for (int i = 0; i < itemIds.Count; i++)
                {
                    // A failed removal does not stop the loop. Any failure makes the result false,
                    // and the transaction is then ended with false.
                    result &= BaseItemRemove(itemIds[i]);
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        // Integer percent of the items done. With 3 ids the reports are 33, 66 and
                        // 100.
                        worker.ReportProgress((i + 1) * 100 / itemIds.Count);
                    }
                }
            }
            catch (Exception)
            {
                // The transaction is ended with false before the exception is rethrown, so it is
                // never left open. An empty list ends with true.
                EndTransaction(false);
                throw;
            }
            EndTransaction(result);
            return result;
        }

        public static IBaseItem ItemCopy(IBaseItem item, Guid parentItemId)
        {
            return ItemCopy(item, parentItemId, Guid.NewGuid());
        }

        /// <summary>
        /// Copies the item (with its properties, usages and roles, not its children) under the
        /// given parent with the given new id.
        /// </summary>
        public static IBaseItem ItemCopy(IBaseItem item, Guid parentItemId, Guid newItemId)
        {
            if (item == null) return null;
            // The data source makes the copy first. Only after it succeeds is the in-memory copy
            // built.
            if (!m_DataAccessor.ItemCopy(item, newItemId, parentItemId)) return null;

            BaseItem copy = (BaseItem)((BaseItem)item).Clone();
            copy.ItemId = newItemId;
            copy.ParentItemId = parentItemId;
            copy.RoleIds = item.RoleIds != null ? new List<Guid>(item.RoleIds) : new List<Guid>();
            if (copy.PropertiesData == null) copy.PropertiesData = new List<PropertiesItemData>();
            if (copy.PropertiesUsage == null) copy.PropertiesUsage = new List<PropertiesItemUsage>();
            // The cloned properties and usages are pointed at the new id, so they belong to the
            // copy rather than the source.
            foreach (PropertiesItemData data in copy.PropertiesData) data.ItemId = newItemId;
            foreach (PropertiesItemUsage usage in copy.PropertiesUsage) usage.ItemId = newItemId;
            if (m_CacheLoaded) m_Cache[newItemId] = copy;

            RecordOfflineChange(ChangeActionTypes.Copy, ChangeDestinationTypes.Items,
                SerializerFunctions.GetXmlStringForObject(typeof(List<Guid>), new List<Guid> { newItemId, parentItemId, item.ItemId }), string.Empty);
            AddChangeLogItem(copy, "Copy", new List<string> { item.ItemId.ToString() });
            return copy;
        }

        /// <summary>
        /// Prepares a copy of a public item to be stored as a private item of the current user:
        /// its data is pointed at the copy's id and other users' personal data is dropped.
        /// </summary>
        public static void ConvertPublicItemToPrivateItem(IBaseItem item)
        {
            // Nothing is stored here. The caller saves the item afterwards, and its new ItemId
            // must already be set, because the data is pointed at it.
            item.Private = true;
            item.UserId = UserId;
            // The public item's assignments are dropped. PrepareItem attaches fresh ones on the
            // next read from the data source.
            item.SecurityAssignments = null;
            if (item.PropertiesData != null)
            {
                // Shared entries (empty UserId) and the current user's own entries are kept.
                // Entries of every other user are removed.
                item.PropertiesData.RemoveAll(cp => cp.UserId != Guid.Empty && cp.UserId != UserId);
                foreach (PropertiesItemData data in item.PropertiesData) data.ItemId = item.ItemId;
            }
            if (item.PropertiesUsage != null)
            {
                item.PropertiesUsage.RemoveAll(cp => cp.UserId != Guid.Empty && cp.UserId != UserId);
                foreach (PropertiesItemUsage usage in item.PropertiesUsage) usage.ItemId = item.ItemId;
            }
        }

        #endregion

        #region roles

        public static bool BaseItemRolesAdd(Guid itemId, Guid roleId)
        {
            IBaseItem item = BaseItemGet(itemId);
            // An item that cannot be read, for example one filtered out under the cache, is
            // changed only in the data source, with no record and no log entry.
            return item != null ? BaseItemRolesAdd(item, roleId) : m_DataAccessor.BaseItemRolesAdd(itemId, roleId);
        }

        public static bool BaseItemRolesAdd(IBaseItem item, Guid roleId)
        {
            if (item == null) return false;
            bool result = m_DataAccessor.BaseItemRolesAdd(item.ItemId, roleId);
            if (item.RoleIds == null) item.RoleIds = new List<Guid>();
            // Duplicates are never added to the item's list.
            if (!item.RoleIds.Contains(roleId)) item.RoleIds.Add(roleId);
            IBaseItem cached = GetCachedItem(item.ItemId);
            // A cached copy that is a different object gets the role as well, so cached reads
            // match what was stored.
            if (cached != null && !ReferenceEquals(cached, item) && !cached.RoleIds.Contains(roleId)) cached.RoleIds.Add(roleId);
            RecordOfflineChange(ChangeActionTypes.Add, ChangeDestinationTypes.ItemRoles, item.ItemId.ToString(), roleId.ToString());
            AddChangeLogItem(item, "RoleAdd", new List<string> { roleId.ToString() });
            return result;
        }

        public static bool BaseItemRolesRemove(IBaseItem item, Guid roleId)
        {
            if (item == null) return false;
            bool result = m_DataAccessor.BaseItemRolesRemove(item.ItemId, roleId);
            // Removing a role that is not in the list changes nothing.
            item.RoleIds?.Remove(roleId);
            IBaseItem cached = GetCachedItem(item.ItemId);
            if (cached != null && !ReferenceEquals(cached, item)) cached.RoleIds?.Remove(roleId);
            RecordOfflineChange(ChangeActionTypes.Remove, ChangeDestinationTypes.ItemRoles, item.ItemId.ToString(), roleId.ToString());
            AddChangeLogItem(item, "RoleRemove", new List<string> { roleId.ToString() });
            return result;
        }

        /// <summary>
        /// The base roles (a serialized List of role ids) in effect for the item: its own, or
        /// those of the nearest folder above that has some. Never null.
        /// </summary>
        public static ActiveDataForItemProperties BaseItemRolesGetInherited(Guid itemId)
        {
            ActiveDataForItemProperties data = GetActiveDataForItemProperties(itemId, NodeRolePropertyIds.BaseRoles);
            if (data == null)
            {
                data = new ActiveDataForItemProperties
                {
                    BaseItem = BaseItemGet(itemId),
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<Guid>), new List<Guid>())
                };
            }
            return data;
        }

        /// <summary>
        /// Roles in effect for the item: those assigned to it and its (inherited) base roles.
        /// </summary>
        public static List<Guid> BaseItemRolesGetActive(Guid itemId)
        {
            List<Guid> result = new List<Guid>();
            IBaseItem item = BaseItemGet(itemId);
            if (item?.RoleIds != null) result.AddRange(item.RoleIds);
            List<Guid> inherited = SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), BaseItemRolesGetInherited(itemId).XmlData) as List<Guid>;
            if (inherited != null)
            {
                foreach (Guid id in inherited)
                {
                    // The item's own roles come first, and inherited ones are added once. For
                    // example, own [R1] and inherited [R1, R2] give [R1, R2].
                    if (!result.Contains(id)) result.Add(id);
                }
            }
            return result;
        }

        /// <summary>
        /// Adds to the list the roles the item has through its assignments and through the role
        /// property pages of its node type that hold data for it (own or inherited).
        /// </summary>
        public static List<Guid> AddInheritedRolesToList(Guid itemId, Guid nodeTypeId, List<INodeRoleProperties> nodeRoleProperties, List<Guid> roleIds)
        {
            // The given list is changed in place and returned. A null list gives a new one.
            List<Guid> result = roleIds ?? new List<Guid>();
            IBaseItem item = BaseItemGet(itemId);
            if (item?.RoleIds != null)
            {
                foreach (Guid id in item.RoleIds)
                {
                    if (!result.Contains(id)) result.Add(id);
                }
            }
            if (nodeRoleProperties == null) return result;
            foreach (INodeRoleProperties property in nodeRoleProperties)
            {
                // Node roles without an id, or already in the list, are skipped.
                if (property.NodeRoleId == Guid.Empty || result.Contains(property.NodeRoleId)) continue;
                // The node role counts when its property page holds data for the item, whether the
                // item's own or inherited.
                if (GetActiveDataForItemProperties(itemId, property.RolePropertiesId) != null)
                {
                    result.Add(property.NodeRoleId);
                }
            }
            return result;
        }

        #endregion

        #region favorites

        /// <summary>
        /// Adds a link to the item in the favorites folder.
        /// </summary>
        public static IBaseItem AddFavoriteItem(IBaseItem item, IBaseItem folder, bool isPrivate)
        {
            BaseItem favorite = new BaseItem
            {
                ItemId = Guid.NewGuid(),
                ParentItemId = folder.ItemId,
                NodeTypeId = NodeTypeIds.FavoritesLink,
                ImageId = item.ImageId,
                ExternalId = item.ItemId.ToString(),
                Private = isPrivate,
                UserId = isPrivate ? UserId : Guid.Empty
            };
            // The link is stored through BaseItemSet, so it is recorded as an Add and can be
            // undone.
            return BaseItemSet(favorite) ? favorite : null;
        }

        /// <summary>
        /// The favorites links that point at the item.
        /// </summary>
        public static List<IBaseItem> SearchFavoritesItem(Guid itemId)
        {
            string id = itemId.ToString();
            // The ids are compared as text without regard to case.
            return BaseItemGetFromNodeType(NodeTypeIds.FavoritesLink).FindAll(cp => string.Equals(cp.ExternalId, id, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        private static string ToXml(IBaseItem item)
        {
            // Items are always serialized as BaseItem. UndoLastAction reads them back with the
            // same type.
            return SerializerFunctions.GetXmlStringForObject(typeof(BaseItem), item);
        }
    }
}
