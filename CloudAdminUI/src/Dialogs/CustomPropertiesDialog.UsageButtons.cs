/*
 * Drives the usage-type buttons (Default, Inherit, Personal) of the properties dialog, steps
 * between items of the main tree, removes stored values and applies quick-connect input to the
 * properties list. SetButtons stores a bool in each button's Tag saying whether it is the active
 * usage, and the click handlers, the remove actions and the "use for all" editor all read those
 * Tags, so SetButtons must run before any of them. Usage clicks go through
 * ActionOnUsageButtonClick, which caches the current editors before the usage changes.
 * Previous/Next save first, then pass the target node to SwitchSourceNode, which reloads the
 * dialog. Most methods edit the shared m_PropertiesData list and then call
 * TreeList1_SelectionChanged to refresh the editors.
 */
using CloudAdminAPI;
using CloudAdminCommon;
using CloudAdminUI.Properties;
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonUIHelper.KeyValue;
   using CommonHelper.Helper;
namespace CloudAdminUI.Dialogs
{
	public partial class CustomPropertiesDialog : DevExpress.XtraEditors.XtraForm, CloudAdminCommon.Interfaces.IPropertiesDialogRoleAccessor, CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave, CloudAdminAPI.Interfaces.ICustomPropertiesDialogSetTitle
	{
		/// <summary>
		/// Marks the given usage as active, works out whether "use for all" may be changed,
		/// highlights the active button and reloads the editors for that usage. Each Tag holds the
		/// result of a comparison, so exactly one Tag is true for the three usage values handled
		/// here.
		/// </summary>
		private void SetButtons(CloudAdminAPI.DataObjects.PropertiesUsageTypes usage)
		{
			dropDownButtonDefault.Tag = usage == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default;
			simpleButtonInherit.Tag = usage == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Inherit;
			dropDownButtonPersonal.Tag = usage == CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal;
			// Expects a selected node in treeList1 whose Tag is an INodeRoleProperties; the cast
			// throws if the selection is empty or holds another type.
			CloudAdminAPI.Interfaces.INodeRoleProperties nodeRoleProperties = (CloudAdminAPI.Interfaces.INodeRoleProperties)treeList1.Selection[0].Tag;
			// The checkbox is editable only if the role does not force use-for-all, its allowed
			// usage is not Default-only, and the security check for SetUseForAll passes on
			// m_BaseItem.
			checkEditUseForAll.Enabled = (!nodeRoleProperties.OnlyUseForAll && nodeRoleProperties.AllowedUsageType != CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.Default && CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, CloudAdminCommon.Security.SecurityIdents.SetUseForAll));
			// Called directly so the use-for-all combo's selection and enabled state match the
			// checkbox state computed above.
			this.checkEditUseForAll_CheckedChanged(null, null);
			// When use-for-all is checked but locked on a non-private item that is not forced to
			// use-for-all, switching between Default and Inherit is blocked by disabling the
			// inactive one of the two buttons.
			if (!checkEditUseForAll.Enabled && checkEditUseForAll.Checked && !m_BaseItem.Private && !nodeRoleProperties.OnlyUseForAll)
			{
				if ((bool)dropDownButtonDefault.Tag)
				{
					simpleButtonInherit.Enabled = false;
				}
				if ((bool)simpleButtonInherit.Tag)
				{
					dropDownButtonDefault.Enabled = false;
				}
			}
			// Color.Empty drops the custom back colour so only the active button keeps the
			// highlight.
			dropDownButtonDefault.Appearance.BackColor = (((bool)dropDownButtonDefault.Tag) ? Color.PeachPuff : Color.Empty);
			simpleButtonInherit.Appearance.BackColor = (((bool)simpleButtonInherit.Tag) ? Color.PeachPuff : Color.Empty);
			dropDownButtonPersonal.Appearance.BackColor = (((bool)dropDownButtonPersonal.Tag) ? Color.PeachPuff : Color.Empty);
			// Runs last so the editors load values for the usage just set in the Tags.
			this.LoadProperties(usage);
		}
		/// <summary>
		/// Rebuilds a usage combo from the role's AllowedUsageType. Traced cases: Default gives
		/// Default; Inherited gives Default and Inherit; InheritedOrPersonal gives all three;
		/// AllUsage gives Default and Personal; PersonalUsage gives Personal only in a MultiUser
		/// environment, else nothing.
		/// </summary>
		private void SetUsageComboContent(CloudAdminAPI.Interfaces.INodeRoleProperties nodeRole, DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUsage, bool insertNoneEntry = false)
		{
			comboBoxEditUsage.Properties.Items.Clear();
			if (insertNoneEntry)
			{
				// Optional first entry with key -1, added before the usage entries.
				comboBoxEditUsage.Properties.Items.Add(new KeyValueIntString(-1, Resources.PropertiesUsage_None));
			}
			if (nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.Default || nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.Inherited || nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.InheritedOrPersonal || nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllUsage)
			{
				comboBoxEditUsage.Properties.Items.Add(new KeyValueIntString((int)CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default, Resources.PropertiesUsage_Default));
			}
			if (nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.Inherited || nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.InheritedOrPersonal)
			{
				comboBoxEditUsage.Properties.Items.Add(new KeyValueIntString((int)CloudAdminAPI.DataObjects.PropertiesUsageTypes.Inherit, Resources.PropertiesUsage_Inherited));
			}
			if (nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.InheritedOrPersonal || nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.AllUsage || (nodeRole.AllowedUsageType == CloudAdminAPI.DataObjects.PropertiesAllowedUsageTypes.PersonalUsage && CloudAdminCommon.Access.EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.MultiUser))
			{
				comboBoxEditUsage.Properties.Items.Add(new KeyValueIntString((int)CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal, Resources.PropertiesUsage_Personal));
			}
		}
		/// <summary>
		/// Saves the pending edits and the data before moving; if SaveData returns false the dialog
		/// stays on the current item.
		/// </summary>
		private void simpleButtonPrevious_Click(object sender, EventArgs e)
		{
			this.SavePropertiesToCache();
			if (this.SaveData(false))
			{
				// Walks the main tree (m_TreeListBase), not the dialog's own treeList1, starting
				// from its first selected node.
				DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = m_TreeListBase.TreeList.Selection[0];
				CloudAdminAPI.Interfaces.IBaseItem item;
				// Skips Session nodes; if no earlier visible non-session node exists the method
				// returns, with the data already saved.
				do
				{
					treeListNode = treeListNode.PrevVisibleNode;
					if (treeListNode == null)
					{
						return;
					}
					item = (CloudAdminAPI.Interfaces.IBaseItem)treeListNode.Tag;
				}
				while (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Session);
				this.SwitchSourceNode(treeListNode);
			}
		}
		/// <summary>
		/// Mirrors simpleButtonPrevious_Click but walks forward with NextVisibleNode.
		/// </summary>
		private void simpleButtonNext_Click(object sender, EventArgs e)
		{
			this.SavePropertiesToCache();
			if (this.SaveData(false))
			{
				DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = m_TreeListBase.TreeList.Selection[0];
				CloudAdminAPI.Interfaces.IBaseItem item;
				do
				{
					treeListNode = treeListNode.NextVisibleNode;
					if (treeListNode == null)
					{
						return;
					}
					item = (CloudAdminAPI.Interfaces.IBaseItem)treeListNode.Tag;
				}
				while (item.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Session);
				this.SwitchSourceNode(treeListNode);
			}
		}
		/// <summary>
		/// Selects the target in the main tree, resolves the item to edit, reloads the dialog and
		/// tries to keep the same property group focused.
		/// </summary>
		private void SwitchSourceNode(DevExpress.XtraTreeList.Nodes.TreeListNode switchTo)
		{
			if (m_TreeListBase.TreeList != null)
			{
				// Captured before LoadData rebuilds treeList1, so the previous group can be found
				// again; expects the focused node's Tag to be a NodeRoleProperties.
				CloudAdminAPI.DataObjects.NodeRoleProperties nodeRoleProperties = (CloudAdminAPI.DataObjects.NodeRoleProperties)treeList1.FocusedNode.Tag;
				// Image caches belong to the item being left and are emptied before the new item
				// is loaded.
				m_SvgImages.Clear();
				m_ImageMapping.Clear();
				m_TreeListBase.TreeList.ClearSelection();
				m_TreeListBase.TreeList.SelectNode(switchTo);
				CloudAdminAPI.Interfaces.IBaseItem baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(((CloudAdminAPI.Interfaces.IBaseItem)switchTo.Tag).ItemId);
				// A linked node is replaced by the item its id maps to in m_LinkedItems.
				if (m_TreeListBase.TreeListBuilder.m_LinkedItems.ContainsKey(baseItem.ItemId))
				{
					baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(m_TreeListBase.TreeListBuilder.m_LinkedItems[baseItem.ItemId]);
				}
				// A favourites link is resolved through its ExternalId, which must parse as a Guid
				// or the constructor throws.
				if (baseItem.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.FavoritesLink)
				{
					baseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(new Guid(baseItem.ExternalId));
				}
				this.LoadData(baseItem);
				if (treeList1.Nodes.Count > 0)
				{
					treeList1.ClearSelection();
					bool previousGroupFound = false;
					// Searches only second-level visible nodes for a role equal to the one focused
					// before the switch.
					foreach (DevExpress.XtraTreeList.Nodes.TreeListNode rootNode in treeList1.Nodes)
					{
						foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in rootNode.Nodes)
						{
							if (childNode.Visible)
							{
								CloudAdminAPI.DataObjects.NodeRoleProperties childNodeRoleProperties = childNode.Tag as CloudAdminAPI.DataObjects.NodeRoleProperties;
								if (childNodeRoleProperties != null && childNodeRoleProperties.Equals(nodeRoleProperties))
								{
									previousGroupFound = true;
									treeList1.FocusedNode = childNode;
									break;
								}
							}
						}
						if (previousGroupFound)
						{
							break;
						}
					}
					// Falls back to the first child of the first root, which must exist or the
					// indexer throws.
					if (!previousGroupFound)
					{
						treeList1.FocusedNode = treeList1.Nodes[0].Nodes[0];
					}
				}
			}
		}
		/// <summary>
		/// Removes the stored value for the selected role whose UserId equals Guid.Empty, after
		/// switching to Inherit when that button is enabled.
		/// </summary>
		private void BarButtonItemRemoveDefaultValues_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (typeof(CloudAdminAPI.DataObjects.NodeRoleProperties).IsInstanceOfType(treeList1.Selection[0].Tag))
			{
				if (simpleButtonInherit.Enabled)
				{
					this.simpleButtonInherit_Click(null, null);
				}
				CloudAdminAPI.DataObjects.NodeRoleProperties nodeRole = (CloudAdminAPI.DataObjects.NodeRoleProperties)treeList1.Selection[0].Tag;
				// Find returns only the first match, so at most one entry is removed per click.
				CloudAdminAPI.DataObjects.PropertiesItemData propertiesItemData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == nodeRole.RolePropertiesId && cp.UserId == Guid.Empty);
				if (propertiesItemData != null)
				{
					m_PropertiesData.Remove(propertiesItemData);
				}
				// Refreshes the editors so the removed value no longer shows.
				this.TreeList1_SelectionChanged(null, null);
			}
		}
		/// <summary>
		/// Same as the default removal, but prefers Inherit, falls back to Default, and removes the
		/// first entry whose UserId is not Guid.Empty.
		/// </summary>
		private void BarButtonItemRemovePersonalValues_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (typeof(CloudAdminAPI.DataObjects.NodeRoleProperties).IsInstanceOfType(treeList1.Selection[0].Tag))
			{
				if (simpleButtonInherit.Enabled)
				{
					this.simpleButtonInherit_Click(null, null);
				}
				else if (dropDownButtonDefault.Enabled)
				{
					this.dropDownButtonDefault_Click(null, null);
				}
				CloudAdminAPI.DataObjects.NodeRoleProperties nodeRole = (CloudAdminAPI.DataObjects.NodeRoleProperties)treeList1.Selection[0].Tag;
				CloudAdminAPI.DataObjects.PropertiesItemData propertiesItemData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == nodeRole.RolePropertiesId && cp.UserId != Guid.Empty);
				if (propertiesItemData != null)
				{
					m_PropertiesData.Remove(propertiesItemData);
				}
				this.TreeList1_SelectionChanged(null, null);
			}
		}
		/// <summary>
		/// Does nothing in multi-edit mode; otherwise updates the item's private flag and the
		/// security node's visibility.
		/// </summary>
		public void SetPrivatePublic(bool isPrivate)
		{
			if (m_MultiEdit)
			{
				return;
			}
			m_BaseItem.Private = isPrivate;
			if (m_SecurityNode != null)
			{
				m_SecurityNode.Visible = !isPrivate;
				if (isPrivate)
				{
					this.HideNode(m_SecurityNode);
				}
				else
				{
					this.ShowNode(m_SecurityNode);
				}
				// Re-runs the tree filter so the changed Visible flag takes effect.
				treeList1.FilterNodes();
			}
			// The flag is true only for the duration of this SavePropertiesToCache call and is
			// reset straight after.
			m_IgnoreDestinationDefault = true;
			this.SavePropertiesToCache();
			m_IgnoreDestinationDefault = false;
			this.TreeList1_SelectionChanged(null, null);
		}
		public void OKButtonEnabled(bool enabled)
		{
			simpleButtonOK.Enabled = enabled;
		}
		/// <summary>
		/// Writes quick-connect input into the properties list, then fills in global defaults.
		/// Without a BaseProperties entry the method returns and changes nothing.
		/// </summary>
		public void SetQuickConnectInfo(string destination, CloudAdminAPI.DataObjects.ConnectionProtocols protocol, CloudAdminAPI.DataObjects.ConnectionPlace connPlace, bool showInTab, Guid credId)
		{
			CloudAdminAPI.DataObjects.PropertiesItemData propertiesItemData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseProperties);
			if (propertiesItemData == null)
			{
				return;
			}
			// Each property block follows the same steps: find, remove, deserialize or create,
			// change, serialize and add back, so the updated entry ends up at the end of the list.
			m_PropertiesData.Remove(propertiesItemData);
			// The BaseProperties XML holds a serialized BaseItem; only its Text is replaced with
			// the destination.
			CloudAdminAPI.DataObjects.BaseItem baseItem = (CloudAdminAPI.DataObjects.BaseItem)SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), propertiesItemData.XmlData);
			baseItem.Text = destination;
			propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CloudAdminAPI.DataObjects.BaseItem), baseItem);
			m_PropertiesData.Add(propertiesItemData);
			propertiesItemData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseDisplay);
			if (propertiesItemData != null)
			{
				m_PropertiesData.Remove(propertiesItemData);
			}
			CloudAdminCommon.DataObjects.DisplayProperties displayProperties;
			// No display entry yet: a new one is created for m_BaseItem with a fresh
			// DisplayProperties.
			if (propertiesItemData == null)
			{
				propertiesItemData = new CloudAdminAPI.DataObjects.PropertiesItemData
				{
					ItemId = m_BaseItem.ItemId,
					PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.BaseDisplay
				};
				displayProperties = new CloudAdminCommon.DataObjects.DisplayProperties();
			}
			else
			{
				displayProperties = (CloudAdminCommon.DataObjects.DisplayProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminCommon.DataObjects.DisplayProperties), propertiesItemData.XmlData);
			}
			displayProperties.ConnectionPlace = connPlace;
			displayProperties.ShowInTab = showInTab;
			propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CloudAdminCommon.DataObjects.DisplayProperties), displayProperties);
			m_PropertiesData.Add(propertiesItemData);
			propertiesItemData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.ConnectionProperties);
			if (propertiesItemData != null)
			{
				m_PropertiesData.Remove(propertiesItemData);
			}
			CloudAdminCommon.DataObjects.ConnectionProperties connectionProperties;
			if (propertiesItemData == null)
			{
				propertiesItemData = new CloudAdminAPI.DataObjects.PropertiesItemData
				{
					ItemId = m_BaseItem.ItemId,
					PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.ConnectionProperties
				};
				connectionProperties = new CloudAdminCommon.DataObjects.ConnectionProperties();
			}
			else
			{
				connectionProperties = (CloudAdminCommon.DataObjects.ConnectionProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminCommon.DataObjects.ConnectionProperties), propertiesItemData.XmlData);
			}
			// Only destination and protocol change; other connection settings from the existing
			// XML are kept.
			connectionProperties.Destination = destination;
			connectionProperties.Protocol = protocol;
			propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CloudAdminCommon.DataObjects.ConnectionProperties), connectionProperties);
			m_PropertiesData.Add(propertiesItemData);
			propertiesItemData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment);
			if (propertiesItemData != null)
			{
				m_PropertiesData.Remove(propertiesItemData);
			}
			CloudAdminCommon.DataObjects.AssignedCredentialsProperties assignedCredentialsProperties;
			if (propertiesItemData == null)
			{
				propertiesItemData = new CloudAdminAPI.DataObjects.PropertiesItemData
				{
					ItemId = m_BaseItem.ItemId,
					PropertiesId = CloudAdminAPI.BaseIds.NodeRolePropertyIds.CredAssignment
				};
				assignedCredentialsProperties = new CloudAdminCommon.DataObjects.AssignedCredentialsProperties();
			}
			else
			{
				assignedCredentialsProperties = (CloudAdminCommon.DataObjects.AssignedCredentialsProperties)SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminCommon.DataObjects.AssignedCredentialsProperties), propertiesItemData.XmlData);
			}
			// Stores the given credentials id in the credential assignment entry, which is created
			// when absent.
			assignedCredentialsProperties.CredentialsId = credId;
			propertiesItemData.XmlData = SerializerFunctions.GetXmlStringForObject(typeof(CloudAdminCommon.DataObjects.AssignedCredentialsProperties), assignedCredentialsProperties);
			m_PropertiesData.Add(propertiesItemData);
			// Copies each global default whose PropertiesId has no entry yet, so entries set above
			// are never overwritten.
			foreach (CloudAdminAPI.Interfaces.IPropertiesItemData defaultData in CloudAdminCommon.Access.DataAccessor.GlobalDefaultConnectionBaseItem.PropertiesData)
			{
				CloudAdminAPI.DataObjects.PropertiesItemData existingData = m_PropertiesData.Find((CloudAdminAPI.DataObjects.PropertiesItemData cp) => cp.PropertiesId == defaultData.PropertiesId);
				if (existingData == null)
				{
					m_PropertiesData.Add(new CloudAdminAPI.DataObjects.PropertiesItemData
					{
						ItemId = m_BaseItem.ItemId,
						PropertiesId = defaultData.PropertiesId,
						XmlData = defaultData.XmlData
					});
				}
			}
			// The backup now refers to the filled list and editing continues on a clone, so later
			// edits do not change the backup.
			m_PropertiesDataBackup = m_PropertiesData;
			m_PropertiesData = CloudAdminAPI.DataObjects.PropertiesItemData.Clone(m_PropertiesDataBackup);
			this.TreeList1_SelectionChanged(null, null);
		}
		/// <summary>
		/// Creates the affected-items dialog on first click only and reuses it afterwards; the tree
		/// of affected items is filled just once.
		/// </summary>
		private void hyperlinkLabelControlAffectedItems_Click(object sender, EventArgs e)
		{
			if (m_MultiEditItemsDialog == null)
			{
				m_MultiEditItemsDialog = new MultiEditItems(m_MultiEditNodeType, m_TreeListBase.TreeListBuilder);
				m_MultiEditItemsDialog.ShowAffectedItemsInTree(m_MultiEditStartItemIds, m_MultiEditAffectedItemsIds);
			}
			m_MultiEditItemsDialog.ShowDialog(this);
		}
		/// <summary>
		/// Keeps the multi-edit usage combo editable only while its checkbox is checked.
		/// </summary>
		private void checkEditMultiEditSetUsage_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxEditMultiEditUsage.Enabled = checkEditMultiEditSetUsage.Checked;
		}
		private void checkEditMultiEditUseForAll_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxEditMultiEditUsageForAll.Enabled = checkEditMultiEditUseForAll.Checked;
		}
		/// <summary>
		/// Caches the editors under the old usage before SetButtons reloads them for the new one,
		/// then caches the usage itself. Swapping the first two calls would lose the pending edits.
		/// </summary>
		private void ActionOnUsageButtonClick(CloudAdminAPI.DataObjects.PropertiesUsageTypes usageType)
		{
			this.SavePropertiesToCache();
			this.SetButtons(usageType);
			this.SaveUsageToCache();
			// With use-for-all active, its combo follows the button just chosen.
			if (checkEditUseForAll.Checked && checkEditUseForAll.Enabled)
			{
				KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditUsageForAll, (int)this.GetPropertyUsageFromActiveButton());
			}
		}
		/// <summary>
		/// A click on the already active button returns early, skipping the cache and reload; the
		/// Inherit and Personal handlers follow the same rule.
		/// </summary>
		private void dropDownButtonDefault_Click(object sender, EventArgs e)
		{
			if ((bool)dropDownButtonDefault.Tag)
			{
				return;
			}
			this.ActionOnUsageButtonClick(CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default);
		}
		private void simpleButtonInherit_Click(object sender, EventArgs e)
		{
			if ((bool)simpleButtonInherit.Tag)
			{
				return;
			}
			this.ActionOnUsageButtonClick(CloudAdminAPI.DataObjects.PropertiesUsageTypes.Inherit);
		}
		private void dropDownButtonPersonal_Click(object sender, EventArgs e)
		{
			if ((bool)dropDownButtonPersonal.Tag)
			{
				return;
			}
			this.ActionOnUsageButtonClick(CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal);
		}
		/// <summary>
		/// Unchecking clears the combo (index -1). Checking with no selection picks the active
		/// button's usage, and an existing selection is kept. The combo is editable only when the
		/// checkbox is both checked and enabled.
		/// </summary>
		private void checkEditUseForAll_CheckedChanged(object sender, EventArgs e)
		{
			if (!checkEditUseForAll.Checked)
			{
				comboBoxEditUsageForAll.SelectedIndex = -1;
			}
			else if (comboBoxEditUsageForAll.SelectedIndex == -1)
			{
				CloudAdminAPI.DataObjects.PropertiesUsageTypes propertyUsageFromActiveButton = this.GetPropertyUsageFromActiveButton();
				KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditUsageForAll, (int)propertyUsageFromActiveButton);
			}
			comboBoxEditUsageForAll.Enabled = (checkEditUseForAll.Checked && checkEditUseForAll.Enabled);
		}
		/// <summary>
		/// Disposes the designer components only on explicit disposal, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
