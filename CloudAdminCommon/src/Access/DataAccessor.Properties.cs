using System;
using System.Collections.Generic;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CloudAdminDataAccess;
using CommonHelper.Helper;
using prileno.vSIT2;

namespace CloudAdminCommon.Access
{
    /// <summary>
    /// Properties of the items. Every item holds data per property page and user (Guid.Empty:
    /// the standard data for everybody, a user id: that user's personal data) and usages that
    /// say which data is in effect (standard, inherited from the folders above, personal).
    /// Standard data that is missing is inherited from the folders above; connection data that
    /// no folder has comes from the environment's default connection.
    /// </summary>
    public static partial class DataAccessor
    {
        #region read

        /// <summary>
        /// The XML data in effect for the item and property page (see the class comment).
        /// The node type (or role) id only names the page's owner.
        /// </summary>
        public static string PropertiesGet(IBaseItem item, Guid nodeTypeId, Guid propertiesId)
        {
            if (item == null) return string.Empty;
            string xml = GetOwnActiveData(item, propertiesId, true);
            if (xml != null) return xml;
            ActiveDataForItemProperties inherited = GetActiveDataForItemProperties(item.ParentItemId, propertiesId);
            if (inherited != null) return inherited.XmlData;
            if (item.ItemId != GlobalIds.ID_DEFAULT_CONNECTION && item.NodeTypeId == NodeTypeIds.Connection)
            {
                PropertiesItemData data = FindData(GlobalDefaultConnectionBaseItem, propertiesId, Guid.Empty);
                if (data != null) return data.XmlData;
            }
            return string.Empty;
        }

        /// <summary>
        /// The XML data of one kind: personal (the current user's), inherited (from the folders
        /// above), the data in effect (System) or else the standard data of the item itself.
        /// </summary>
        public static string PropertiesGet(IBaseItem item, Guid nodeTypeId, Guid propertiesId, PropertiesUsageTypes usageType)
        {
            if (item == null) return string.Empty;
            PropertiesItemData data;
            if (usageType == PropertiesUsageTypes.Inherit)
            {
                ActiveDataForItemProperties inherited = GetActiveDataForItemProperties(item.ParentItemId, propertiesId);
                return inherited != null ? inherited.XmlData : string.Empty;
            }
            if (usageType == PropertiesUsageTypes.Default)
            {
                return PropertiesGet(item, nodeTypeId, propertiesId);
            }
            if (usageType == PropertiesUsageTypes.Personal)
            {
                data = FindData(item, propertiesId, UserId);
            }
            else
            {
                data = FindData(item, propertiesId, Guid.Empty);
            }
            return data != null ? data.XmlData : string.Empty;
        }

        private static PropertiesItemData FindData(IBaseItem item, Guid propertiesId, Guid userId)
        {
            return item?.PropertiesData?.Find(cp => cp.PropertiesId == propertiesId && cp.UserId == userId);
        }

        /// <summary>
        /// The usage in effect for the current user: the personal choice, else the one made for
        /// all users.
        /// </summary>
        private static PropertiesItemUsage FindActiveUsage(IBaseItem item, Guid propertiesId)
        {
            if (item?.PropertiesUsage == null) return null;
            return item.PropertiesUsage.Find(cp => cp.PropertiesId == propertiesId && cp.UserId == UserId && UserId != Guid.Empty)
                ?? item.PropertiesUsage.Find(cp => cp.PropertiesId == propertiesId && cp.UserId == Guid.Empty);
        }

        /// <summary>
        /// The data the item itself puts in effect, or null when it inherits. With no usage at
        /// all, personal data goes before standard data (user settings on the settings item).
        /// </summary>
        private static string GetOwnActiveData(IBaseItem item, Guid propertiesId, bool personalFirst)
        {
            PropertiesItemUsage usage = FindActiveUsage(item, propertiesId);
            PropertiesItemData data = null;
            if (usage != null && usage.UsageType == PropertiesUsageTypes.Inherit)
            {
                return null;
            }
            if (usage != null && usage.UsageType == PropertiesUsageTypes.Personal)
            {
                data = FindData(item, propertiesId, UserId);
            }
            else
            {
                if (usage == null && personalFirst && UserId != Guid.Empty)
                {
                    data = FindData(item, propertiesId, UserId);
                }
                if (data == null)
                {
                    data = FindData(item, propertiesId, Guid.Empty);
                }
            }
            return data?.XmlData;
        }

