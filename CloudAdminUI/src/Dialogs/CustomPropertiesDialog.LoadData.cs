/*
 * Loads a tree item's property data into the dialog's working lists and writes the selected tree
 * node's edits back into those lists. LoadData resets state, sets the Next/Previous buttons and
 * read-only flags from security checks, fetches property and usage rows, adds generated rows for
 * base properties and roles, then loads node role properties and assigned roles, and finally works
 * on clones while keeping the fetched lists as backups. SaveUsageToCache and SavePropertiesToCache
 * act on the node selected in treeList1, whose Tag must be an INodeRoleProperties, and
 * SavePropertiesToCache calls SaveUsageToCache first. Rows are matched by PropertiesId plus
 * UserId, where Guid.Empty marks a shared row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Security;
using CommonHelper.Helper;
using CloudAdminCommon.Helper;
using CommonUIHelper.KeyValue;
using CloudAdminUI.Properties;

namespace CloudAdminUI.Dialogs
{
    public partial class CustomPropertiesDialog : XtraForm, IPropertiesDialogRoleAccessor, ICustomPropertiesDialogSave, ICustomPropertiesDialogSetTitle
    {
        #region Functions

        /// <summary>
        /// Always returns true; its work is filling the dialog's fields for baseItem, and SetTitle
        /// depends on the m_NodeType it sets.
        /// </summary>
        private bool LoadData(IBaseItem baseItem)
        {
            // Hidden-node tracking starts empty for each loaded item.
            m_HiddenTreeListNodes.Clear();
            if(m_TreeListBase?.TreeList != null && m_TreeListBase.TreeList.Selection.Count > 0)
            {
                // Navigation buttons need a visible neighbour of the first selected node in the
                // outer tree and are always off while a new item is being created.
                simpleButtonNext.Enabled = m_TreeListBase.TreeList.Selection[0].NextVisibleNode != null && !m_CreateItem;
                simpleButtonPrevious.Enabled = m_TreeListBase.TreeList.Selection[0].PrevVisibleNode != null && !m_CreateItem;
            }
            else
            {
                simpleButtonNext.Enabled = false;
                simpleButtonPrevious.Enabled = false;
            }
            m_BaseItem = baseItem;
            // The backup is a clone of the item as loaded; the cast means baseItem must be a
            // BaseItem instance or an InvalidCastException is thrown.
            m_BaseItemBackup = (BaseItem)((BaseItem)baseItem).Clone();
            m_NodeType = NodeTypesAccessor.GetNodeType(m_BaseItem.NodeTypeId);
            var extendedItems = DataAccessor.SecurityAssignmentsGetExtentedItems();
            if (extendedItems != null && extendedItems.Count > 0)
            {
                foreach (var item in extendedItems)
                {
                    // Entries are read as "key:value"; entries with no colon or more than one are
                    // ignored.
                    var parts = item.Split(':');
                    if (parts.Length == 2)
                    {
                        if (parts[0].Equals("PasswordChar"))
                        {
                            var field = parts[1];
                            m_ExtendedPasswordCharCheck = true;
                            // The same field name listed twice is stored once.
                            if (!m_ExtendedPasswordCharFields.Contains(field))
                            {
                                m_ExtendedPasswordCharFields.Add(field);
                            }
                        }
                    }
                }
            }

            // Security flags are evaluated only for a normal item edit; default-settings and
            // quick-connect modes leave them as they are.
            if (!m_DefaultSettingsMode && !m_QuickConnectMode)
            {
                if (m_CreateItem)
                {
                    m_SecurityReadOnly = false;
                    m_SecurityReadOnlyPersonal = false;
                    // A new item whose parent does not grant "_CreateSubItems_" is forced private
                    // rather than refused.
                    if (!DataAccessor.SecurityItemIsAllowedForIdent(m_ParentBaseItem, "_CreateSubItems_"))
                    {
                        m_BaseItem.Private = true;
                    }
                }
                else
                {
                    if (m_BaseItem.Private)
                    {
                        // A private item is editable only with the "_Private_" right; this branch
                        // does not change m_SecurityReadOnlyPersonal.
                        m_SecurityReadOnly = !DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem,
                            "_Private_");
                    }
                    else
                    {
                        // Shared items check two rights separately, so a user may be allowed
                        // personal edits while shared edits are read-only.
                        m_SecurityReadOnly = !DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, "_Edit_");
                        m_SecurityReadOnlyPersonal = !DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, "_EditPer_");
                    }
                }
            }

            m_AssignedNode = baseItem.GetAssignedNode();

            SetTitle(m_BaseItem.Text);

            // Clear runs on the list the field already holds, so the field must be non-null before
            // the first call; the fetched list then replaces it, and a null result becomes an
            // empty list.
            m_PropertiesData.Clear();
            m_PropertiesData = DataAccessor.PropertiesItemGet(m_BaseItem);
            if (m_PropertiesData == null)
            {
                m_PropertiesData = new List<PropertiesItemData>();
            }

            m_PropertiesUsage.Clear();
            m_PropertiesUsage = m_BaseItem.PropertiesUsage;
            if (m_PropertiesUsage == null)
            {
                m_PropertiesUsage = new List<PropertiesItemUsage>();
            }

            // Quick connect folds personal and shared rows into one shared set.
            if (m_QuickConnectMode)
            {
                var itemsForRemove = new List<IPropertiesItemData>();
                foreach (var props in m_PropertiesData)
                {
                    if (props.UserId.Equals(Guid.Empty))
                    {
                        // Any non-empty UserId counts here, not only the current user; when such a
                        // row exists the shared row is dropped so the personal values win.
                        // Example: shared row P and a user row P leave only the user row, which
                        // then becomes shared.
                        var propsForUser = m_PropertiesData.Find(cp =>
                            (cp.PropertiesId == props.PropertiesId) &&
                            (!cp.UserId.Equals(Guid.Empty)));
                        if (propsForUser == null)
                        {
                            props.UserId = Guid.Empty;
                        }
                        else
                        {
                            itemsForRemove.Add(props);
                        }
                    }
                }

                // Removal happens after the scan because removing from a list inside its own
                // foreach throws.
                foreach (PropertiesItemData props in itemsForRemove)
                {
                    m_PropertiesData.Remove(props);
                }

                // The user rows become shared here; the shared rows left already have an empty
                // UserId.
                foreach (var props in m_PropertiesData)
                {
                    props.UserId = Guid.Empty;
                }

                // Usage rows are all made shared as well, without removing duplicates.
                foreach (var props in m_PropertiesUsage)
                {
                    props.UserId = Guid.Empty;
                }
            }

            if (m_PropertiesData != null)
            {
                // FindAll returns a separate list, so removing from m_PropertiesData inside this
                // loop is allowed; stored BaseProperties rows are dropped so only the freshly
                // serialized one below exists.
                foreach (var item in m_PropertiesData.FindAll(cp =>
                    (cp.PropertiesId == NodeRolePropertyIds.BaseProperties)))
                {
                    m_PropertiesData.Remove(item);
                }
            }

            // The settings item gets no BaseProperties row; other items get one built by
            // serializing the current BaseItem to XML.
            if (m_BaseItem.ItemId != ConfigDataAccessor.SettingsId)
            {
                var propData = new PropertiesItemData
                {
                    ItemId = m_BaseItem.ItemId,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(BaseItem), m_BaseItem),
                    PropertiesId = NodeRolePropertyIds.BaseProperties
                };
                m_PropertiesData.Add(propData);
            }

            List<Guid> baseRoles = null;
            // In default-settings and quick-connect modes the item's own roles are ignored.
            if (m_DefaultSettingsMode || m_QuickConnectMode)
            {
                baseRoles = null;
            }
            else
            {
                baseRoles = m_BaseItem.RoleIds;
            }
            if (baseRoles != null && baseRoles.Count > 0)
            {
                var propData = new PropertiesItemData
                {
                    ItemId = m_BaseItem.ItemId,
                    PropertiesId = NodeRolePropertyIds.BaseRoles,
                    XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<Guid>), baseRoles)
                };
                m_PropertiesData.Add(propData);
            }
            else
            {
                // The settings item always gets a BaseRoles row, serialized from an empty list
                // when no roles apply.
                if (m_BaseItem.ItemId == ConfigDataAccessor.SettingsId)
                {
                    var propData = new PropertiesItemData
                    {
                        ItemId = m_BaseItem.ItemId,
                        PropertiesId = NodeRolePropertyIds.BaseRoles,
                        XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<Guid>), new List<Guid>())
                    };
                    m_PropertiesData.Add(propData);
                }
            }

            if (!m_DefaultSettingsMode && !m_QuickConnectMode)
            {
                var secAssignments = m_BaseItem.SecurityAssignments;
                if (secAssignments != null && secAssignments.Count > 0)
                {
                    var propData = new PropertiesItemData
                    {
                        ItemId = m_BaseItem.ItemId,
                        PropertiesId = NodeRolePropertyIds.BaseSecurity,
                        XmlData = SerializerFunctions.GetXmlStringForObject(typeof(List<SecurityGroupAssignments>),
                            m_BaseItem.SecurityAssignments)
                    };
                    // Security assignments go to the DataAccessor cache rather than into
                    // m_PropertiesData.
                    DataAccessor.PropertiesSetInCache(m_BaseItem, propData);
                }
            }


            // Same Clear-then-replace pattern as for the properties list; LoadNodeRoleProperties
            // runs only after the list is set.
            m_NodeRoleProperties.Clear();
            m_NodeRoleProperties = NodeRolePropertiesAccessor.GetNodeTypeProperties(m_BaseItem.NodeTypeId);
            if (m_NodeRoleProperties == null)
            {
                m_NodeRoleProperties = new List<INodeRoleProperties>();
            }
            LoadNodeRoleProperties();

            if (!m_DefaultSettingsMode && !m_QuickConnectMode)
            {
                var roleIds = GetActiveRoles();

                // In a normal edit the active roles are extended with roles inherited for this
                // item and node type before the role list is loaded.
                roleIds = DataAccessor.AddInheritedRolesToList(m_BaseItem.ItemId, m_BaseItem.NodeTypeId,
                    NodeRolePropertiesAccessor.GetNodeTypeProperties(m_BaseItem.NodeTypeId), roleIds);

                LoadAssignedRoles(roleIds);
            }
            else
            {
                // Default-settings and quick-connect modes show every role.
                LoadAssignedRoles(GetAllRoles());
            }

            // The backup fields keep the lists as loaded, and the working fields are replaced by
            // the lists PropertiesItemData.Clone and PropertiesItemUsage.Clone return, which later
            // edits in this dialog act on.
            m_PropertiesDataBackup = m_PropertiesData;
            m_PropertiesUsageBackup = m_PropertiesUsage;
            m_PropertiesData = PropertiesItemData.Clone(m_PropertiesDataBackup);
            m_PropertiesUsage = PropertiesItemUsage.Clone(m_PropertiesUsageBackup);

            return true;
        }

        public void SetTitle(string itemName)
        {
            // The title is left unchanged in default-settings, quick-connect and multi-edit modes.
            if (m_DefaultSettingsMode || m_QuickConnectMode || m_MultiEdit)
            {
                return;
            }

            // Example: node type text "Connection" and item "Server1" give "Connection", the
            // PropertiesDialog_Text resource, then " - Server1"; the settings node type shows only
            // its own text.
            Text = m_NodeType.Text;
            if (m_NodeType.NodeTypeId != NodeTypeIds.Settings)
            {
                Text += " " + Resources.PropertiesDialog_Text;
                Text += " - " + itemName;
            }
        }

        /// <summary>
        /// Writes the usage choice for the selected role into m_PropertiesUsage as at most one
        /// current-user row and one shared row.
        /// </summary>
        private void SaveUsageToCache()
        {
            if (treeList1.Selection.Count == 0)
            {
                return;
            }
            if (m_DoNotSaveUsage)
            {
                return;
            }

            // Nothing is saved unless the selected node carries role properties in its Tag.
            if (treeList1.Selection[0] == null || !(treeList1.Selection[0].Tag is INodeRoleProperties))
            {
                return;
            }
            var nodeRole = (INodeRoleProperties)treeList1.Selection[0].Tag;
            // The current user's row and the shared row for this role are looked up separately.
            var itemUsage = m_PropertiesUsage.Find(cp =>
                (cp.PropertiesId == nodeRole.RolePropertiesId) &&
                (cp.UserId == DataAccessor.UserId));

            var itemUsageForAll = m_PropertiesUsage.Find(cp =>
                (cp.PropertiesId == nodeRole.RolePropertiesId) &&
                (cp.UserId == Guid.Empty));

            // With none of the three button Tags true the usage stays Inherit; Default is checked
            // first, then Inherit, then Personal.
            var usageType = PropertiesUsageTypes.Inherit;
            // Invalid remains when nothing is selected in the for-all combo.
            var usageTypeForAll = PropertiesUsageTypes.Invalid;

            if ((bool)dropDownButtonDefault.Tag)
            {
                usageType = PropertiesUsageTypes.Default;
            }
            else if ((bool)simpleButtonInherit.Tag)
            {
                usageType = PropertiesUsageTypes.Inherit;
            }
            else if ((bool)dropDownButtonPersonal.Tag)
            {
                usageType = PropertiesUsageTypes.Personal;
            }

            // The combo items carry the usage type as the integer Key of a KeyValueIntString.
            if (comboBoxEditUsageForAll.SelectedIndex > -1)
            {
                usageTypeForAll =
                    (PropertiesUsageTypes)((KeyValueIntString)comboBoxEditUsageForAll.SelectedItem).Key;
            }

            if (checkEditUseForAll.Checked)
            {
                // An existing shared row is removed and added again after its update, so it ends
                // up at the end of the list.
                if (itemUsageForAll == null)
                {
                    itemUsageForAll = new PropertiesItemUsage
                    {
                        ItemId = m_BaseItem.ItemId,
                        PropertiesId = nodeRole.RolePropertiesId,
                        UserId = Guid.Empty
                    };
                }
                else
                {
                    m_PropertiesUsage.Remove(itemUsageForAll);
                }

                // When the checkbox is disabled the shared row copies the user's usage type
                // instead of the combo value.
                if (checkEditUseForAll.Enabled)
                {
                    itemUsageForAll.UsageType = usageTypeForAll;
                }
                else
                {
                    itemUsageForAll.UsageType = usageType;
                }

                m_PropertiesUsage.Add(itemUsageForAll);
            }
            else
            {
                // Unchecking use-for-all deletes the shared usage row for this role.
                if (itemUsageForAll != null)
                {
                    m_PropertiesUsage.Remove(itemUsageForAll);
                }
            }

            if (itemUsage == null)
            {
                itemUsage = new PropertiesItemUsage
                {
                    ItemId = m_BaseItem.ItemId,
                    PropertiesId = nodeRole.RolePropertiesId
                };
                // BaseSecurity usage rows are not given the current user's id.
                if (nodeRole.RolePropertiesId != NodeRolePropertyIds.BaseSecurity)
                {
                    itemUsage.UserId = DataAccessor.UserId;
                }
            }
            else
            {
                m_PropertiesUsage.Remove(itemUsage);
            }

            itemUsage.UsageType = usageType;
            // Roles marked OnlyUseForAll, or allowing no usage type, keep no personal row; an
            // existing one is removed above and not re-added.
            if (!nodeRole.OnlyUseForAll && nodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.None)
            {
                m_PropertiesUsage.Add(itemUsage);
            }
        }

        /// <summary>
        /// Stores the edited values of the selected role in m_PropertiesData and, in multi-edit
        /// mode, records per-role multi-edit choices.
        /// </summary>
        private void SavePropertiesToCache()
        {
            if (treeList1.Selection.Count == 0)
            {
                return;
            }

            // Usage is saved first, so it is kept even when this method returns early below.
            SaveUsageToCache();

            Guid userId = Guid.Empty;
            // Values go to a personal row for the current user when the Personal button is active,
            // otherwise to the shared row.
            if ((bool)dropDownButtonPersonal.Tag)
            {
                userId = DataAccessor.UserId;
            }

            if (treeList1.Selection[0] == null || !(treeList1.Selection[0].Tag is INodeRoleProperties))
            {
                return;
            }
            var nodeRole = (INodeRoleProperties)treeList1.Selection[0].Tag;
            if (m_MultiEdit)
            {
                // Outside profile mode each multi-edit checkbox is mirrored into a per-role set or
                // dictionary: checked adds the role once, unchecked removes it.
                if (!m_ProfileMode)
                {
                    if (checkEditMultiEditRemoveDefaultProps.Checked)
                    {
                        if (!m_MultiEditRemoveDefaultProps.Contains(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditRemoveDefaultProps.Add(nodeRole.RolePropertiesId);
                        }
                    }
                    else
                    {
                        if (m_MultiEditRemoveDefaultProps.Contains(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditRemoveDefaultProps.Remove(nodeRole.RolePropertiesId);
                        }
                    }

                    if (checkEditMultiEditRemovePersonalProps.Checked)
                    {
                        if (!m_MultiEditRemovePersonalProps.Contains(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditRemovePersonalProps.Add(nodeRole.RolePropertiesId);
                        }
                    }
                    else
                    {
                        if (m_MultiEditRemovePersonalProps.Contains(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditRemovePersonalProps.Remove(nodeRole.RolePropertiesId);
                        }
                    }

                    if (checkEditMultiEditSetUsage.Checked)
                    {
                        if (!m_MultiEditSetUsage.Contains(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditSetUsage.Add(nodeRole.RolePropertiesId);
                        }
                        if (m_MultiEditUsageTypes.ContainsKey(nodeRole.RolePropertiesId))
                        {
                            // The chosen usage type overwrites any earlier choice for this role.
                            m_MultiEditUsageTypes[nodeRole.RolePropertiesId] =
                                (PropertiesUsageTypes)((KeyValueIntString)comboBoxEditMultiEditUsage.SelectedItem)
                                .Key;
                        }
                        else
                        {
                            m_MultiEditUsageTypes.Add(nodeRole.RolePropertiesId,
                                (PropertiesUsageTypes)((KeyValueIntString)comboBoxEditMultiEditUsage.SelectedItem).Key);
                        }
                    }
                    else
                    {
                        if (m_MultiEditUsageTypes.ContainsKey(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditUsageTypes.Remove(nodeRole.RolePropertiesId);
                        }
                    }

                    if (checkEditMultiEditUseForAll.Checked)
                    {
                        if (!m_MultiEditUseForAll.Contains(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditUseForAll.Add(nodeRole.RolePropertiesId);
                        }
                        if (m_MultiEditUseForAllTypes.ContainsKey(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditUseForAllTypes[nodeRole.RolePropertiesId] =
                                (PropertiesUsageTypes)((KeyValueIntString)comboBoxEditMultiEditUsageForAll
                                    .SelectedItem).Key;
                        }
                        else
                        {
                            m_MultiEditUseForAllTypes.Add(nodeRole.RolePropertiesId,
                                (PropertiesUsageTypes)((KeyValueIntString)comboBoxEditMultiEditUsageForAll
                                    .SelectedItem).Key);
                        }
                    }
                    else
                    {
                        if (m_MultiEditUseForAllTypes.ContainsKey(nodeRole.RolePropertiesId))
                        {
                            m_MultiEditUseForAllTypes.Remove(nodeRole.RolePropertiesId);
                        }
                    }
                }

                // Multi-edit tags are read from the role's property control, which must be a
                // Control for this cast to succeed.
                var multiEditTags = MultiEditHelper.GetMultiEditTags((Control)nodeRole.PropertyControl, null);
                if (multiEditTags != null && multiEditTags.Count > 0)
                {
                    var item = m_MultiEditTags.Find(cp =>
                        (cp.PropertiesId == nodeRole.RolePropertiesId) &&
                        (cp.UserId == userId));
                    // A new entry is made only when the control has Properties; otherwise the
                    // method returns here and no property row is saved either.
                    if (item == null)
                    {
                        if (nodeRole.PropertyControl.Properties == null)
                        {
                            return;
                        }
                        item = new PropertiesItemMultiEdit
                        {
                            UserId = userId,
                            PropertiesId = nodeRole.RolePropertiesId,
                            MultiEditTags = multiEditTags,
                            NodeRole = nodeRole
                        };
                    }
                    else
                    {
                        // An existing entry is removed and re-added with the new tags rather than
                        // duplicated.
                        m_MultiEditTags.Remove(item);
                        item.MultiEditTags = multiEditTags;
                    }

                    m_MultiEditTags.Add(item);
                }
            }

            // The property row is matched on role and the user id chosen above.
            var itemData = m_PropertiesData.Find(cp =>
                (cp.PropertiesId == nodeRole.RolePropertiesId) &&
                (cp.UserId == userId));
            // When Inherit is active no property row is written for this role.
            if (!(bool)simpleButtonInherit.Tag)
            {
                if (itemData == null)
                {
                    if (nodeRole.RolePropertiesId != NodeRolePropertyIds.BaseProperties && nodeRole.CreateAlwaysProperties)
                    {
                        Activator.CreateInstance(nodeRole.PropertyDataType);
                    }
                    // Without Properties on the control there is nothing to serialize, so no row
                    // is created or saved.
                    if (nodeRole.PropertyControl.Properties == null)
                    {
                        return;
                    }
                    itemData = new PropertiesItemData
                    {
                        ItemId = m_BaseItem.ItemId,
                        UserId = userId,
                        PropertiesId = nodeRole.RolePropertiesId
                    };
                }
                else
                {
                    // An existing row is removed here and added again after its XML is refreshed.
                    m_PropertiesData.Remove(itemData);
                }

                if (nodeRole.PropertyControl != null)
                {
                    if (m_MultiEdit && nodeRole.RolePropertiesId == NodeRolePropertyIds.BaseRoles)
                    {
                        // In multi-edit the roles page is serialized as AssignedMultiEditRoles
                        // instead of the role's own data type.
                        itemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(AssignedMultiEditRoles),
                            nodeRole.PropertyControl.Properties);
                    }
                    else
                    {
                        itemData.XmlData = SerializerFunctions.GetXmlStringForObject(nodeRole.PropertyDataType, nodeRole.PropertyControl.Properties);
                    }
                }

                m_PropertiesData.Add(itemData);
            }

            // When a new connection's base properties are saved, its item text is copied into
            // ConnectionProperties.Destination.
            if (nodeRole.RolePropertiesId == NodeRolePropertyIds.BaseProperties)
            {
                if (m_CreateItem)
                {
                    if (m_BaseItem.NodeTypeId == NodeTypeIds.Connection)
                    {
                        // m_DestinationSetForNewItems is cleared after the copy, so the
                        // destination is filled once and later saves do not overwrite user edits.
                        if (!m_IgnoreDestinationDefault && m_DestinationSetForNewItems)
                        {
                            // These lookups match on PropertiesId alone, so the first row for any
                            // user is used.
                            var connectionPropertiesData = m_PropertiesData.Find(cp =>
                                (cp.PropertiesId == NodeRolePropertyIds.ConnectionProperties));
                            if (connectionPropertiesData == null)
                            {
                                connectionPropertiesData = new PropertiesItemData
                                {
                                    ItemId = m_BaseItem.ItemId,
                                    PropertiesId = NodeRolePropertyIds.ConnectionProperties
                                };
                            }
                            else
                            {
                                m_PropertiesData.Remove(connectionPropertiesData);
                            }

                            ConnectionProperties connProps;
                            if (string.IsNullOrEmpty(connectionPropertiesData.XmlData))
                            {
                                connProps = new ConnectionProperties();
                            }
                            else
                            {
                                // Stored XML is deserialized so only Destination changes and the
                                // other connection settings are kept.
                                connProps = (ConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(ConnectionProperties), connectionPropertiesData.XmlData);
                            }

                            var basePropertiesData = m_PropertiesData.Find(cp =>
                                (cp.PropertiesId == NodeRolePropertyIds.BaseProperties));
                            if (basePropertiesData != null)
                            {
                                var storedBaseItem = (BaseItem)SerializerFunctions.GetObjectFromXmlString(typeof(BaseItem), basePropertiesData.XmlData);
                                if (storedBaseItem != null)
                                {
                                    // Example: base properties stored with text "Server1" give
                                    // Destination "Server1".
                                    connProps.Destination = storedBaseItem.Text;

                                    connectionPropertiesData.XmlData =
                                        SerializerFunctions.GetXmlStringForObject(typeof(ConnectionProperties),
                                            connProps);
                                    m_PropertiesData.Add(connectionPropertiesData);
                                    m_DestinationSetForNewItems = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
