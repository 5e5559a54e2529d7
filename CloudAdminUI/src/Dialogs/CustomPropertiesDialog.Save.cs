/*
 * Saves the custom properties dialog's edits to the data store. Each save runs inside one
 * data-access transaction that commits on success and rolls back if any exception occurs. SaveData
 * is the entry point. In profile or multi-edit mode it hands off to another save path and returns
 * that result. Otherwise it takes the changed property sets from DataChanged and applies
 * base-item, role, security, removal and value changes, then usage changes, then the AfterSave
 * callbacks of the affected controls. SaveMultiEditData applies the dialog's multi-edit choices to
 * every affected item and checks edit rights for each item. GetPropertiesControl finds the dialog
 * control that shows a given property set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;

namespace CloudAdminUI.Dialogs
{
    public partial class CustomPropertiesDialog : DevExpress.XtraEditors.XtraForm, IPropertiesDialogRoleAccessor, CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave, CloudAdminAPI.Interfaces.ICustomPropertiesDialogSetTitle
    {
        /// <summary>
        /// Applies the multi-edit choices to every affected item within one transaction, so a
        /// failure on any item rolls back the changes for all items. For each item the steps run in
        /// this order: default-value removals, personal-value removals, per-user usage changes,
        /// use-for-all usage changes, then value changes. On an exception it shows the
        /// MultiEditError message and returns false. The tree lists are refreshed whether the save
        /// succeeds or fails.
        /// </summary>
        private bool SaveMultiEditData()
        {
            // Only the catch block sets this to false.
            bool succeeded = true;

            try
            {
                // Every write below for every item waits for the single commit after the item
                // loop.
                CloudAdminCommon.Access.DataAccessor.StartTransaction();

                // When the affected-items dialog is present, its current selection replaces the
                // stored id list. Otherwise the list stored earlier is used as it is.
                if (m_MultiEditItemsDialog != null)
                {
                    m_MultiEditAffectedItemsIds = m_MultiEditItemsDialog.GetAffectedItemIds();
                }

                foreach (Guid items in m_MultiEditAffectedItemsIds)
                {
                    Guid itemId = items;

                    // When the id is a key in m_LinkedItems, the id it maps to is the one loaded
                    // here. That mapped id is also written as ItemId in every record built below
                    // for this item.
                    if (m_TreeListBase.TreeListBuilder.m_LinkedItems.ContainsKey(itemId))
                    {
                        itemId = m_TreeListBase.TreeListBuilder.m_LinkedItems[itemId];
                    }
                    var itemEditing = CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId);

                    // These two rights are checked separately. "_Edit_" alone allows global
                    // changes: default-value removals and use-for-all usages. "_EditPer_" counts
                    // only for the value changes further down.
                    bool editable = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(itemEditing,
                        "_Edit_");

                    bool editablePersonal = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(itemEditing,
                        "_EditPer_");



                    if (editable)
                    {
                        // Removals with UserId Guid.Empty target the shared default value, so they
                        // run only when the item has the "_Edit_" right.
                        foreach (var tag in m_MultiEditRemoveDefaultProps)
                        {
                            Guid propId = tag;
                            CloudAdminAPI.DataObjects.PropertiesItemData data =
                                new CloudAdminAPI.DataObjects.PropertiesItemData
                                {
                                    ItemId = itemId,
                                    PropertiesId = propId,
                                    UserId = Guid.Empty
                                };
                            CloudAdminCommon.Access.DataAccessor.PropertiesRemove(itemEditing, data);
                        }
                    }

                    // Personal removals use the current user's id and run for every affected item,
                    // whatever its rights.
                    foreach (var tag in m_MultiEditRemovePersonalProps)
                    {
                        Guid propId = tag;
                        CloudAdminAPI.DataObjects.PropertiesItemData data = new CloudAdminAPI.DataObjects.PropertiesItemData
                        {
                            ItemId = itemId,
                            PropertiesId = propId,
                            UserId =
                                CloudAdminCommon.Access.DataAccessor.UserId
                        };
                        CloudAdminCommon.Access.DataAccessor.PropertiesRemove(itemEditing, data);
                    }


                    foreach (var prop in m_MultiEditSetUsage)
                    {
                        // The usage type for each property comes from m_MultiEditUsageTypes, keyed
                        // by property id.
                        CloudAdminAPI.DataObjects.PropertiesItemUsage data = new CloudAdminAPI.DataObjects.PropertiesItemUsage
                        {
                            ItemId = itemId,
                            PropertiesId = prop,
                            UsageType =
                                m_MultiEditUsageTypes[prop]

                        };


                        // Roles, security and use-for-all properties are written as global records
                        // with an empty user id. Every other usage record belongs to the current
                        // user.
                        if (prop == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles || prop == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity ||
                            m_MultiEditUseForAll.Contains(prop))
                        {
                            data.UserId = Guid.Empty;
                        }
                        else
                        {
                            data.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                        }

                        // A use-for-all usage is global, so it needs full edit rights like the
                        // use-for-all loop below.
                        if (!editable && m_MultiEditUseForAll.Contains(prop))
                            continue;

                        CloudAdminAPI.Interfaces.INodeRoleProperties role = CloudAdminAPI.Access.NodeRolePropertiesAccessor.GetNodeTypeProperty(data.PropertiesId);


                        // The nested checks write the usage only if the property allows any usage
                        // at all. They skip a Personal usage on a GlobalOnly property, and an
                        // Invalid or Default usage on a UserOnly property. For example, a UserOnly
                        // property with usage Default is skipped without an error.
                        if (role.AllowedUsageType != CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.None)
                        {
                            if (!(role.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.GlobalOnly &&
                                  data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal))
                            {
                                if (!(role.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.UserOnly &&
                                      (data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Invalid || data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default)))
                                {
                                    CloudAdminCommon.Access.DataAccessor.PropertiesUsageSet(itemEditing, data);
                                }
                            }
                        }
                    }

                    // Use-for-all usages write the global record, so they need the full "_Edit_"
                    // right. They pass the same allowed-usage checks as the loop above.
                    if (editable)
                    foreach (Guid prop in m_MultiEditUseForAll)
                    {
                        CloudAdminAPI.DataObjects.PropertiesItemUsage data = new CloudAdminAPI.DataObjects.PropertiesItemUsage
                        {
                            ItemId = itemId,
                            PropertiesId = prop,
                            UserId = Guid.Empty,
                            UsageType =
                                m_MultiEditUseForAllTypes[prop]
                        };

                        CloudAdminAPI.Interfaces.INodeRoleProperties role = CloudAdminAPI.Access.NodeRolePropertiesAccessor.GetNodeTypeProperty(data.PropertiesId);

                        if (role.AllowedUsageType != CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.None)
                        {
                            if (!(role.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.GlobalOnly &&
                                  data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal))
                            {
                                if (!(role.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.UserOnly &&
                                      (data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Invalid || data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default)))
                                {
                                    // An Invalid usage type here removes the item's global usage
                                    // record instead of setting one.
                                    if (data.UsageType == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Invalid)
                                    {
                                        CloudAdminCommon.Access.DataAccessor.PropertiesUsageRemove(itemEditing, data);
                                    }
                                    else
                                    {
                                        CloudAdminCommon.Access.DataAccessor.PropertiesUsageSet(itemEditing, data);
                                    }
                                }
                            }
                        }
                    }

                    // Value changes need either edit right. Use-for-all usage changes above need
                    // full edit rights, and the other usage changes run for every affected item.
                    if (editable || editablePersonal)
                    {
                        // The value-change set can be null, and then no values are written.
                        if (m_MultiEditTags != null)
                        {
                            foreach (var data in m_MultiEditTags)
                            {
                                // Looks up the dialog's edited value for this property and user in
                                // m_PropertiesData. The same value is applied to each affected
                                // item.
                                CloudAdminAPI.DataObjects.PropertiesItemData propData = m_PropertiesData.Find(cp =>
                                    data.PropertiesId == cp.PropertiesId &&
                                    data.UserId == cp.UserId);

                                // For roles, the edited value holds a map from role id to
                                // CheckState. Checked adds the role if the item lacks it.
                                // Unchecked removes it if the item has it. Indeterminate leaves
                                // the item unchanged. Example: the item has {A} and the map is {A:
                                // Unchecked, B: Checked, C: Indeterminate}. Then A is removed, B
                                // is added and C is not touched.
                                if (data.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles)
                                {
                                    List<Guid> baseRoles = itemEditing.RoleIds ?? new List<Guid>();

                                    // The membership checks below compare against this copy, which
                                    // is taken before any add or remove in the loop.
                                    List<Guid> currentBaseRoles = CloudAdminCommon.Helper.GenericListHelper.CopyGuidList(baseRoles);

                                    CloudAdminCommon.DataObjects.AssignedMultiEditRoles propValues = (CloudAdminCommon.DataObjects.AssignedMultiEditRoles)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminCommon.DataObjects.AssignedMultiEditRoles), propData.XmlData);
                                    foreach (Guid role in propValues.MultiEditRoles.Keys)
                                    {
                                        CheckState value = propValues.MultiEditRoles[role];
                                        if (value == CheckState.Checked)
                                        {
                                            if (!currentBaseRoles.Contains(role))
                                            {
                                                CloudAdminCommon.Access.DataAccessor.BaseItemRolesAdd(itemEditing, role);
                                            }
                                        }
                                        else if (value == CheckState.Unchecked)
                                        {
                                            if (currentBaseRoles.Contains(role))
                                            {
                                                CloudAdminCommon.Access.DataAccessor.BaseItemRolesRemove(itemEditing, role);

                                                // With RemoveProperties set, every property set that
                                                // the node type defines for the removed role is also
                                                // deleted from the item, using the tag's user id.
                                                if (propValues.RemoveProperties)
                                                {
                                                    foreach (var properties in CloudAdminAPI.Access.NodeRolePropertiesAccessor.GetNodeRoleProperties(itemEditing.NodeTypeId, role))
                                                    {
                                                        CloudAdminAPI.DataObjects.PropertiesItemData itemToRemove = new CloudAdminAPI.DataObjects.PropertiesItemData
                                                        {
                                                            ItemId = itemId,
                                                            PropertiesId = properties.RolePropertiesId,
                                                            UserId = data.UserId,
                                                            XmlData = string.Empty
                                                        };

                                                        CloudAdminCommon.Access.DataAccessor.PropertiesRemove(itemEditing, itemToRemove);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (data.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity)
                                {
                                    // Security is applied only to items that are not private. The
                                    // item's group assignments are all cleared and then replaced
                                    // by the dialog's list.
                                    if (!itemEditing.Private)
                                    {
                                        CloudAdminCommon.Access.DataAccessor.SecurityAssignmentsGroupItemRemoveAll(itemEditing);
                                        // The assignment list is read again from XML for each
                                        // item, so setting ItemId below changes only this item's
                                        // copies.
                                        List<CloudAdminAPI.Security.SecurityGroupAssignments> assignments = (List<CloudAdminAPI.Security.SecurityGroupAssignments>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<CloudAdminAPI.Security.SecurityGroupAssignments>), propData.XmlData);
                                        foreach (CloudAdminAPI.Security.SecurityGroupAssignments security in assignments)
                                        {
                                            security.ItemId = itemId;

                                            CloudAdminCommon.Access.DataAccessor.SecurityIdentsOfGroupSet(itemEditing, security);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other property: reads the item's stored value for this
                                    // role and property, at Default level when the tag's user id
                                    // is empty and at Personal level otherwise, and turns it into
                                    // propObject.
                                    string propXmlData = CloudAdminCommon.Access.DataAccessor.PropertiesGet(itemEditing, data.NodeRole.NodeRoleId, data.PropertiesId, data.UserId.Equals(Guid.Empty) ? CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default : CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal);
                                    object propObject = CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(data.NodeRole.PropertyDataType, propXmlData);

                                    object dataObject;

                                    // dataObject carries the values chosen in the dialog. With no
                                    // dialog value, it is the default connection properties for
                                    // the type or, if there are none, a new instance of the type.
                                    if (propData == null)
                                    {
                                        dataObject = CloudAdminCommon.Access.DataAccessor.GetDefaultConnectionPropertiesFromType(data.NodeRole.PropertyDataType);

                                        if (dataObject == null)
                                        {
                                            dataObject = Activator.CreateInstance(data.NodeRole.PropertyDataType);
                                        }
                                    }
                                    else
                                    {
                                        dataObject = CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(data.NodeRole.PropertyDataType, propData.XmlData);
                                    }
                                    // Base properties live on the item itself. A fresh copy of the
                                    // item is customized with the tags. Its property data is then
                                    // moved out of cache-mode encryption before the item is saved.
                                    if (data.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseProperties)
                                    {
                                        IBaseItem item = CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId);

                                        ((CloudAdminAPI.Interfaces.IMultiEditCustomizeProperties)item).CustomizeWithMultiEditTags(dataObject, data.MultiEditTags);
                                        item.PropertiesData = CloudAdminCommon.Access.DataAccessor.ChangeCredentialPropertiesEncryptionFromCacheMode(item.PropertiesData, false);
                                        CloudAdminCommon.Access.DataAccessor.BaseItemSet(item);
                                    }
                                    else
                                    {
                                        // The item's stored object, propObject, is customized with
                                        // dataObject under the multi-edit tags, and propObject is
                                        // what gets saved. A stored type that does not implement
                                        // IMultiEditCustomizeProperties is not written for this
                                        // item.
                                        if (propObject is CloudAdminAPI.Interfaces.IMultiEditCustomizeProperties multiEdit)
                                        {
                                            if (propObject is CloudAdminAPI.Interfaces.IMultiEditSetItemProps multiEditItem)
                                            {
                                                // Objects that carry an item name get the name from
                                                // the item being edited, so each item keeps its own
                                                // name.
                                                multiEditItem.SetAttribute("Name", itemEditing.Text);
                                            }

                                            // A credential assignment on a connection item also
                                            // receives that connection's parameters during
                                            // customization.
                                            if (itemEditing.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Connection && data.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment)
                                            {
                                                CloudAdminCommon.DataObjects.ConnectionParameter connectionParameter = CloudAdminCommon.Helper.StandardItemHelper.GetConnection(itemId, false);

                                                ((CloudAdminCommon.DataObjects.AssignedCredentialsProperties)propObject).CustomizeWithMultiEditTags(dataObject, data.MultiEditTags, connectionParameter);
                                            }
                                            else
                                            {
                                                multiEdit.CustomizeWithMultiEditTags(dataObject, data.MultiEditTags);
                                            }


                                            // The record is stored with the tag's user id, so
                                            // personal values stay personal and default values
                                            // stay global.
                                            CloudAdminAPI.DataObjects.PropertiesItemData itemToSave = new CloudAdminAPI.DataObjects.PropertiesItemData
                                            {
                                                ItemId = itemId,
                                                PropertiesId = data.PropertiesId,
                                                UserId = data.UserId,
                                                XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(data.NodeRole.PropertyDataType, propObject)
                                            };

                                            CloudAdminCommon.Access.DataAccessor.PropertiesSet(itemEditing, itemToSave);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Commits the changes for all affected items at once.
                CloudAdminCommon.Access.DataAccessor.EndTransaction(true);
            }
            catch (Exception showex)
            {
                // Rolls back every item's changes, including those made before the failing item.
                CloudAdminCommon.Access.DataAccessor.EndTransaction(false);

                CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error,
                    Properties.Resources.MultiEditError, showex);

                succeeded = false;
            }

            // Runs after either commit or rollback, so the trees show the stored state.
            CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RefreshTreeLists(true);

            return succeeded;
        }

        /// <summary>
        /// Saves the dialog. Profile mode and multi-edit mode return the result of their own save
        /// paths directly. Otherwise it applies each changed property set, then the usage changes,
        /// then AfterSave on the collected controls, all in one transaction. It returns false when
        /// BaseItemSet reports failure or any exception rolls back the transaction.
        /// saveAllWithoutChanges also writes sets whose old and new values are equal.
        /// </summary>
        private bool SaveData(bool saveAllWithoutChanges)
        {
            bool result = true;


            if (m_ProfileMode)
            {
                return SaveWorkingProfileData();
            }

            if (m_MultiEdit)
            {
                return SaveMultiEditData();
            }

            try
            {
                CloudAdminCommon.Access.DataAccessor.StartTransaction();

                List<IPropertiesControlSave> propertiesList = null;

                // Each change pairs the old property set with the new one. A null new value means
                // removal and a null old value means addition.
                List<PropertiesChange> changedData = DataChanged(saveAllWithoutChanges);
                if (changedData != null && changedData.Count > 0)
                {
                    foreach (PropertiesChange changedDataItem in changedData)
                    {
                        CloudAdminAPI.DataObjects.PropertiesItemData saveData = null;

                        if (changedDataItem.newProperties != null)
                        {
                            // Default-settings mode never writes roles or security.
                            if (m_DefaultSettingsMode && (changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles ||
                                                          changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity))
                            {
                                continue;
                            }

                            // Quick-connect mode also leaves base properties alone, so only
                            // ordinary property values are saved.
                            if (m_QuickConnectMode && (changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseProperties ||
                                                       changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles ||
                                                       changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity))
                            {
                                continue;
                            }

                            // Base properties carry a serialized BaseItem. For an existing item
                            // equal to m_BaseItem, nothing is written. Otherwise only text,
                            // description, image and the private flag are copied onto m_BaseItem.
                            if (changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseProperties)
                            {
                                IBaseItem baseItemCheck = (IBaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), changedDataItem.newProperties.XmlData);
                                if (!m_CreateItem && baseItemCheck.Equals(m_BaseItem))
                                {
                                    continue;
                                }

                                m_BaseItem.Text = baseItemCheck.Text;
                                m_BaseItem.Description = baseItemCheck.Description;
                                m_BaseItem.ImageId = baseItemCheck.ImageId;
                                m_BaseItem.Private = baseItemCheck.Private;

                                // A new private item is owned by the current user. A non-private
                                // item has no owner. An existing private item keeps the UserId it
                                // already has.
                                if (m_CreateItem && m_BaseItem.Private)
                                {
                                    m_BaseItem.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                                }

                                if (!m_BaseItem.Private)
                                {
                                    m_BaseItem.UserId = Guid.Empty;
                                }

                                // The property data is moved out of cache-mode encryption only for
                                // the write. It is converted back from save mode afterwards, so
                                // the dialog's copy stays usable.
                                m_BaseItem.PropertiesData = CloudAdminCommon.Access.DataAccessor.ChangeCredentialPropertiesEncryptionFromCacheMode(m_BaseItem.PropertiesData, false);
                                result = CloudAdminCommon.Access.DataAccessor.BaseItemSet(m_BaseItem);
                                m_BaseItem.PropertiesData = CloudAdminCommon.Access.DataAccessor.ChangeCredentialPropertiesEncryptionFromSaveMode(m_BaseItem.PropertiesData, null);

                                // A new item also updates its parent's sort order and gets a tree
                                // node. With m_CreateCredOutside the node goes under the node
                                // whose id matches the parent, and only if that node is found.
                                // Otherwise it goes under the first selected node and is expanded
                                // and focused.
                                if (m_CreateItem)
                                {
                                    CloudAdminCommon.Access.DataAccessor.BaseItemSortSet(CloudAdminCommon.Access.DataAccessor.BaseItemGet(m_BaseItem.ParentItemId));

                                    if (m_TreeListBase?.TreeList != null)
                                    {
                                        if (m_CreateCredOutside)
                                        {
                                            DevExpress.XtraTreeList.Nodes.TreeListNode newParentNode = CloudAdminCommon.Helper.TreeListHelper.GetNodeById(m_TreeListBase.TreeList.Nodes, m_BaseItem.ParentItemId);

                                            if (newParentNode != null)
                                            {
                                                m_TreeListBase.TreeListBuilder.AddNodeFromBaseItem(newParentNode.Nodes, m_BaseItem, false);
                                            }
                                        }
                                        else
                                        {
                                            DevExpress.XtraTreeList.Nodes.TreeListNode newParentNode = m_TreeListBase.TreeListBuilder.AddNodeFromBaseItem(m_TreeListBase.TreeList.Selection[0].Nodes, m_BaseItem, false);

                                            newParentNode.Expanded = true;
                                            newParentNode.ParentNode.Expand(false);
                                            treeList1.FocusedNode = newParentNode;
                                        }
                                    }
                                }
                                else if (m_AssignedNode != null)
                                {
                                    m_BaseItem.SetAssignedNode(m_AssignedNode);
                                    m_AssignedNode.Tag = m_BaseItem;
                                    m_TreeListBase.TreeListBuilder.RefreshNode(m_AssignedNode, m_BaseItem, false);
                                }

                                if (m_TreeListBase?.TreeList != null)
                                {
                                    // Other tree entries linked to this item are checked for
                                    // refresh after the change.
                                    m_TreeListBase.TreeListBuilder.CheckLinkedObjectsForRefresh(m_BaseItem);
                                }

                                continue;
                            }


                            // Role changes compare the new list with the roles from the backup
                            // taken when the dialog loaded. The General role is never removed
                            // here. Example: old {General, A} and new {B} add B, remove A and keep
                            // General.
                            if (changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles)
                            {
                                List<Guid> newBaseRoles = CloudAdminCommon.Helper.GenericListHelper.CopyGuidList((List<Guid>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), changedDataItem.newProperties.XmlData));
                                List<Guid> oldBaseRoles = GetBaseRolesFromProperties(m_PropertiesDataBackup) ?? new List<Guid>();
                                List<Guid> oldBaseRolesClone = CloudAdminCommon.Helper.GenericListHelper.CopyGuidList(oldBaseRoles);

                                foreach (Guid role in newBaseRoles)
                                {
                                    if (!oldBaseRolesClone.Contains(role))
                                    {
                                        CloudAdminCommon.Access.DataAccessor.BaseItemRolesAdd(m_BaseItem, role);
                                    }
                                }

                                foreach (Guid oldRole in oldBaseRolesClone)
                                {
                                    if (!newBaseRoles.Contains(oldRole) && !oldRole.Equals(CloudAdminAPI.BaseIds.NodeRoleIds.General))
                                    {
                                        CloudAdminCommon.Access.DataAccessor.BaseItemRolesRemove(m_BaseItem, oldRole);
                                    }
                                }
                                continue;
                            }

                            // Every new group assignment is written. Groups that appear only in
                            // the old list are written with an empty ident list, which clears
                            // their access. Example: old groups {G1, G2} and new {G1} rewrite G1
                            // and clear G2.
                            if (changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity)
                            {
                                List<CloudAdminAPI.Security.SecurityGroupAssignments> assignments = (List<CloudAdminAPI.Security.SecurityGroupAssignments>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<CloudAdminAPI.Security.SecurityGroupAssignments>), changedDataItem.newProperties.XmlData);
                                foreach (CloudAdminAPI.Security.SecurityGroupAssignments assignment in assignments)
                                {
                                    CloudAdminCommon.Access.DataAccessor.SecurityIdentsOfGroupSet(m_BaseItem, assignment);
                                }


                                if (changedDataItem.oldProperties != null)
                                {
                                    List<CloudAdminAPI.Security.SecurityGroupAssignments> oldAssignments = (List<CloudAdminAPI.Security.SecurityGroupAssignments>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<CloudAdminAPI.Security.SecurityGroupAssignments>), changedDataItem.oldProperties.XmlData);
                                    foreach (CloudAdminAPI.Security.SecurityGroupAssignments oldAssignment in oldAssignments)
                                    {
                                        if (assignments.Find(cp => cp.GroupId == oldAssignment.GroupId) == null)
                                        {
                                            oldAssignment.SecurityIdents.Clear();
                                            CloudAdminCommon.Access.DataAccessor.SecurityIdentsOfGroupSet(m_BaseItem, oldAssignment);
                                        }
                                    }
                                }
                                continue;
                            }
                        }


                        // A removed set is handled by type. Security drops all of the item's group
                        // assignments. Roles removes every role from the backup item and sets
                        // RoleIds to null. Any other set is deleted as a property record.
                        if (changedDataItem.newProperties == null && changedDataItem.oldProperties != null)
                        {
                            if (changedDataItem.oldProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity)
                            {
                                CloudAdminCommon.Access.DataAccessor.SecurityAssignmentsGroupItemRemoveAll(m_BaseItem);
                            }
                            else if (changedDataItem.oldProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles)
                            {
                                foreach (Guid roleId in m_BaseItemBackup.RoleIds)
                                {
                                    CloudAdminCommon.Access.DataAccessor.BaseItemRolesRemove(m_BaseItem, roleId);
                                }
                                m_BaseItem.RoleIds = null;
                            }
                            else
                            {
                                CloudAdminCommon.Access.DataAccessor.PropertiesRemove(m_BaseItem, changedDataItem.oldProperties);
                            }

                            continue;
                        }

                        // A new set is saved when it was just added, when it differs from the old
                        // one, or when saveAllWithoutChanges forces it. When both sides are null,
                        // nothing is saved.
                        if (changedDataItem.oldProperties == null && changedDataItem.newProperties != null)
                        {
                            saveData = changedDataItem.newProperties;
                        }
                        else if (changedDataItem.newProperties != null && !changedDataItem.newProperties.Equals(changedDataItem.oldProperties))
                        {
                            saveData = changedDataItem.newProperties;
                        }
                        else if (changedDataItem.newProperties != null && changedDataItem.oldProperties != null && saveAllWithoutChanges)
                        {
                            saveData = changedDataItem.newProperties;
                        }

                        if (saveData != null)
                        {
                            // The item id is stamped here, which also covers items created in this
                            // dialog.
                            saveData.ItemId = m_BaseItem.ItemId;

                            // Controls that implement IPropertiesControlSave are collected so that
                            // AfterSave runs only after every write, including the usage changes.
                            CloudAdminAPI.Interfaces.IPropertiesControl control = GetPropertiesControl(saveData);
                            if (control != null)
                            {
                                if (control is CloudAdminAPI.Interfaces.IPropertiesControlSave save)
                                {
                                    if (propertiesList == null)
                                    {
                                        propertiesList = new List<CloudAdminAPI.Interfaces.IPropertiesControlSave>();
                                    }

                                    propertiesList.Add(save);
                                }
                            }

                            // In quick-connect mode every saved value becomes a personal value of
                            // the current user.
                            if (m_QuickConnectMode)
                            {
                                saveData.UserId = CloudAdminCommon.Access.DataAccessor.UserId;
                            }

                            CloudAdminCommon.Access.DataAccessor.PropertiesSet(m_BaseItem, saveData);

                            // A connection-properties change also redraws the assigned node's
                            // extended display.
                            if (changedDataItem.newProperties.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.ConnectionProperties)
                            {
                                if (m_TreeListBase != null && m_AssignedNode != null)
                                {
                                    m_TreeListBase.TreeListBuilder.RefreshNodeExtended(m_AssignedNode,
                                        changedDataItem.newProperties);
                                }
                            }
                        }
                    }
                }

                List<CloudAdminAPI.DataObjects.PropertiesItemUsage> addedUsages = new List<CloudAdminAPI.DataObjects.PropertiesItemUsage>();
                List<CloudAdminAPI.DataObjects.PropertiesItemUsage> removedUsages = new List<CloudAdminAPI.DataObjects.PropertiesItemUsage>();
                if (!m_QuickConnectMode) // quickConnectMode only when standands are saved, usage does not need to change
                {
                    // Fills the added and removed usage lists. Quick-connect mode leaves both
                    // lists empty, so the loops below do nothing.
                    GetUsageChanged(ref addedUsages, ref removedUsages);
                }

                if (addedUsages != null)
                {
                    // Added usages are written before removed ones are deleted.
                    foreach (CloudAdminAPI.DataObjects.PropertiesItemUsage add in addedUsages)
                    {
                        CloudAdminCommon.Access.DataAccessor.PropertiesUsageSet(m_BaseItem, add);
                    }
                }

                if (removedUsages != null)
                {
                    foreach (CloudAdminAPI.DataObjects.PropertiesItemUsage remove in removedUsages)
                    {
                        CloudAdminCommon.Access.DataAccessor.PropertiesUsageRemove(m_BaseItem, remove);
                    }
                }

                // in DefaultSettingsMode and QuickConnectMode ignore Save
                if (!m_QuickConnectMode && !m_DefaultSettingsMode)
                {
                    // AfterSave runs before the commit, so an exception there rolls back this
                    // whole save.
                    if (propertiesList != null)
                    {
                        foreach (CloudAdminAPI.Interfaces.IPropertiesControlSave prop in propertiesList)
                        {
                            prop.AfterSave();
                        }
                    }
                }

                // Commits every property, usage and tree-backed item change together.
                CloudAdminCommon.Access.DataAccessor.EndTransaction(true);
            }
            catch (Exception)
            {
                // No message is shown here, unlike the multi-edit path. The caller sees only the
                // false result.
                CloudAdminCommon.Access.DataAccessor.EndTransaction(false);
                result = false;
            }

            // cleanup all base item nodes
            if (m_BaseItem != null && m_BaseItem.PropertiesData != null)
            {
                // Whether the save succeeded or failed, base, role and security entries are
                // dropped from the item's property data. The loop walks the separate list that
                // FindAll returns, so it can remove entries from PropertiesData as it goes.
                foreach (CloudAdminAPI.DataObjects.PropertiesItemData properties in m_BaseItem.PropertiesData.FindAll(cp => cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseProperties ||
                                                             cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseRoles ||
                                                             cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseSecurity))
                {
                    m_BaseItem.PropertiesData.Remove(properties);
                }
            }

            if (m_BaseItem != null)
            {
                // Leaves both lists non-null on m_BaseItem after every save.
                if (m_BaseItem.PropertiesData == null)
                {
                    m_BaseItem.PropertiesData = new List<CloudAdminAPI.DataObjects.PropertiesItemData>();
                }
                if (m_BaseItem.PropertiesUsage == null)
                {
                    m_BaseItem.PropertiesUsage = new List<CloudAdminAPI.DataObjects.PropertiesItemUsage>();
                }
            }

            return result;
        }

        /// <summary>
        /// Searches the direct children of each top-level node in treeList1 for a node whose tag
        /// has the same property id as saveData. It returns that node's control. Top-level nodes
        /// and deeper levels are not checked, and it returns null when nothing matches.
        /// </summary>
        private CloudAdminAPI.Interfaces.IPropertiesControl GetPropertiesControl(CloudAdminAPI.Interfaces.IPropertiesItemData saveData)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode parentNode in treeList1.Nodes)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in parentNode.Nodes)
                {
                    // Nodes without a tag are skipped by the null check below.
                    CloudAdminAPI.Interfaces.INodeRoleProperties properties = (CloudAdminAPI.Interfaces.INodeRoleProperties)node.Tag;
                    if (properties != null)
                    {
                        if (properties.RolePropertiesId == saveData.PropertiesId)
                        {
                            return properties.PropertyControl;
                        }
                    }
                }
            }

            return null;
        }

    }
}