        /// <summary>
        /// The data in effect for the property page, starting at the given item and going up
        /// through its folders; null when none of them has any.
        /// </summary>
        public static ActiveDataForItemProperties GetActiveDataForItemProperties(Guid itemId, Guid propertiesId)
        {
            IBaseItem item = GetItemForInheritance(itemId);
            while (item != null)
            {
                string xml = GetOwnActiveData(item, propertiesId, false);
                if (xml != null)
                {
                    return new ActiveDataForItemProperties { BaseItem = item, XmlData = xml };
                }
                item = GetParentItem(item);
            }
            return null;
        }

        /// <summary>
        /// All property data stored for the item (a copy).
        /// </summary>
        public static List<PropertiesItemData> PropertiesItemGet(IBaseItem item)
        {
            if (item?.PropertiesData == null) return new List<PropertiesItemData>();
            return PropertiesItemData.Clone(item.PropertiesData);
        }

        /// <summary>
        /// The property objects in effect for the item, one per property page of the node type
        /// that has data.
        /// </summary>
        public static List<object> PropertiesItemGet(IBaseItem item, Guid nodeTypeId)
        {
            List<object> result = new List<object>();
            if (item == null) return result;
            List<INodeRoleProperties> pages = NodeRolePropertiesAccessor.GetNodeTypeProperties(nodeTypeId);
            if (pages == null) return result;
            foreach (INodeRoleProperties page in pages)
            {
                if (page.PropertyDataType == null) continue;
                string xml = PropertiesGet(item, nodeTypeId, page.RolePropertiesId);
                if (string.IsNullOrEmpty(xml)) continue;
                object obj = SerializerFunctions.GetObjectFromXmlString(page.PropertyDataType, xml);
                if (obj != null) result.Add(obj);
            }
            return result;
        }

        /// <summary>
        /// All stored data of one property page, over all items.
        /// </summary>
        public static List<PropertiesItemData> PropertiesGetAllByType(Guid propertiesId)
        {
            List<PropertiesItemData> result = new List<PropertiesItemData>();
            foreach (IBaseItem item in BaseItemGetAll())
            {
                if (item.PropertiesData != null) result.AddRange(item.PropertiesData.FindAll(cp => cp.PropertiesId == propertiesId));
            }
            return result;
        }

        public static List<IPropertiesItemData> PropertiesGetAll()
        {
            List<IPropertiesItemData> result = new List<IPropertiesItemData>();
            foreach (IBaseItem item in BaseItemGetAll())
            {
                if (item.PropertiesData != null) result.AddRange(item.PropertiesData);
            }
            return result;
        }

        public static List<IPropertiesItemData> PropertiesGetAll(Guid itemId)
        {
            IBaseItem item = BaseItemGet(itemId);
            return item?.PropertiesData != null ? new List<IPropertiesItemData>(item.PropertiesData) : new List<IPropertiesItemData>();
        }

        public static List<IPropertiesItemUsage> PropertiesUsageGetAll()
        {
            List<IPropertiesItemUsage> result = new List<IPropertiesItemUsage>();
            foreach (IBaseItem item in BaseItemGetAll())
            {
                if (item.PropertiesUsage != null) result.AddRange(item.PropertiesUsage);
            }
            return result;
        }

        /// <summary>
        /// All property data as stored in the data source (not the cache).
        /// </summary>
        public static List<PropertiesItemData> DataOptimizerPropertiesGetAll()
        {
            List<PropertiesItemData> result = new List<PropertiesItemData>();
            foreach (IBaseItem item in m_DataAccessor.BaseItemGetAll(UserId) ?? new List<IBaseItem>())
            {
                IBaseItem stored = PrepareItem(item);
                result.AddRange(stored.PropertiesData);
            }
            return result;
        }

        public static List<PropertiesItemUsage> DataOptimizerPropertiesUsageGetAll()
        {
            List<PropertiesItemUsage> result = new List<PropertiesItemUsage>();
            foreach (IBaseItem item in m_DataAccessor.BaseItemGetAll(UserId) ?? new List<IBaseItem>())
            {
                IBaseItem stored = PrepareItem(item);
                result.AddRange(stored.PropertiesUsage);
            }
            return result;
        }

