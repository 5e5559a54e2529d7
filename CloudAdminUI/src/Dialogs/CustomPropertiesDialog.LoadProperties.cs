/*
 * Fills the property control of the page selected in the tree, handles the OK button, gives
 * callers a Save entry point and controls which tree nodes can take focus. LoadProperties
 * deserializes stored, inherited or default XML into the page's control, chosen by the usage mode.
 * It then derives the control's ReadOnly state from the security flags, the item's Private flag
 * and the quick-connect and multi-edit modes. Both the OK button and Save call
 * SavePropertiesToCache before SaveData, so edits on the visible page are included in
 * m_PropertiesData. Focus changes also cache the page before another page loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList;
using DevExpress.Utils;

using CloudAdminAPI;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Security;
using CloudAdminUI.Helper;
using CommonHelper.Helper;
using DevExpress.XtraTreeList.Menu;

namespace CloudAdminUI.Dialogs
{
    public partial class CustomPropertiesDialog : XtraForm, IPropertiesDialogRoleAccessor,
        ICustomPropertiesDialogSave, ICustomPropertiesDialogSetTitle
    {
        /// <summary>
        /// Reads the page from the Tag of the first selected tree node. The usage decides the data
        /// source: inherited data for Inherit, otherwise the stored record with a fallback to
        /// defaults.
        /// </summary>
        void LoadProperties(PropertiesUsageTypes usage)
        {
            // Whatever this flag holds at the end is assigned to the control's ReadOnly property
            // in the non-inherit branch.
            var disableSaveButton = false;

            var nodeRole = (INodeRoleProperties)treeList1.Selection[0].Tag;
            // Guid.Empty selects the shared record and the current user's id selects the personal
            // one. Lookups match both PropertiesId and UserId, so one page can hold a shared entry
            // and a personal entry side by side.
            var userId = Guid.Empty;

            if (usage == PropertiesUsageTypes.Personal)
                userId = DataAccessor.UserId;

            // Returns without touching any state when the page has no control.
            if (nodeRole.PropertyControl == null)
                return;

            if (m_MultiEdit)
            {
                // Multi-edit tags are stored per page and user. When there is no entry, an empty
                // tag list is applied.
                var storedMultiEditTag = m_MultiEditTags.Find(cp => cp.PropertiesId == nodeRole.RolePropertiesId && cp.UserId == userId);
                List<string> multiEditTags = null;

                if (storedMultiEditTag == null)
                    multiEditTags = new List<string>();
                else
                    multiEditTags = storedMultiEditTag.MultiEditTags;

                // The base properties page skips the tags when working profile details are
                // present.
                if (m_WorkingProfileDetails == null || nodeRole.RolePropertiesId != BaseIds.NodeRolePropertyIds.BaseProperties)
                    MultiEditHelper.SetMultiEditTags((Control)nodeRole.PropertyControl, multiEditTags);
            }

            var assignedRoles = new List<Guid>();
            // An inherited page is always read-only and shows m_CurrentInheritedData, deserialized
            // with the page's own data type.
            if (usage == PropertiesUsageTypes.Inherit)
            {
                nodeRole.PropertyControl.ReadOnly = true;
                if (nodeRole.PropertyControl is IPropertiesControlItemUsage ipciuInherited)
                    ipciuInherited.CurrentUsageSelection = PropertiesUsageTypes.Inherit;
                nodeRole.PropertyControl.Properties = SerializerFunctions.GetObjectFromXmlString(nodeRole.PropertyDataType, m_CurrentInheritedData);


                if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles)
                {
                    if (!m_MultiEdit)
                    {
                        // On the roles page the inherited data is a list of role ids, and the
                        // dialog's role nodes are rebuilt from it.
                        assignedRoles = (List<Guid>)SerializerFunctions.GetObjectFromXmlString(nodeRole.PropertyDataType, m_CurrentInheritedData);

                        LoadAssignedRoles(assignedRoles);
                        RemoveNodeRolesNotActive(assignedRoles);
                    }
                }
            }
            else
            {
                // This stays null when nothing is stored yet for this page and user.
                var pidProperties = m_PropertiesData.Find(cp => cp.PropertiesId == nodeRole.RolePropertiesId
                    && cp.UserId == userId);

                if (nodeRole.PropertyControl is IPropertiesItemCreate ipicCreate)
                    ipicCreate.CreateItem = m_CreateItem;

                if (nodeRole.PropertyControl is IPropertiesControlItemUsage ipciu)
                    ipciu.CurrentUsageSelection = usage;

                if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseProperties)
                {
                    // The previous flag value is restored, not reset to false. A load that was
                    // already running as a code-driven change therefore keeps the flag set.
                    var nodeChangedByCodeBackup = m_NodeChangedByCode;
                    m_NodeChangedByCode = true;
                    // With no stored record, an empty string is deserialized.
                    nodeRole.PropertyControl.Properties = SerializerFunctions.GetObjectFromXmlString(typeof(BaseItem), pidProperties == null ? string.Empty : pidProperties.XmlData);
                    m_NodeChangedByCode = nodeChangedByCodeBackup;

                    if (nodeRole.PropertyControl != null && m_SecurityReadOnly && !m_CreateItem)
                        nodeRole.PropertyControl.ReadOnly = true;
                }
                else if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles)
                {
                    if (!m_MultiEdit)
                    {
                        var selectedRoleNode = treeList1.Selection[0];
                        var rolesControl = (BaseRoles)nodeRole.PropertyControl;
                        rolesControl.LoadRoles();

                        // The role list comes from the first source that applies: the stored
                        // record; an empty list for an item with no parent; or the roles inherited
                        // from the parent item. The roles inherited for the node type are then
                        // merged in.
                        if (pidProperties != null)
                            assignedRoles = (List<Guid>)SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), pidProperties.XmlData);
                        else if (m_BaseItem.ParentItemId.Equals(Guid.Empty))
                            assignedRoles = new List<Guid>();
                        else
                            assignedRoles = (List<Guid>)SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), DataAccessor.BaseItemRolesGetInherited(m_BaseItem.ParentItemId).XmlData);

                        assignedRoles = DataAccessor.AddInheritedRolesToList(m_BaseItem.ItemId, m_BaseItem.NodeTypeId, NodeRolePropertiesAccessor.GetNodeTypeProperties(m_BaseItem.NodeTypeId), assignedRoles);

                        // These calls change the tree's nodes, so the selected node captured above
                        // is selected again afterwards. m_NodeChangedByCode is set meanwhile so
                        // that handlers can tell this change apart from a user's change.
                        LoadAssignedRoles(assignedRoles);
                        RemoveNodeRolesNotActive(assignedRoles);

                        nodeRole.PropertyControl.Properties = assignedRoles;

                        m_NodeChangedByCode = true;
                        treeList1.ClearSelection();
                        treeList1.SelectNode(selectedRoleNode);
                        m_NodeChangedByCode = false;
                    }
                }
                else
                {
                    // If there is no stored record, or it deserializes to null, the default data
                    // is used. The default is matched on page id only, not on user.
                    object propertiesObject = pidProperties == null ? null : SerializerFunctions.GetObjectFromXmlString(nodeRole.PropertyDataType, pidProperties.XmlData);

                    if (propertiesObject == null)
                    {
                        var propertiesObjectData = m_DefaultPropertiesData.Find(cp => cp.PropertiesId == nodeRole.RolePropertiesId);
                        propertiesObject = propertiesObjectData == null ? null : SerializerFunctions.GetObjectFromXmlString(nodeRole.PropertyDataType, propertiesObjectData.XmlData);
                    }

                    // For usages other than Default and Personal, the control's Properties is not
                    // assigned in this branch.
                    if (usage == PropertiesUsageTypes.Default)
                    {
                        nodeRole.PropertyControl.Properties = propertiesObject;
                        disableSaveButton = false;
                        
                        if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles)
                            assignedRoles = (List<Guid>)propertiesObject;
                        
                    }
                    else if (usage == PropertiesUsageTypes.Personal)
                    {
                        nodeRole.PropertyControl.Properties = propertiesObject;
                        disableSaveButton = false;
                    }
                }

                // For shared usage, the page is read-only only when m_SecurityReadOnly is set, the
                // item is not being created and the item is not private.
                if (usage != PropertiesUsageTypes.Personal)
                {
                    if (nodeRole.PropertyControl != null && m_SecurityReadOnly && !m_CreateItem && !m_BaseItem.Private)
                        disableSaveButton = true;

                    // The security page additionally requires the SecurityItemAdmin right, and a
                    // missing right can only make the page read-only.
                    if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseSecurity)
                        disableSaveButton = disableSaveButton || !DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityItemAdmin);

                    if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.CredAssignment)
                    {
                        if (usage == PropertiesUsageTypes.Default)
                        {
                            // While creating, the check runs against the parent item. A private
                            // item always allows the change. Example: a non-private parent without
                            // ChangeOfDefaultCreds makes the page read-only.
                            bool canChangeDefaultCreds;
                            if (m_CreateItem)
                            {
                                canChangeDefaultCreds = DataAccessor.SecurityItemIsAllowedForIdent(m_ParentBaseItem, SecurityIdents.ChangeOfDefaultCreds);
                                if (m_ParentBaseItem.Private)
                                    canChangeDefaultCreds = true;
                            }
                            else
                            {
                                canChangeDefaultCreds = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.ChangeOfDefaultCreds);
                                if (m_BaseItem.Private)
                                    canChangeDefaultCreds = true;
                            }

                            if (!canChangeDefaultCreds)
                                disableSaveButton = true;
                        }

                        // Quick-connect and multi-edit make the credentials page editable,
                        // overriding the checks above.
                        if (m_QuickConnectMode || m_MultiEdit)
                            disableSaveButton = false;
                    }
                }
                else if (nodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.CredAssignment)
                {
                    bool canChangePersonalCreds;
                    if (m_CreateItem)
                    {
                        canChangePersonalCreds = DataAccessor.SecurityItemIsAllowedForIdent(m_ParentBaseItem, SecurityIdents.ChangeOfPersonalCreds);
                        if (m_ParentBaseItem.Private)
                            canChangePersonalCreds = true;
                    }
                    else
                    {
                        canChangePersonalCreds = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.ChangeOfPersonalCreds);
                        if (m_BaseItem.Private)
                            canChangePersonalCreds = true;
                    }

                    if (m_QuickConnectMode || m_MultiEdit)
                        disableSaveButton = false;
                    else
                        disableSaveButton = !canChangePersonalCreds;
                }
                else if (nodeRole.PropertyControl != null && m_SecurityReadOnlyPersonal && !m_CreateItem && !m_BaseItem.Private)
                    disableSaveButton = true;

                if (nodeRole.PropertyControl != null)
                    nodeRole.PropertyControl.ReadOnly = disableSaveButton;
            }

            // Any exception raised while setting password-char fields is ignored, so the page
            // still loads.
            if (m_ExtendedPasswordCharCheck)
            {
                try
                {
                    ExtendedPropertiesEditHelper.SetPasswordCharFields((Control)nodeRole.PropertyControl, m_ExtendedPasswordCharFields);
                }
                catch (Exception) { }
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // The visible page is cached first so that its current edits reach m_PropertiesData
            // before the save or the connection build.
            SavePropertiesToCache();
            
            if (m_QuickConnectMode)
            {
                // In quick-connect mode the item is saved only when the settings ask for full
                // connection properties. The dialog then connects and closes with OK, whatever the
                // result of the save.
                if (ConfigDataAccessor.QuickConnectSettings.SaveFullConnProps)
                    SaveData(true);

                var connParams = PropertiesHelper.ConvertPropertiesListToConnectionParameter(m_PropertiesData);

                // The destination is split on single spaces, and one parameter object is changed
                // and passed to Connect once per host. For example, "hostA hostB" results in two
                // Connect calls, each with its own Destination and Text.
                var connHosts = connParams.ConnectionProperties.Destination.Trim().Split(' ');
                foreach (var connHost in connHosts)
                {
                    connParams.ConnectionProperties.Destination = connHost;
                    connParams.BaseItem.Text = connHost;

                    // ShowInTab always chooses Tab. Without a tab, AutoSize chooses Container and
                    // no AutoSize chooses Window.
                    if (connParams.DisplayProperties.AutoSize && !connParams.DisplayProperties.ShowInTab)
                        connParams.ConnPlace = ConnectionPlace.Container;
                    else if (!connParams.DisplayProperties.AutoSize && !connParams.DisplayProperties.ShowInTab)
                        connParams.ConnPlace = ConnectionPlace.Window;
                    else if (connParams.DisplayProperties.ShowInTab)
                        connParams.ConnPlace = ConnectionPlace.Tab;

                    // Credentials are resolved only when a non-empty credentials id is set.
                    // Otherwise CredentialsParameter is left unchanged.
                    if (connParams.ConnectionCredentialsProperties != null && !connParams.ConnectionCredentialsProperties.CredentialsId.Equals(Guid.Empty))
                        connParams.CredentialsParameter = StandardItemHelper.GetCredentials(connParams.ConnectionCredentialsProperties.CredentialsId);

                    connParams.QuickConnect = true;
                    ConnectionManagerAccessor.ConnectionManager.Connect(connParams);
                }

                DialogResult = DialogResult.OK;
                return;
            }

            // A failed save closes the dialog with Cancel instead of OK.
            if (!SaveData(false))
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Caches the visible page and saves. After a successful save m_CreateItem is cleared, so
        /// later loads treat the item as existing and run their security checks against it rather
        /// than its parent.
        /// </summary>
        public bool Save(bool closePropertiesDialog, bool saveAllWithoutChanges)
        {
            SavePropertiesToCache();

            var saved = SaveData(saveAllWithoutChanges);

            if (saved)
                m_CreateItem = false;

            // Gives the last selected control the current m_BaseItem, when that control implements
            // the base-item access interface.
            if (m_LastSelectedPropertyControl != null && typeof(INodeRolePropertiesBaseItemAccess).IsInstanceOfType(m_LastSelectedPropertyControl.PropertyControl))
                ((INodeRolePropertiesBaseItemAccess)m_LastSelectedPropertyControl.PropertyControl).BaseItem = m_BaseItem;

            if (closePropertiesDialog)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            return saved;
        }

        private void TreeList1_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (e.Node == null)
                return;

            // A node with children is a group and has no page of its own.
            var nodeIsGroup = e.Node.Nodes != null && e.Node.Nodes.Count > 0;

            //Not allowed to select a node, that has subnodes
            if (nodeIsGroup)
            {
                e.CanFocus = false;
                // Focus is refused here, and the first child is focused later through BeginInvoke,
                // after this focus event has finished.
                this.BeginInvoke((Action)(() => { treeList1.FocusedNode = e.Node.Nodes[0]; }));
            }
            else
                SavePropertiesToCache();
        }
    }
}
