/*
 * Reacts to a selection change in the properties tree. It puts the selected node's property
 * control into the detail panel, then works out which of the Inherit, Personal and Default usage
 * buttons are enabled and visible. That depends on the node's allowed usage type, the environment
 * type and security rights. It then appends a state suffix to each button caption, chooses the
 * active usage through SetButtons, and fills the use-for-all and multi-edit controls. The handler
 * reads and updates form state shared with the rest of the partial class, including
 * m_PropertiesUsage, m_PropertiesData, m_CurrentInheritedData and m_DoNotSaveUsage.
 * GetPropertyUsageFromActiveButton reads the active usage back from the button Tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Resources = CloudAdminUI.Properties.Resources;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Config;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI;
using CloudAdminCommon.Dialogs;
using CommonUIHelper.KeyValue;
using CloudAdminCommon.Access;
using CloudAdminResources;
using DevExpress.XtraTreeList.Nodes;
using CloudAdminUI.Dialogs;
using CloudAdminCommon.Security;
using CloudAdminCommon;
using CloudAdminCommon.Helper;
using System.Timers;
using DevExpress.XtraGrid.Views.Grid;
using PlugInSync;
using CommonUIHelper;

namespace CloudAdminUI.Dialogs
{
	/// <summary>
	/// Dialog
	/// zum Anzeigen und Ändern aller Eigenschaften
	/// </summary>
	public partial class CustomPropertiesDialog : XtraForm, IPropertiesDialogRoleAccessor, ICustomPropertiesDialogSave, ICustomPropertiesDialogSetTitle
	{
		#region Events

		/// <summary>
		/// Runs the whole button and usage evaluation again on every user selection, so any button
		/// state set here is rebuilt from scratch each time and must not depend on values left over
		/// from the previous node.
		/// </summary>
		private void TreeList1_SelectionChanged(object sender, EventArgs e)
		{
			// Selections made by code set m_NodeChangedByCode, so this rebuild is skipped while
			// the tree is being moved programmatically.
			if (m_NodeChangedByCode)
			{
				return;
			}

			if (this.treeList1.Selection.Count == 0)
			{
				return;
			}

			// Reset before evaluation; later branches set it to true only when a button is enabled
			// just to display data the user may not change, so that usage is not saved.
			m_DoNotSaveUsage = false;
		

			// Set in the roles branch when the user lacks role rights; it is then used after the
			// default data lookup to turn Default or Inherit back off.
			bool disableDefault = false;

			IPropertiesItemData personalData = null;
			IPropertiesItemData defaultData = null;

			// Only child nodes are evaluated: a root node has no ParentNode, so the header text
			// (parent caption plus node caption) cannot be built.
			if (this.treeList1.Selection[0] == null || this.treeList1.Selection[0].ParentNode == null)
			{
				return;
			}

			this.labelControlHeader.Text = this.treeList1.Selection[0].ParentNode.GetDisplayText("treeListColumn1") + " - " + this.treeList1.Selection[0].GetDisplayText("treeListColumn1");

			// Nodes without an INodeRoleProperties Tag have no property control, so the panel is
			// emptied and all button states are left untouched.
			if (!(this.treeList1.Selection[0].Tag is INodeRoleProperties))
			{
				this.panelDetailControl.Controls.Clear();
				return;
			}

			INodeRoleProperties currentNodeRole = (INodeRoleProperties)this.treeList1.Selection[0].Tag;

			PropertiesItemUsage activeUsageData;
			PropertiesItemUsage activeUsageGlobalData;

			// The control is swapped and wired only when a different node is selected; reselecting
			// the same node keeps the hosted control and avoids subscribing OKEnabled a second
			// time.
			if (currentNodeRole != this.m_LastSelectedPropertyControl)
			{
				this.m_LastSelectedPropertyControl = currentNodeRole;

				this.panelDetailControl.Controls.Clear();
				this.panelDetailControl.Controls.Add((Control)currentNodeRole.PropertyControl);

				// Each optional interface is checked separately, so a property control receives
				// only the callbacks and mode flags it implements.
				if (currentNodeRole.PropertyControl is ICustomPropertiesDialogOKEnabled)
					((ICustomPropertiesDialogOKEnabled)currentNodeRole.PropertyControl).OKEnabled += new CustomPropertiesDialogOKEnabled(OKButtonEnabled);

				if (currentNodeRole.PropertyControl is IPropertiesItemAccessSave)
					((IPropertiesItemAccessSave)currentNodeRole.PropertyControl).SaveOperator = this;

				if (currentNodeRole.PropertyControl is IPropertiesItemSetTitle)
					((IPropertiesItemSetTitle)currentNodeRole.PropertyControl).SetTitleOperator = this;

				if (currentNodeRole.PropertyControl is IPropertiesControlMultiEditMode)
					((IPropertiesControlMultiEditMode)currentNodeRole.PropertyControl).MultiEdit = m_MultiEdit;

				// The first item's id is passed only when multi-edit has a first item; otherwise
				// the control keeps whatever id it had.
				if (currentNodeRole.PropertyControl is IPropertiesControlMultiEditItemId && m_MultiFirstItem != null)
				{
					((IPropertiesControlMultiEditItemId)currentNodeRole.PropertyControl).MultiEditItemId = m_MultiFirstItem.ItemId;
				}

				if (currentNodeRole.PropertyControl is IPropertiesControlWorkingProfileMode)
					((IPropertiesControlWorkingProfileMode)currentNodeRole.PropertyControl).WorkingProfileMode = m_WorkingProfileDetails != null;

				if ((m_DefaultSettingsMode || m_QuickConnectMode) && currentNodeRole.PropertyControl is IPropertiesControlSettingsMode)
					((IPropertiesControlSettingsMode)currentNodeRole.PropertyControl).SettingsMode = true;
				
				// Base properties in working profile mode skip the column and checkbox layout;
				// every other case adjusts it, for example the first column becomes 50 wide in
				// multi-edit and 35 otherwise.
				if (currentNodeRole.RolePropertiesId != BaseIds.NodeRolePropertyIds.BaseProperties || m_WorkingProfileDetails == null)
				{
					if (panelDetailControl.Controls.Count > 0)
					{
						if (panelDetailControl.Controls[0] is DevExpress.Utils.Layout.TablePanel)
						{
							tablePanel1.Columns[0].Width = m_MultiEdit ? 50 : 35;
						}
						MultiEditHelper.SetMultiEditCheckBoxes(panelDetailControl.Controls[0], m_MultiEdit);
					}
				}
			}


			// Default starts disabled and is re-enabled only by the usage type or by the
			// special-case branches below.
			this.dropDownButtonDefault.Enabled = false;

			// First pass: the allowed usage type sets the basic Inherit and Personal states;
			// OnlyPersonal sends the choice to Default in the CloudAdmin environment and to
			// Personal elsewhere.
			if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.None)
			{
				this.simpleButtonInherit.Enabled = false;
				this.dropDownButtonPersonal.Enabled = false;
			}
			else if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyPersonal)
			{
				if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.CloudAdmin)
				{
					this.dropDownButtonDefault.Enabled = true;
					this.simpleButtonInherit.Enabled = false;
					this.dropDownButtonPersonal.Enabled = false;
				}
				else
				{
					this.dropDownButtonDefault.Enabled = false;
					this.simpleButtonInherit.Enabled = false;
					this.dropDownButtonPersonal.Enabled = true;
				}
			}
			else if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyInherited)
			{
				this.simpleButtonInherit.Enabled = true;
				this.dropDownButtonPersonal.Enabled = false;
			}
			else if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalAndInherited)
			{
				this.simpleButtonInherit.Enabled = true;
				this.dropDownButtonPersonal.Enabled = true;
			}
			else if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalOnAssignment)
			{
				this.simpleButtonInherit.Enabled = false;
				this.dropDownButtonPersonal.Enabled = true;
			}


			// An item with no parent has nothing to inherit from, whatever the usage type allows.
			if (this.m_BaseItem.ParentItemId == Guid.Empty)
			{
				this.simpleButtonInherit.Enabled = false;
			}

			// Personal stays enabled only if the user has the "_EditPer_" right; when creating,
			// the right is checked on the parent because the new item does not exist yet.
			if (this.dropDownButtonPersonal.Enabled)
			{
				if (this.m_CreateItem)
				{
					if (!DataAccessor.SecurityItemIsAllowedForIdent(this.m_ParentBaseItem, "_EditPer_"))
					{
						this.dropDownButtonPersonal.Enabled = false;
					}
				}
				else
				{
					if (!DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, "_EditPer_"))
					{
						this.dropDownButtonPersonal.Enabled = false;
					}
				}
			}

			// Captions are reset to their base text here because the code below appends a suffix
			// with +=; without the reset, suffixes would pile up on each selection.
			this.simpleButtonInherit.Text = Resources.Properties_InheritedValues;
			this.dropDownButtonPersonal.Text = Resources.Properties_PersonalValues;
			this.dropDownButtonDefault.Text = Resources.Properties_DefaultValues;


			// Umbau für Spezialfall privates Objekt
			if (this.m_BaseItem.Private && currentNodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.OnlyPersonal)
			{
				// Private items normally hide Personal; in multi-edit it stays visible outside the
				// CloudAdmin environment, and OnlyPersonal nodes are excluded from this rule.
				if (this.m_MultiEdit)
				{
					this.dropDownButtonPersonal.Visible = EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.CloudAdmin;
				}
				else
				{
					this.dropDownButtonPersonal.Enabled = false;
					this.dropDownButtonPersonal.Visible = false;
				}
			}
			else
			{
				this.dropDownButtonPersonal.Visible = EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.CloudAdmin;
			}

			// Any usage entry for this properties id, whichever user it belongs to.
			activeUsageData = m_PropertiesUsage.Find(cp => (cp.PropertiesId == currentNodeRole.RolePropertiesId));

			// determines wether use for all checkbox should be on even if no usage brief is present
			activeUsageGlobalData = m_PropertiesUsage.Find(cp => (cp.PropertiesId == currentNodeRole.RolePropertiesId && cp.UserId.Equals(Guid.Empty)));
			

			// Sonderfall Security, Rollen und CredAssignment
			bool disableAll = false;

			// Security node: disableAll holds the SecurityItemAdmin right, which is used at the
			// end of the method to override the Inherit and Default states.
			if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseSecurity)
			{
				disableAll = DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityItemAdmin);

				this.dropDownButtonDefault.Enabled = true;
			}
			else if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.CredAssignment)
			{
				// Cred assignment: the ChangeOfCreds right gates Inherit, Default and a visible
				// Personal button together.
				bool credRights = false;

				if (this.m_CreateItem)
				{
					credRights = DataAccessor.SecurityItemIsAllowedForIdent(this.m_ParentBaseItem, SecurityIdents.ChangeOfCreds);

					// A private parent or item grants cred rights without checking.
					if (this.m_ParentBaseItem.Private)
					{
						credRights = true;  // Alles ist erlaubt
					}
				}
				else if (this.m_MultiEdit)
				{
					// In multi-edit the right is granted if at least one affected item allows it;
					// with no list of affected items it stays false.
					credRights = false;
					if (this.m_MultiEditAffectedItemsIds != null)
					{
						foreach (Guid id in this.m_MultiEditAffectedItemsIds)
						{
							if (DataAccessor.SecurityItemIsAllowedForIdent(DataAccessor.BaseItemGet(id), SecurityIdents.ChangeOfCreds))
							{
								credRights = true;
							}
						}
					}
				}
				else
				{
					credRights = DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, SecurityIdents.ChangeOfCreds);

					if (this.m_BaseItem.Private)
					{
						credRights = true;  // Alles ist erlaubt
					}
				}

				// Inherit also requires a parent id, the same rule as for a parentless item above.
				this.simpleButtonInherit.Enabled = credRights && !this.m_BaseItem.ParentItemId.Equals(Guid.Empty);
				this.dropDownButtonDefault.Enabled = credRights;

				if (this.dropDownButtonPersonal.Visible)
				{
					this.dropDownButtonPersonal.Enabled = credRights;
				}
			}
			else if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles)
			{
				// Roles: ChangeOfRoles gates Inherit and Default; private items grant the right
				// only when the item already exists, not when it is being created.
				bool roleRights;

				if (this.m_CreateItem)
				{
					roleRights = DataAccessor.SecurityItemIsAllowedForIdent(this.m_ParentBaseItem, SecurityIdents.ChangeOfRoles);
				}
				else
				{
					roleRights = DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, SecurityIdents.ChangeOfRoles);

					if (this.m_BaseItem.Private)
					{
						roleRights = true;  // Alles ist erlaubt
					}
				}

				this.simpleButtonInherit.Enabled = roleRights && !this.m_BaseItem.ParentItemId.Equals(Guid.Empty);
				this.dropDownButtonDefault.Enabled = roleRights;

				// Without role rights, Default is kept enabled only so that the default data block
				// below runs; disableDefault then disables Default when no default data exists, or
				// disables Inherit when it does.
				if (!roleRights)
				{
					disableDefault = true;
					this.dropDownButtonDefault.Enabled = true;
				}
			}
			else
			{
				// All other nodes: Default is enabled unless the node is OnlyPersonal, which
				// already set it by environment.
				if (currentNodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.OnlyPersonal)
				{
					this.dropDownButtonDefault.Enabled = true;
				}

				// When editing one existing item, neither branch below runs, so perRights stays
				// false and only the earlier "_EditPer_" check decides Personal.
				bool perRights = false;

				if (this.m_CreateItem)
				{
					perRights = DataAccessor.SecurityItemIsAllowedForIdent(this.m_ParentBaseItem, "_EditPer_");

					if (this.m_ParentBaseItem.Private)
					{
						perRights = true;  // Alles ist erlaubt
					}
				}
				else if (this.m_MultiEdit)
				{
					perRights = false;
					if (this.m_MultiEditAffectedItemsIds != null)
					{
						foreach (Guid id in this.m_MultiEditAffectedItemsIds)
						{
							if (DataAccessor.SecurityItemIsAllowedForIdent(DataAccessor.BaseItemGet(id), "_EditPer_"))
							{
								perRights = true;
							}
						}
					}
				}

				// For OnlyPersonal, PersonalAndInherited and PersonalOnAssignment the rights check
				// opens the personal button. This overrides the earlier "_EditPer_" checks.
				if (perRights && (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyPersonal || currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalAndInherited ||
					currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalOnAssignment))
				{
					this.dropDownButtonPersonal.Enabled = true;
				}
			}

			// The inherited value is looked up when Inherit is enabled, or when the usage type
			// allows inheritance even though rights have disabled the button.
			if (simpleButtonInherit.Enabled || currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalAndInherited || currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyInherited)
			{
				// Unterscheidung Properties, Rollen, Security
				ActiveDataForItemProperties newActiveData;

				// Roles, security and ordinary properties each have their own lookup for the
				// parent's active data.
				if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles)
				{
					newActiveData = DataAccessor.BaseItemRolesGetInherited(m_BaseItem.ParentItemId);
				}
				else if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseSecurity)
				{
					newActiveData = DataAccessor.GetActiveSecurityAssignmentsForItem(m_BaseItem.ParentItemId);
				}
				else
				{
					newActiveData = DataAccessor.GetActiveDataForItemProperties(m_BaseItem.ParentItemId, currentNodeRole.RolePropertiesId);
				}

				// A found value adds the name of the item it comes from to the Inherit caption and
				// is stored in m_CurrentInheritedData, which the final fallback reads.
				if (newActiveData != null && !this.m_BaseItem.ParentItemId.Equals(Guid.Empty))
				{
					this.simpleButtonInherit.Text += String.Format(Resources.Properties_InheritedItem, newActiveData.BaseItem.Text);
					m_CurrentInheritedData = newActiveData.XmlData;
				}
				else
				{
					// Cleared so that the fallback below cannot show the previous node's inherited
					// data.
					m_CurrentInheritedData = String.Empty;
					this.simpleButtonInherit.Text += Resources.Properties_DataNotPossible;
					this.simpleButtonInherit.Enabled = false;
				}
			}
			else
			{
				this.simpleButtonInherit.Text += Resources.Properties_DataNotPossible;
			}


			// Autoerkennung, wenn es bereits vorhanden ist
			if (this.dropDownButtonPersonal.Enabled)
			{
				// Personal data is an entry for this properties id with a non-empty UserId;
				// default data uses Guid.Empty as UserId.
				personalData = m_PropertiesData.Find(cp => (cp.PropertiesId == currentNodeRole.RolePropertiesId) && (!Guid.Empty.Equals(cp.UserId)));

				if (personalData == null)
				{
					// Common profile settings count as existing on the client even with no
					// personal entry.
					if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.ProfileSettings_Common && EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Client)
					{
						this.dropDownButtonPersonal.Text += Resources.Properties_DataExists;
					}
					else
					{
						this.dropDownButtonPersonal.Text += Resources.Properties_DataNotDefined;
					}
				}
				else
				{
					this.dropDownButtonPersonal.Text += Resources.Properties_DataExists;
				}

				// Removing personal values needs both a personal entry and the "_EditPer_" right
				// on the item.
				this.barButtonItemRemovePersonalValues.Enabled = personalData != null && DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, "_EditPer_");
			}
			else
			{
				this.dropDownButtonPersonal.Text += Resources.Properties_DataNotPossible;
			}
	
			// Prüfung Defaultbutton aktiv
			bool defaultUsedForAll = false;

			// The default block also runs when Default is disabled but a global usage entry
			// already selects Default.
			if (this.dropDownButtonDefault.Enabled || (activeUsageGlobalData != null && activeUsageGlobalData.UsageType == PropertiesUsageTypes.Default))
			{
				defaultUsedForAll = activeUsageGlobalData != null && activeUsageGlobalData.UsageType == PropertiesUsageTypes.Default;
				defaultData = m_PropertiesData.Find(cp => (cp.PropertiesId == currentNodeRole.RolePropertiesId) && Guid.Empty.Equals(cp.UserId));

				if (defaultData == null)
				{
					if (disableDefault)
					{
						this.dropDownButtonDefault.Enabled = false;
					}
					if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.ProfileSettings_Common && EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.CloudAdmin)
					{
						this.dropDownButtonDefault.Text += Resources.Properties_DataExists;
					}
					else
					{
						this.dropDownButtonDefault.Text += Resources.Properties_DataNotDefined;
					}
				}
				else
				{
					this.dropDownButtonDefault.Text += Resources.Properties_DataExists;

					if (disableDefault)
					{
						this.simpleButtonInherit.Enabled = false;
					}
				}

				// Default values cannot be removed for base properties and need the "_Edit_"
				// right.
				this.barButtonItemRemoveDefaultValues.Enabled = defaultData != null && currentNodeRole.RolePropertiesId != BaseIds.NodeRolePropertyIds.BaseProperties && DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, "_Edit_");
			}
			else
			{
				this.dropDownButtonDefault.Text += Resources.Properties_DataNotPossible;
			}


			// Hinzufügen Section Anzeigen/Ändern für alle Kunden
			bool showUseForAll = !this.m_BaseItem.Private && !this.m_MultiEdit && EnvironmentAccessor.CurrentEnvironment.EnvironmentType != EnvironmentTypes.CloudAdmin;
			this.checkEditUseForAll.Visible = showUseForAll;
			this.tablePanelUsage.Rows[0].Visible = showUseForAll;
			// When use-for-all is hidden, the usage panel shrinks by the height of that row.
			this.tablePanelUsage.Height = usagePanelHeight - (showUseForAll ? 0 : useForAllHeight);

			// UseForAll
			this.checkEditUseForAll.Enabled = !currentNodeRole.OnlyUseForAll && currentNodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.None && DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, SecurityIdents.SetUseForAll);
			// Checked when a global entry exists, or when the node forces use-for-all or allows no
			// usage at all.
			this.checkEditUseForAll.Checked = activeUsageGlobalData != null || currentNodeRole.OnlyUseForAll || currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.None;

			// UseForAll für Berechtigung entfernen
			if (activeUsageData != null && !defaultUsedForAll)
			{
				if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.CredAssignment && !DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, SecurityIdents.ChangeOfCreds))
				{
					this.m_PropertiesUsage.Remove(activeUsageData);
					activeUsageData = null;
				}

				if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseRoles && !DataAccessor.SecurityItemIsAllowedForIdent(this.m_BaseItem, SecurityIdents.ChangeOfRoles))
				{
					this.m_PropertiesUsage.Remove(activeUsageData);
					activeUsageData = null;
				}

				if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseSecurity && !DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.SecurityItemAdmin))
				{
					this.m_PropertiesUsage.Remove(activeUsageData);
					activeUsageData = null;
				}

			}

			// OnlyPersonal always uses a synthetic entry: Default in CloudAdmin and Personal
			// elsewhere, matching the button states set earlier.
			if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyPersonal)
			{
				activeUsageData = new PropertiesItemUsage();
				if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.CloudAdmin)
				{
					activeUsageData.UsageType = PropertiesUsageTypes.Default;
				}
				else
				{
					activeUsageData.UsageType = PropertiesUsageTypes.Personal;
				}
			}

			// Priority of the active usage: a usage entry, then enabled personal data, then
			// default data, then Inherit, then the fallback.
			if (activeUsageData != null)
			{
				this.SetButtons(activeUsageData.UsageType);
			}
			else if (this.dropDownButtonPersonal.Enabled && personalData != null)
			{
				this.SetButtons(PropertiesUsageTypes.Personal);
			}
			else if (defaultData != null)
			{
				if (this.dropDownButtonDefault.Enabled)
				{
					this.SetButtons(PropertiesUsageTypes.Default);
				}
				else
				{
					// Default data exists but rights disabled the button: for inheritable nodes it
					// is enabled for display and the usage is marked not to be saved.
					if (currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalAndInherited || currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyInherited)
					{
						this.dropDownButtonDefault.Enabled = true;
						this.m_DoNotSaveUsage = true;
					}

					this.SetButtons(PropertiesUsageTypes.Default);
				}
			}
			else if (this.simpleButtonInherit.Enabled)
			{
				this.SetButtons(PropertiesUsageTypes.Inherit);
			}
			else
			{
				// Nur Berechtigungs-Problem: Es ist ein Wert zum Vererben vorhanden
				if (!String.IsNullOrEmpty(m_CurrentInheritedData) &&
					(currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.PersonalAndInherited || currentNodeRole.AllowedUsageType == PropertiesAllowedUsageTypes.OnlyInherited))
				{
					this.simpleButtonInherit.Enabled = true;
					this.m_DoNotSaveUsage = true;
					SetButtons(PropertiesUsageTypes.Inherit);
				}
				else
				{
					this.SetButtons(PropertiesUsageTypes.Default);
				}
			}

			// UseForAll not in MuliEdit
			if (!this.m_MultiEdit)
			{
				SetUsageComboContent(currentNodeRole, this.comboBoxEditUsageForAll, false);
			}

			// The use-for-all combo shows the global usage type; without one, a checked box shows
			// the usage of the active button.
			if (activeUsageGlobalData != null)
			{
				KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditUsageForAll, (int)activeUsageGlobalData.UsageType);
			}
			else if (this.checkEditUseForAll.Checked)
			{
				KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditUsageForAll, (int)GetPropertyUsageFromActiveButton());
			}


			// Security nodes end with override rules: with the admin right Default is enabled, and
			// so is Inherit when a parent exists; otherwise both take the bool stored in their
			// Tag.
			if (currentNodeRole.RolePropertiesId == BaseIds.NodeRolePropertyIds.BaseSecurity)
			{
				this.simpleButtonInherit.Enabled = disableAll && !m_BaseItem.ParentItemId.Equals(Guid.Empty) ? true : (bool)this.simpleButtonInherit.Tag;
				this.dropDownButtonDefault.Enabled = disableAll ? true : (bool)this.dropDownButtonDefault.Tag;
			}

			// Multi-edit outside profile mode restores the per-node checkbox and combo choices
			// that were stored for this properties id.
			if (m_MultiEdit && !m_ProfileMode) {
				SetUsageComboContent(currentNodeRole, this.comboBoxEditMultiEditUsage, false);
				SetUsageComboContent(currentNodeRole, this.comboBoxEditMultiEditUsageForAll, true);

				checkEditMultiEditRemoveDefaultProps.Checked = m_MultiEditRemoveDefaultProps.Contains(currentNodeRole.RolePropertiesId);
				checkEditMultiEditRemovePersonalProps.Checked = m_MultiEditRemovePersonalProps.Contains(currentNodeRole.RolePropertiesId);
				checkEditMultiEditSetUsage.Checked = m_MultiEditSetUsage.Contains(currentNodeRole.RolePropertiesId);
				checkEditMultiEditUseForAll.Checked = m_MultiEditUseForAll.Contains(currentNodeRole.RolePropertiesId);
				// Default values cannot be removed for base properties, and personal values cannot
				// be removed for None or OnlyInherited nodes.
				checkEditMultiEditRemoveDefaultProps.Enabled = currentNodeRole.RolePropertiesId != BaseIds.NodeRolePropertyIds.BaseProperties ? true : false;
				checkEditMultiEditRemovePersonalProps.Enabled = currentNodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.None && currentNodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.OnlyInherited  ? true : false;
				checkEditMultiEditUseForAll.Enabled = currentNodeRole.AllowedUsageType != PropertiesAllowedUsageTypes.None ? true : false;
 
				// If the stored usage for this id cannot be read or applied, the combo falls back
				// to index 0, which is also used when the checkbox is unchecked.
				if (checkEditMultiEditSetUsage.Checked) {
					try {
						KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditMultiEditUsage, (int)m_MultiEditUsageTypes[currentNodeRole.RolePropertiesId]);
					}
					catch (Exception) {
						this.comboBoxEditMultiEditUsage.SelectedIndex = 0;
					}
				}
				else {
					this.comboBoxEditMultiEditUsage.SelectedIndex = 0;
				}
				if (checkEditMultiEditUseForAll.Checked) {
					try {
						KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditMultiEditUsageForAll, (int)m_MultiEditUseForAllTypes[currentNodeRole.RolePropertiesId]);
					}
					catch (Exception) {
						this.comboBoxEditMultiEditUsageForAll.SelectedIndex = 0;
					}
				}
				else {
					this.comboBoxEditMultiEditUsageForAll.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Reads the active usage from the button Tags, checked in the order Default, Personal,
		/// Inherit, so the first Tag that converts to true wins; a null Tag converts to false.
		/// </summary>
		private PropertiesUsageTypes GetPropertyUsageFromActiveButton()
		{
			if (Convert.ToBoolean(
				this.dropDownButtonDefault.Tag))
			{
				return PropertiesUsageTypes.Default;
			}

			if (Convert.ToBoolean(
				this.dropDownButtonPersonal.Tag))
			{
				return PropertiesUsageTypes.Personal;
			}

			if (Convert.ToBoolean(
				this.simpleButtonInherit.Tag))
			{
				return PropertiesUsageTypes.Inherit;
			}

			// -1 matches no usage button and means that none is active.
			return (PropertiesUsageTypes)(-1);
		}

		#endregion
	}
}