        /// <summary>
        /// The usage in effect for the item's property page for the current user.
        /// </summary>
        public static PropertiesItemUsage PropertiesUsageGet(IBaseItem item, Guid propertiesId)
        {
            return FindActiveUsage(item, propertiesId);
        }

        public static PropertiesItemUsage PropertiesUsageGet(Guid itemId, Guid propertiesId)
        {
            return FindActiveUsage(BaseItemGet(itemId), propertiesId);
        }

        /// <summary>
        /// A new object of the property type filled with the default connection's data, or a
        /// fresh object when the default connection has none.
        /// </summary>
        public static object GetDefaultConnectionPropertiesFromType(Type propertyType)
        {
            foreach (PropertiesItemData data in GlobalDefaultConnectionBaseItem.PropertiesData ?? new List<PropertiesItemData>())
            {
                INodeRoleProperties page = NodeRolePropertiesAccessor.GetNodeTypeProperty(data.PropertiesId);
                if (page != null && page.PropertyDataType == propertyType && data.UserId == Guid.Empty)
                {
                    object obj = SerializerFunctions.GetObjectFromXmlString(propertyType, data.XmlData);
                    if (obj != null) return obj;
                }
            }
            return Activator.CreateInstance(propertyType);
        }

        #endregion

        #region write

        public static bool PropertiesSet(IPropertiesItemData data)
        {
            return PropertiesSet(BaseItemGet(data.ItemId), data);
        }

        /// <summary>
        /// Stores the data for the item (credentials in the stored encryption) and updates the
        /// cached item.
        /// </summary>
        public static bool PropertiesSet(IBaseItem item, IPropertiesItemData itemData)
        {
            if (item == null || itemData == null) return false;
            PropertiesItemData data = ToData(itemData);
            data.ItemId = item.ItemId;
            PropertiesItemData stored = UpgradeFrom2012 ? data : ChangeCredentialPropertiesEncryption(data, true);
            if (!m_DataAccessor.PropertiesSet(stored)) return false;

            PropertiesItemData old = FindData(item, data.PropertiesId, data.UserId);
            PropertiesSetInCache(item, data);
            RecordOfflineChange(old == null ? ChangeActionTypes.Add : ChangeActionTypes.Update, ChangeDestinationTypes.ItemProperties,
                ToXml(data), old != null ? old.XmlData : string.Empty);
            if (!IsGlobalItem(item.ItemId)) AddChangeLogItem(item, "Properties", new List<string> { data.PropertiesId.ToString() });
            return true;
        }

        /// <summary>
        /// Puts the data into the cached item only (nothing is stored).
        /// </summary>
        public static void PropertiesSetInCache(IBaseItem item, PropertiesItemData data)
        {
            foreach (IBaseItem target in ItemAndCachedItem(item))
            {
                if (target.PropertiesData == null) target.PropertiesData = new List<PropertiesItemData>();
                target.PropertiesData.RemoveAll(cp => cp.PropertiesId == data.PropertiesId && cp.UserId == data.UserId);
                target.PropertiesData.Add((PropertiesItemData)data.Clone());
            }
        }

        private static List<IBaseItem> ItemAndCachedItem(IBaseItem item)
        {
            List<IBaseItem> result = new List<IBaseItem> { item };
            IBaseItem cached = GetCachedItem(item.ItemId);
            if (cached != null && !ReferenceEquals(cached, item)) result.Add(cached);
            return result;
        }

        public static bool PropertiesRemove(IPropertiesItemData data)
        {
            return PropertiesRemove(BaseItemGet(data.ItemId), data);
        }

        public static bool PropertiesRemove(IBaseItem item, IPropertiesItemData itemData)
        {
            if (item == null || itemData == null) return false;
            PropertiesItemData data = ToData(itemData);
            bool result = m_DataAccessor.PropertiesRemove(item.ItemId, data.PropertiesId, data.UserId);
            SaveFileIfNeeded();
            foreach (IBaseItem target in ItemAndCachedItem(item))
            {
                target.PropertiesData?.RemoveAll(cp => cp.PropertiesId == data.PropertiesId && cp.UserId == data.UserId);
            }
            RecordOfflineChange(ChangeActionTypes.Remove, ChangeDestinationTypes.ItemProperties, ToXml(data), string.Empty);
            if (!IsGlobalItem(item.ItemId)) AddChangeLogItem(item, "PropertiesRemove", new List<string> { data.PropertiesId.ToString() });
            return result;
        }

