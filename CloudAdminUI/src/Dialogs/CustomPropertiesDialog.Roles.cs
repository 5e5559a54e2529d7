/*
 * Builds and maintains the dialog's two-level tree, with node roles at the top level and their
 * property pages beneath, and computes the data the dialog saves. LoadNodeRoleProperties filters
 * m_NodeRoleProperties by mode, root item, environment and ancestor roles, and passes each
 * surviving entry to AddRole. AddRole creates role nodes hidden. LoadAssignedRoles, SetNodeRole
 * and RemoveNodeRolesNotActive then set visibility and keep m_HiddenTreeListNodes in step with it.
 * GetActiveRoles decides which role ids apply, either inherited from the parent item or read from
 * the serialized BaseRoles entry. GetUsageChanged and DataChanged compare the working lists with
 * their backup copies to find what changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Interfaces;
using CloudAdminResources;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CloudAdminUI.Dialogs
{
    public partial class CustomPropertiesDialog : XtraForm , IPropertiesDialogRoleAccessor,
        ICustomPropertiesDialogSave,
        ICustomPropertiesDialogSetTitle
    {
        #region help method
        /// <summary>
        /// Opens the help topic for the dialog. In multi-edit this is the fixed multi-edit topic.
        /// Otherwise it is the HelpTopicId of the selected property node. Selecting a top-level
        /// role node opens nothing, because that node's Tag is an INodeRole, not an
        /// INodeRoleProperties.
        /// </summary>
        private void CustomPropertiesDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (e != null)
            {
                // Cancelling the event stops the form's built-in help-button handling, so only the
                // topic opened below takes effect.
                e.Cancel = true;
            }

            if (m_MultiEdit)
            {
                    CloudAdminCommon.Helper.HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.CustomPropertiesMultiEditDialog);
            }
            else
            {
                // Nothing is opened with no selection, or when the first selected node is a role
                // node rather than a property node.
                if (treeList1.Selection.Count == 0 || !(treeList1.Selection[0].Tag is INodeRoleProperties))
                {
                    return;
                }

                // The selected node's Tag is an INodeRoleProperties here, so this cast succeeds.
                CloudAdminCommon.Helper.HelpFileCaller.OpenHelpTopic((CloudAdminCommon.Helper.HelpTopicIds)((INodeRoleProperties)treeList1.Selection[0].Tag).HelpTopicId);    
            }
        }
        #endregion helpmethod

        /// <summary>
        /// Collects the distinct role ids that this item's node type offers for selection. It skips
        /// properties shown always, roles flagged NotForQuickConnect, and root-only exclusions on
        /// the credentials root. The list keeps the order in which roles are first met.
        /// </summary>
        public List<Guid> GetAllRoles()
        {
            List<Guid> roleIds = new List<Guid>();
            foreach (INodeRoleProperties roleProperty in NodeRolePropertiesAccessor.GetNodeTypeProperties(m_BaseItem.NodeTypeId))
            {
                    // Roles shown always need no choosing, so they never appear in the returned
                    // list.
                    if (roleProperty.ShowAlways)
                        continue;
                    else
                    {
                        Guid roleId = roleProperty.NodeRoleId;
                        INodeRole role = NodeRolesAccessor.GetNodeRole(roleId);
                        if (!role.NotForQuickConnect)
                        {
                            // A property flagged DoNotShowOnRootNode only removes its role when
                            // the edited item is the credentials root; on any other item it still
                            // counts.
                            if (roleProperty.DoNotShowOnRootNode &&
                                m_BaseItem.ItemId == ConnectionManager.ID_CREDENTIALS_ROOT)
                                continue;

                            // Several property pages can belong to one role, so each role id is
                            // added only once.
                            if (!roleIds.Contains(role.NodeRoleId))
                            {
                                roleIds.Add(role.NodeRoleId);
                            }
                        }
                    }     
            }
            return roleIds;
        }

        /// <summary>
        /// Both remove bar buttons get the same caption, one for default values and one for
        /// personal values.
        /// </summary>
        private void LocalizeControls()
        {
            simpleButtonCancel.Text = Resources.ButtonCancel;
            simpleButtonOK.Text = Resources.ButtonOK;
            barButtonItemRemoveDefaultValues.Caption = Resources.ButtonRemove;
            barButtonItemRemovePersonalValues.Caption = Resources.ButtonRemove;
            labelMultiEditInfos.Text = Properties.Resources.CustomProperties_MultiEditInfos;
            hyperlinkLabelControlAffectedItems.Text = Properties.Resources.CustomProperties_AffectedItems;
            checkEditMultiEditRemoveDefaultProps.Text = Properties.Resources.CustomProperties_MultiEditRemoveDefaultProps;
            checkEditMultiEditRemovePersonalProps.Text = Properties.Resources.CustomProperties_MultiEditRemovePersonalProps;
            checkEditMultiEditSetUsage.Text = Properties.Resources.CustomProperties_MultiEditSetUsage;
            checkEditMultiEditUseForAll.Text = Properties.Resources.CustomProperties_MultiEditUseForAll;
            checkEditUseForAll.Text = Properties.Resources.CustomProperties_SetUsageForAll;
        }

        /// <summary>
        /// Loads all visible node roles.
        /// </summary>
        private void LoadNodeRoleProperties()
        {
            // The tree is rebuilt from scratch, so each call drops every role node and property
            // node, including any node held in m_SecurityNode.
            treeList1.Nodes.Clear();
            // Properties are shown in the Default environment set unless the current environment
            // is a backup one, in which case the Backup set is used.
            PropertiesAllowedEnvironmentTypes allowedType = PropertiesAllowedEnvironmentTypes.Default;
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Backup)
            {
                allowedType = PropertiesAllowedEnvironmentTypes.Backup;
            }

            // Each property runs through filters in turn: mode exclusions, the connections-root
            // exclusion, the environment mask, and two ancestor-role checks. Only properties that
            // pass every filter reach AddRole.
            foreach (INodeRoleProperties roleProperty in m_NodeRoleProperties)
            {
                if (m_ProfileMode)
                {
                    // Profile mode drops the roles, connection-properties and security pages.
                    // Hiding the general section drops the base-properties, roles and security
                    // pages, and this can combine with the mode checks below.
                    if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseRoles ||
                        roleProperty.RolePropertiesId == NodeRolePropertyIds.ConnectionProperties ||
                        roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseSecurity)
                        continue;
                }
                if (m_HideGeneralSection)
                {
                    if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseProperties ||
                        roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseRoles ||
                        roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseSecurity)
                        continue;
                }

                if (m_QuickConnectMode)
                {
                    if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseRoles)
                        continue;
                    else if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseSecurity)
                        continue;
                }
                else if (m_DefaultSettingsMode)
                {
                    if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseRoles ||
                        roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseSecurity)
                        continue;
                }

                // Properties flagged DoNotShowOnRootNode are left out when the edited item is the
                // connections root.
                if (m_BaseItem.ItemId.Equals(ConnectionManager.ID_CONNECTIONS_ROOT))
                {
                    if(roleProperty.DoNotShowOnRootNode)
                        continue;
                }

                // AllowedEnvironmentTypes is a bit mask, and it must contain every bit of the
                // chosen set. For example, a property whose mask lacks the Backup bit is skipped
                // while a backup environment is current.
                if ((roleProperty.AllowedEnvironmentTypes & (int)allowedType) != (int)allowedType)
                {
                    continue;
                }

                // A property with ShowOnParentNodeRoleId is shown only if some ancestor of the
                // item carries that role. The walk starts at the parent, not the item itself.
                if (roleProperty.ShowOnParentNodeRoleId != Guid.Empty)
                {
                    Boolean ancestorHasRole = false;
                    Guid parentId = m_BaseItem.ParentItemId;

                    // In multi-edit the walk starts from the first item's parent. If there is no
                    // first item the start is Guid.Empty, so the loop never runs and the property
                    // is skipped.
                    if (m_MultiEdit)
                    {
                        if (m_MultiFirstItem != null)
                        {
                            parentId = m_MultiFirstItem.ParentItemId;
                        }
                        else
                        {
                            parentId = Guid.Empty;
                        }
                    }
                    // The walk climbs ParentItemId links until it reaches Guid.Empty or an id that
                    // DataAccessor no longer resolves; either one ends the search without a match.
                    while (!parentId.Equals(Guid.Empty))
                    {
                        IBaseItem parentBaseItem = DataAccessor.BaseItemGet(parentId);
                        if (parentBaseItem != null)
                        {
                            if (parentBaseItem.RoleIds != null)
                            {
                                if (parentBaseItem.RoleIds.Contains(roleProperty.ShowOnParentNodeRoleId))
                                {
                                    ancestorHasRole = true;
                                    break;
                                }
                            }

                            parentId = parentBaseItem.ParentItemId;
                        }
                        else
                        {
                            parentId = Guid.Empty;
                        }

                        if (parentId.Equals(Guid.Empty))
                        {
                            break;
                        }
                    }

                    if (!ancestorHasRole)
                    {
                        continue;
                    }
                }

                // This is the inverse check: a property is hidden when any ancestor carries
                // DoNotShowOnParentNodeRoleId.
                if (roleProperty.DoNotShowOnParentNodeRoleId != Guid.Empty)
                {
                    Boolean ancestorHasRole = false;
                    Guid parentId = m_BaseItem.ParentItemId;
                    // Unlike the block above, a multi-edit without a first item keeps the base
                    // item's own parent as the starting point here.
                    if (m_MultiEdit)
                    {
                        if (m_MultiFirstItem != null)
                        {
                            parentId = m_MultiFirstItem.ParentItemId;
                        }
                    }
                    while (!parentId.Equals(Guid.Empty))
                    {
                        IBaseItem parentBaseItem = DataAccessor.BaseItemGet(parentId);
                        if (parentBaseItem != null)
                        {
                            if (parentBaseItem.RoleIds != null)
                            {
                                if (parentBaseItem.RoleIds.Contains(roleProperty.DoNotShowOnParentNodeRoleId))
                                {
                                    ancestorHasRole = true;
                                    break;
                                }
                            }

                            parentId = parentBaseItem.ParentItemId;
                        }
                        else
                        {
                            parentId = Guid.Empty;
                        }

                        if (parentId.Equals(Guid.Empty))
                        {
                            break;
                        }
                    }

                    if (ancestorHasRole)
                    {
                        continue;
                    }
                }

                // AddRole also sets m_SecurityNode when this is the security page, so the
                // visibility check that follows depends on running after it.
                AddRole(roleProperty);

                Boolean activatePermissions = ConfigDataAccessor.PermissionsSettings.ActivatePermissions;
                // The security page is hidden for private items, and whenever permissions are
                // switched off in the configuration. SetNodeRole skips m_SecurityNode, so
                // activating roles later does not bring it back.
                if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseSecurity)
                {
                    if (m_BaseItem.Private || !activatePermissions)
                    {
                        if (m_SecurityNode != null)
                        {
                            m_SecurityNode.Visible = false;
                            this.HideNode(m_SecurityNode);
                            this.treeList1.FilterNodes();
                            this.treeList1.Refresh();
                        }
                    }
                }

                // Hands the base-properties control a delegate to this dialog's SetPrivatePublic
                // method.
                if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseProperties)
                {
                    ((BaseProperties)roleProperty.PropertyControl).SetPrivatePublic = new SetPrivatePublic(SetPrivatePublic);
                }

                // Any property control that implements INodeRolePropertiesBaseItemAccess receives
                // the edited item.
                if (typeof(INodeRolePropertiesBaseItemAccess).IsInstanceOfType(roleProperty.PropertyControl))
                {
                    ((INodeRolePropertiesBaseItemAccess)roleProperty.PropertyControl).BaseItem = m_BaseItem;
                }

                // The roles page gets this dialog as its IPropertiesDialogRoleAccessor.
                if (roleProperty.RolePropertiesId == NodeRolePropertyIds.BaseRoles)
                {
                    ((BaseRoles)roleProperty.PropertyControl).RoleAccessor = this;
                }
            }
        }

        /// <summary>
        /// Records a node in m_HiddenTreeListNodes at most once; the node's own Visible flag is set
        /// by the callers.
        /// </summary>
        private void HideNode(TreeListNode node)
        {
            if (!m_HiddenTreeListNodes.Contains(node))
            {
                m_HiddenTreeListNodes.Add(node);
            }
        }

        /// <summary>
        /// Drops a node from m_HiddenTreeListNodes if present. Nodes not in the list are ignored.
        /// </summary>
        private void ShowNode(TreeListNode node)
        {
            if (m_HiddenTreeListNodes.Contains(node))
            {
                m_HiddenTreeListNodes.Remove(node);
            }
        }

        /// <summary>
        /// Makes all assigned roles visible in properties dialog.
        /// </summary>
        /// <param name="assignedRoleIds">Node roles ids.</param>
        private void LoadAssignedRoles(List<Guid> assignedRoleIds)
        {
            // With no assigned roles given, only the General role is treated as assigned.
            if (assignedRoleIds == null)
            {
                assignedRoleIds = new List<Guid> { NodeRoleIds.General };
            }

            // Every top-level role node is either shown or hidden here, based on the assigned list
            // or the role's ShowAlways flag. A role left out of the list is therefore actively
            // hidden, not just left as it was.
            foreach (TreeListNode node in treeList1.Nodes)
            {
                INodeRole nodeRole = (INodeRole)node.Tag;
                Boolean active = (assignedRoleIds.Contains(nodeRole.NodeRoleId) || nodeRole.ShowAlways);
                this.SetNodeRole(nodeRole, active);
            }

            // Roles whose id has no top-level node, or that NodeRolesAccessor cannot resolve, are
            // ignored by SetNodeRole.
            foreach (Guid assignedRoleId in assignedRoleIds)
            {
                INodeRole assignedRole = NodeRolesAccessor.GetNodeRole(assignedRoleId);
                this.SetNodeRole(assignedRole, true);
            }
        }

        /// <summary>
        /// Finds the first top-level node tagged with a role of the same id, and applies the
        /// visibility to it and to all its property nodes except the security node. It keeps
        /// m_HiddenTreeListNodes in step with the change. A null role, or one with no node, changes
        /// nothing.
        /// </summary>
        public void SetNodeRole(INodeRole roleCategory, Boolean active)
        {
            if (roleCategory == null)
            {
                return;
            }

            foreach (TreeListNode roleNode in treeList1.Nodes)
            {
                INodeRole role = (INodeRole)roleNode.Tag;
                if (role.NodeRoleId == roleCategory.NodeRoleId)
                {
                    foreach (TreeListNode gridNode in roleNode.Nodes)
                    {
                        // The security node's visibility is owned by LoadNodeRoleProperties, so
                        // role activation leaves it untouched.
                        if (gridNode != m_SecurityNode)
                        {
                            gridNode.Visible = active;
                            if (active)
                            {
                                ShowNode(gridNode);
                            }
                            else
                            {
                                HideNode(gridNode);
                            }
                        }

                    }
                    roleNode.Visible = active;

                    if (active)
                    {
                        ShowNode(roleNode);
                    }
                    else
                    {
                        HideNode(roleNode);
                    }

                    // Role ids are unique among top-level nodes because AddRole reuses existing
                    // nodes, so the search can stop at the first match.
                    break;
                }
            }
        }

        /// <summary>
        /// Hides each top-level role node whose id is not in the list, unless any property of that
        /// role is marked ShowAlways. It never shows nodes, and a null list hides every role that
        /// is not shown always.
        /// </summary>
        public void RemoveNodeRolesNotActive(List<Guid> activeIds)
        {
            if (activeIds == null)
            {
                activeIds = new List<Guid>();
            }

            foreach (TreeListNode roleNode in treeList1.Nodes)
            {
                INodeRole nodeRole = (INodeRole)roleNode.Tag;
                if (!activeIds.Contains(nodeRole.NodeRoleId))
                {
                    Boolean alwaysShow = false;
                    // The ShowAlways exemption is read from m_NodeRoleProperties, not from the
                    // INodeRole in the node's Tag.
                    foreach (INodeRoleProperties prop in m_NodeRoleProperties)
                    {
                        if (prop.NodeRoleId == nodeRole.NodeRoleId)
                        {
                            if (prop.ShowAlways)
                            {
                                alwaysShow = true;
                                break;
                            }
                        }
                    }

                    if (!alwaysShow)
                    {
                        // Only the role node is hidden here; its property nodes keep their own
                        // visibility flags.
                        roleNode.Visible = false;
                        this.HideNode(roleNode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the NodeRole on dialog.
        /// </summary>
        /// <param name="role">Node role properties.</param>
        private void AddRole(INodeRoleProperties role)
        {
            // Each role gets one top-level node, shared by all of its property pages.
            TreeListNode roleNode = null;
            foreach (TreeListNode tempRolePropertiesNode in treeList1.Nodes)
            {
                if (((INodeRole)tempRolePropertiesNode.Tag).NodeRoleId == role.NodeRoleId)
                {
                    roleNode = tempRolePropertiesNode;
                    break;
                }
            }

            // When the role has no text, the node falls back to the node type's text. When the
            // role has no image, it falls back to the edited item's image.
            if (roleNode == null)
            {
                INodeRole nodeRole = NodeRolesAccessor.GetNodeRole(role.NodeRoleId);

                String text = nodeRole.Text;
                if (String.IsNullOrEmpty(text))
                {
                    text = NodeTypesAccessor.GetNodeType(m_BaseItem.NodeTypeId).Text;
                }
                roleNode = treeList1.Nodes.Add(new [] { text });
                if (nodeRole.ImageId == Guid.Empty)
                {
                    roleNode.ImageIndex = this.GetImageIndex(m_BaseItem.ImageId);
                }
                else
                {
                    roleNode.ImageIndex = this.GetImageIndex(nodeRole.ImageId);
                }

                roleNode.Tag = nodeRole;
                // New role nodes start hidden; LoadAssignedRoles or SetNodeRole decides later
                // which ones appear.
                roleNode.Visible = false;
                this.HideNode(roleNode);
            }

            // A property with neither a control nor text only ensures that its role node exists;
            // no child node is added.
            if (role.PropertyControl == null && String.IsNullOrEmpty(role.Text))
            {
                return;
            }

            TreeListNode gridNode = roleNode.Nodes.Add(new [] { role.Text });
            roleNode.Expanded = true;
            if (role.PropertyControl != null)
            {
                role.PropertyControl.Dock = DockStyle.Fill;
            }

            // Property nodes carry their INodeRoleProperties in Tag and show no image, unlike role
            // nodes, which carry an INodeRole.
            gridNode.Tag = role;
            gridNode.ImageIndex = -1;
            gridNode.SelectImageIndex = -1;

            // The security page's node is remembered so that later visibility changes can single
            // it out.
            if (role.RolePropertiesId == NodeRolePropertyIds.BaseSecurity)
            {
                m_SecurityNode = gridNode;
            }

            // A ShowAlways role is merged into the serialized BaseRoles list, so it also counts as
            // assigned in the saved data. This only happens when m_PropertiesData already holds a
            // BaseRoles entry; otherwise the merged list is discarded.
            if (role.ShowAlways)
            {
                List<Guid> propertiesRoles = this.GetBaseRolesFromProperties(m_PropertiesData);
                if (propertiesRoles == null)
                {
                    propertiesRoles = new List<Guid>();
                }

                if (!propertiesRoles.Contains(role.NodeRoleId))
                {
                    propertiesRoles.Add(role.NodeRoleId);

                    // The entry is removed and then added again after its XmlData is replaced, so
                    // it ends up at the end of m_PropertiesData.
                    PropertiesItemData roleData = m_PropertiesData.Find(cp => cp.PropertiesId == NodeRolePropertyIds.BaseRoles);
                    if (roleData != null)
                    {
                        m_PropertiesData.Remove(roleData);
                        roleData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(List<Guid>), propertiesRoles);
                        m_PropertiesData.Add(roleData);
                    }
                }
            }
        }

        /// <summary>
        /// Decides which role ids apply to the item. When its BaseRoles data is absent and the item
        /// is neither the settings item nor parentless, the roles are inherited from the parent.
        /// Otherwise they are read from m_PropertiesData, which may be null when no BaseRoles entry
        /// exists.
        /// </summary>
        private List<Guid> GetActiveRoles()
        {
            PropertiesItemUsage usage = m_PropertiesUsage.Find(cp => cp.PropertiesId == NodeRolePropertyIds.BaseRoles);
            PropertiesItemData data = m_PropertiesData.Find(cp => cp.PropertiesId == NodeRolePropertyIds.BaseRoles);
            // With no usage entry or Default usage, and no own BaseRoles data, the parent's
            // inherited roles are deserialized and returned.
            if (usage == null || usage.UsageType == PropertiesUsageTypes.Default)
            {
                if (!m_BaseItem.ItemId.Equals(ConfigDataAccessor.SettingsId))
                {
                    if (!m_BaseItem.ParentItemId.Equals(Guid.Empty))
                    {
                        if (data == null)
                        {
                            return
                                (List<Guid>)
                                    CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>),
                                                                   DataAccessor.BaseItemRolesGetInherited(m_BaseItem.ParentItemId).
                                                                       XmlData);
                        }
                    }
                }

            }
            // A non-default usage with no BaseRoles data to back it also falls back to the
            // inherited roles.
            if (usage != null && usage.UsageType != PropertiesUsageTypes.Default && data == null && !m_BaseItem.ItemId.Equals(ConfigDataAccessor.SettingsId) &&
                !m_BaseItem.ParentItemId.Equals(Guid.Empty))
            {
                // The orphan usage entry is dropped from the working list. If it existed in the
                // backup, GetUsageChanged will then report it in the remove list.
                m_PropertiesUsage.Remove(usage);
                return
                    (List<Guid>)
                        CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>),
                                                       DataAccessor.BaseItemRolesGetInherited(m_BaseItem.ParentItemId).
                                                           XmlData);
            }

            // Items with their own BaseRoles data, the settings item and top-level items all read
            // roles from the properties data.
            return GetBaseRolesFromProperties(m_PropertiesData);
        }

        /// <summary>
        /// Returns the deserialized BaseRoles id list, or null when the list holds no BaseRoles
        /// entry.
        /// </summary>
        private List<Guid> GetBaseRolesFromProperties(List<PropertiesItemData> propList)
        {
            List<Guid> baseRoles = null;
            PropertiesItemData pData = propList.Find(cp => cp.PropertiesId == NodeRolePropertyIds.BaseRoles);
            if (pData != null)
            {
                baseRoles = (List<Guid>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>),
                                                                                    pData.XmlData);
            }

            return baseRoles;
        }

        /// <summary>
        /// Caches one image-list index per image id. The first request for an id loads its SVG
        /// image, appends it to m_SvgImages and stores its position. Later requests for the same id
        /// return the stored position.
        /// </summary>
        public int GetImageIndex(Guid id)
        {
            if (m_ImageMapping.ContainsKey(id))
            {
                return m_ImageMapping[id];
            }
            else
            {
                DevExpress.Utils.Svg.SvgImage image = ImagesAccessor.GetSvgImage(id);
                m_SvgImages.Add(image);

                // The new image is last in the list, so its index is Count - 1. For example, the
                // first new id gets 0 and the second gets 1.
                Int32 index = (m_SvgImages.Count - 1);

                m_ImageMapping.Add(id, index);
                return index;
            }
        }

        /// <summary>
        /// Get the changes of the PropertiesItemUsage objects.
        /// </summary>
        /// <param name="changes">Changes.</param>
        /// <param name="removeList">Remove list.</param>
        private void GetUsageChanged(ref List<PropertiesItemUsage> changes, ref List<PropertiesItemUsage> removeList)
        {
            // Appends to the caller's lists and never clears them, so both must be non-null on
            // entry. Usages are matched on PropertiesId plus UserId. A current usage with no
            // backup match, or with a different UsageType, goes into changes; a backup usage with
            // no current match goes into removeList.
            foreach (PropertiesItemUsage usage in m_PropertiesUsage)
            {
                Boolean isNew = false;
                foreach (PropertiesItemUsage oldUsage in m_PropertiesUsageBackup)
                {
                    if (usage.PropertiesId == oldUsage.PropertiesId &&
                        usage.UserId == oldUsage.UserId)
                    {
                        // The flag marks that a backup entry with the same key was found, whether
                        // or not its usage type changed.
                        isNew = true;
                        if (usage.UsageType == oldUsage.UsageType)
                        {
                            break;
                        }
                        else
                        {
                            changes.Add(usage);
                            break;
                        }
                    }
                }
                if (!isNew)
                {
                    changes.Add(usage);
                }
            }
            // Backup usages that no longer exist in the working list are queued for removal, each
            // added once.
            foreach (PropertiesItemUsage usageBackup in m_PropertiesUsageBackup)
            {
                if (m_PropertiesUsage.Find(delegate(PropertiesItemUsage cp)
                                               {
                                                   return
                                                       cp.PropertiesId == usageBackup.PropertiesId &&
                                                       cp.UserId.Equals(usageBackup.UserId);
                                               }) == null)
                {
                    if (!removeList.Contains(usageBackup))
                    {
                        removeList.Add(usageBackup);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list with the changed properties.
        /// </summary>
        /// <returns>List with changed properitoes</returns>
        private List<PropertiesChange> DataChanged(Boolean ignoreEqualProperties)
        {
            // Builds the list of property changes by matching PropertiesId plus UserId. A new
            // entry has only newProperties, a modified one has both, and a deleted one has only
            // oldProperties. Returns null, not an empty list, when nothing changed.
            List<PropertiesChange> changes = null;
            foreach (PropertiesItemData data in m_PropertiesData)
            {
                PropertiesItemData dataBackup =
                    m_PropertiesDataBackup.Find(
                        delegate(PropertiesItemData cp)
                            {
                                return ((data.PropertiesId == cp.PropertiesId) && (data.UserId == cp.UserId));
                            });
                if (dataBackup == null)
                {
                    PropertiesChange change = new PropertiesChange();
                    change.newProperties = data;
                    if (changes == null)
                    {
                        changes = new List<PropertiesChange>();
                    }
                    // Base-properties changes are put at the front. For example, if
                    // m_PropertiesData holds X, which is new, before a changed BaseProperties, and
                    // the backup also holds a deleted Y, the result is BaseProperties, X, Y.
                    if (change.newProperties.PropertiesId == NodeRolePropertyIds.BaseProperties)
                    {
                        changes.Insert(0, change);
                    }
                    else
                    {
                        changes.Add(change);
                    }
                }
                else
                {
                    // With ignoreEqualProperties set, every entry that also exists in the backup
                    // is reported as changed, even when Equals finds no difference.
                    if (!data.Equals(dataBackup) || ignoreEqualProperties)
                    {
                        PropertiesChange change = new PropertiesChange();
                        change.oldProperties = dataBackup;
                        change.newProperties = data;
                        if (changes == null)
                        {
                            changes = new List<PropertiesChange>();
                        }
                        if (change.newProperties.PropertiesId == NodeRolePropertyIds.BaseProperties)
                        {
                            changes.Insert(0, change);
                        }
                        else
                        {
                            changes.Add(change);
                        }
                    }
                }
            }
            // Deletions are appended after all additions and modifications, and they never move to
            // the front.
            foreach (PropertiesItemData dataBackup in m_PropertiesDataBackup)
            {
                if (m_PropertiesData.Find(
                        delegate(PropertiesItemData cp)
                            {
                                return ((dataBackup.PropertiesId == cp.PropertiesId) && (dataBackup.UserId == cp.UserId));
                            }) == null)
                {
                    PropertiesChange change = new PropertiesChange();
                    change.oldProperties = dataBackup;
                    change.newProperties = null;
                    if (changes == null)
                    {
                        changes = new List<PropertiesChange>();
                    }
                    changes.Add(change);
                }
            }

            // Callers must handle a null result meaning no changes.
            return changes;
        }

        #region dialog stuff
        /// <summary>
        /// Saves the working profile data.
        /// </summary>
        /// <returns>Always true.</returns>
        private Boolean SaveWorkingProfileData()
        {
            // Runs only when multi-edit tags exist. It builds a WorkingProfileSettings from the
            // base-properties data and one detail per other tagged property page, then replaces
            // the stored profile in the configuration.
            if (m_MultiEditTags != null)
            {
                WorkingProfileSettings profile = new WorkingProfileSettings();
                PropertiesItemData data = m_PropertiesData.Find(cp => cp.PropertiesId == NodeRolePropertyIds.BaseProperties);

                BaseItem baseItem = (BaseItem) CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(BaseItem),
                                                                                         data.XmlData);
                profile.Id = baseItem.ItemId;
                profile.Name = baseItem.Text;
                if (String.IsNullOrEmpty(profile.Name))
                {
                    // A profile with empty text is given a fixed default name.
                    profile.Name = "WorkingProfile";
                }

                profile.Description = baseItem.Description;
                profile.Details.Clear();
                foreach (IPropertiesItemMultiEdit tags in m_MultiEditTags)
                {
                    data = m_PropertiesData.Find(cp => cp.PropertiesId == tags.PropertiesId);
                    // Base properties only supply the profile's id, name and description, so they
                    // get no detail entry.
                    if (tags.PropertiesId != NodeRolePropertyIds.BaseProperties)
                    {
                        WorkingProfileDetails profileDetails = new WorkingProfileDetails();
                        profileDetails.NodeRolePropertyId = tags.PropertiesId;
                        profileDetails.PropertiesXml = data.XmlData;
                        foreach (String tag in tags.MultiEditTags)
                        {
                            profileDetails.PropertyTags.Add(tag);
                        }

                        profile.Details.Add(profileDetails);
                    }
                }

                List<WorkingProfileSettings> profiles = ConfigDataAccessor.WorkingProfileSettings;
                // The profile to replace is found by m_WorkingProfileDetails.Id, while the new
                // profile's Id comes from the deserialized BaseItem.
                WorkingProfileSettings existingData = profiles.Find(cp => m_WorkingProfileDetails.Id == cp.Id);
                if (existingData != null)
                {
                    profiles.Remove(existingData);
                }
                profiles.Add(profile);
                // The modified list is assigned back through the property, so the configuration
                // accessor receives the whole updated list.
                ConfigDataAccessor.WorkingProfileSettings = profiles;
            }
            return true;
        }
        #endregion dialog stuff
    }
}