        public static bool PropertiesUsageSet(IPropertiesItemUsage usage)
        {
            return PropertiesUsageSet(BaseItemGet(usage.ItemId), usage);
        }

        public static bool PropertiesUsageSet(IBaseItem item, IPropertiesItemUsage itemUsage)
        {
            if (item == null || itemUsage == null) return false;
            PropertiesItemUsage usage = ToUsage(itemUsage);
            usage.ItemId = item.ItemId;
            bool result = m_DataAccessor.PropertiesUsageSet(usage);
            SaveFileIfNeeded();
            bool existed = false;
            foreach (IBaseItem target in ItemAndCachedItem(item))
            {
                if (target.PropertiesUsage == null) target.PropertiesUsage = new List<PropertiesItemUsage>();
                existed |= target.PropertiesUsage.RemoveAll(cp => cp.PropertiesId == usage.PropertiesId && cp.UserId == usage.UserId) > 0;
                target.PropertiesUsage.Add((PropertiesItemUsage)usage.Clone());
            }
            RecordOfflineChange(existed ? ChangeActionTypes.Update : ChangeActionTypes.Add, ChangeDestinationTypes.ItemPropertiesUsage,
                SerializerFunctions.GetXmlStringForObject(typeof(PropertiesItemUsage), usage), string.Empty);
            return result;
        }

        public static bool PropertiesUsageRemove(IPropertiesItemUsage usage)
        {
            return PropertiesUsageRemove(BaseItemGet(usage.ItemId), usage);
        }

        public static bool PropertiesUsageRemove(IBaseItem item, IPropertiesItemUsage itemUsage)
        {
            if (item == null || itemUsage == null) return false;
            PropertiesItemUsage usage = ToUsage(itemUsage);
            usage.ItemId = item.ItemId;
            bool result = m_DataAccessor.PropertiesUsageRemove(usage);
            SaveFileIfNeeded();
            foreach (IBaseItem target in ItemAndCachedItem(item))
            {
                target.PropertiesUsage?.RemoveAll(cp => cp.PropertiesId == usage.PropertiesId && cp.UserId == usage.UserId);
            }
            RecordOfflineChange(ChangeActionTypes.Remove, ChangeDestinationTypes.ItemPropertiesUsage,
                SerializerFunctions.GetXmlStringForObject(typeof(PropertiesItemUsage), usage), string.Empty);
            return result;
        }

        /// <summary>
        /// Settings, default connection and quick connect: their changes are not item changes.
        /// </summary>
        private static bool IsGlobalItem(Guid itemId)
        {
            return itemId == GlobalIds.ID_FOR_SETTINGS || itemId == GlobalIds.ID_DEFAULT_CONNECTION || itemId == GlobalIds.ID_FOR_QUICKCONNECT;
        }

        private static PropertiesItemData ToData(IPropertiesItemData data)
        {
            return data as PropertiesItemData ?? new PropertiesItemData
            {
                ItemId = data.ItemId,
                PropertiesId = data.PropertiesId,
                UserId = data.UserId,
                XmlData = data.XmlData
            };
        }

        private static PropertiesItemUsage ToUsage(IPropertiesItemUsage usage)
        {
            return usage as PropertiesItemUsage ?? new PropertiesItemUsage
            {
                ItemId = usage.ItemId,
                PropertiesId = usage.PropertiesId,
                UserId = usage.UserId,
                UsageType = usage.UsageType
            };
        }

        private static string ToXml(PropertiesItemData data)
        {
            return SerializerFunctions.GetXmlStringForObject(typeof(PropertiesItemData), data);
        }

        #endregion

        #region credential encryption

        /// <summary>
        /// In the cache the passwords of the standard credential data are encrypted with the
        /// key of the logged-on user; in the data source (and in exports) they are encrypted
        /// with the standard key, so every user can read them. These turn cache-mode data into
        /// stored data.
        /// </summary>
        public static List<PropertiesItemData> ChangeCredentialPropertiesEncryptionFromCacheMode(List<PropertiesItemData> list, bool export)
        {
            return ChangeCredentialPropertiesEncryption(list, true);
        }

        public static List<PropertiesItemData> ChangeCredentialPropertiesEncryptionFromSaveMode(List<PropertiesItemData> list, bool? export)
        {
            return ChangeCredentialPropertiesEncryption(list, false);
        }

        public static PropertiesItemData ChangeCredentialPropertiesEncryptionFromSaveMode(PropertiesItemData data, bool export)
        {
            return ChangeCredentialPropertiesEncryption(data, false);
        }

        private static List<PropertiesItemData> ChangeCredentialPropertiesEncryption(List<PropertiesItemData> list, bool toSaveMode)
        {
            if (list == null) return null;
            List<PropertiesItemData> result = new List<PropertiesItemData>();
            foreach (PropertiesItemData data in list)
            {
                result.Add(ChangeCredentialPropertiesEncryption(data, toSaveMode));
            }
            return result;
        }

        /// <summary>
        /// Returns a copy of standard credential data with the password re-encrypted; data that
        /// is not in the expected encryption (or is no credential data) is returned as it is.
        /// </summary>
        private static PropertiesItemData ChangeCredentialPropertiesEncryption(PropertiesItemData data, bool toSaveMode)
        {
            if (data == null || data.PropertiesId != NodeRolePropertyIds.CredentialProperties || data.UserId != Guid.Empty)
            {
                return data;
            }
            CredentialsProperties credentials = SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), data.XmlData) as CredentialsProperties;
            if (credentials?.Password == null || credentials.Password.Length == 0)
            {
                return data;
            }
            try
            {
                if (toSaveMode)
                {
                    string clearText = vSecureIT2.GetClearTextPassword(credentials.Password);
                    credentials.Password = Convert.FromBase64String(vSecureIT2.Encrypt(clearText));
                }
                else
                {
                    string clearText = vSecureIT2.Decrypt(Convert.ToBase64String(credentials.Password));
                    credentials.Password = vSecureIT2.SetClearTextPassword(clearText);
                }
            }
            catch (Exception)
            {
                return data;
            }
            PropertiesItemData result = (PropertiesItemData)data.Clone();
            result.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties), credentials);
            return result;
        }

        private static List<PropertiesItemData> m_PersonalCredentialsBeforeLoginChange;

        /// <summary>
        /// Before the login of the user changes (and with it the key of the personal
        /// passwords), the personal credential data is read in clear text.
        /// </summary>
        public static bool ChangeLoginPwdBefore()
        {
            try
            {
                m_PersonalCredentialsBeforeLoginChange = new List<PropertiesItemData>();
                foreach (IBaseItem item in BaseItemGetAll())
                {
                    foreach (PropertiesItemData data in item.PropertiesData.FindAll(cp => cp.PropertiesId == NodeRolePropertyIds.CredentialProperties && cp.UserId == UserId))
                    {
                        CredentialsProperties credentials = SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), data.XmlData) as CredentialsProperties;
                        if (credentials == null) continue;
                        PropertiesItemData clear = (PropertiesItemData)data.Clone();
                        clear.XmlData = vSecureIT2.GetClearTextPassword(credentials.Password);
                        m_PersonalCredentialsBeforeLoginChange.Add(clear);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                m_PersonalCredentialsBeforeLoginChange = null;
                return false;
            }
        }

        /// <summary>
        /// After the login changed, the personal credential data read before is encrypted with
        /// the new key and stored.
        /// </summary>
        public static void ChangeLoginPwdAfter()
        {
            if (m_PersonalCredentialsBeforeLoginChange == null) return;
            StartTransaction();
            try
            {
                foreach (PropertiesItemData clear in m_PersonalCredentialsBeforeLoginChange)
                {
                    IBaseItem item = BaseItemGet(clear.ItemId);
                    PropertiesItemData data = FindData(item, clear.PropertiesId, clear.UserId);
                    CredentialsProperties credentials = data == null ? null : SerializerFunctions.GetObjectFromXmlString(typeof(CredentialsProperties), data.XmlData) as CredentialsProperties;
                    if (credentials == null) continue;
                    credentials.Password = vSecureIT2.SetClearTextPassword(clear.XmlData);
                    PropertiesItemData changed = (PropertiesItemData)data.Clone();
                    changed.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CredentialsProperties), credentials);
                    PropertiesSet(item, changed);
                }
            }
            finally
            {
                EndTransaction(true);
                m_PersonalCredentialsBeforeLoginChange = null;
            }
        }

        #endregion
    }
}
