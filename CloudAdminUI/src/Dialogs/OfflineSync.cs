/*
 * Shows the locally recorded offline changes as a checkable list and, on Sync, writes the checked
 * ones to the database in a single transaction. The constructor loads the changes through
 * LoadSyncData, which passes each one to AddDetailsToNode to fill its row, pick a warning or
 * delete icon, and keep the change object in the node's Tag. AddDetailsToNode and
 * OfflineBaseItemGet share the addedItems list, so items created by offline Add or Copy changes
 * count as existing when later rows refer to them. simpleButtonSync_Click reads the changes back
 * from the checked nodes' Tags, commits, and deletes the offline files. Cancel can delete the
 * offline changes file without applying any of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonUIHelper;
using CloudAdminCommon.Helper;
using CloudAdminAPI.Access;
using System.Xml.Serialization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CloudAdminDataAccess;
using CloudAdminCommon.Access;
using CloudAdminAPI.Helper;
using CommonHelper.Helper;
using CloudAdminCommon.DataObjects;
using CloudAdminAPI;

namespace CloudAdminUI.Dialogs
{
	public partial class OfflineSync : DevExpress.XtraEditors.XtraForm
	{
		#region Private Members

		/// <summary>
		/// Items created by offline Add and Copy changes met while loading; reset by each
		/// LoadSyncData call and searched by OfflineBaseItemGet before the database.
		/// </summary>
		private List<CloudAdminAPI.Interfaces.IBaseItem> addedItems;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Order matters: controls must exist before handlers are attached, LocalizeControls must
		/// add the two icons before LoadSyncData assigns image indexes 0 and 1, and rows must be
		/// loaded before the menu state is set.
		/// </summary>
		public OfflineSync()
		{
			InitializeComponent();
			HelpButtonClicked += new System.ComponentModel.CancelEventHandler(OfflineSync_HelpButtonClicked);
			HelpRequested += new HelpEventHandler(OfflineSync_HelpRequested);
			treeList1.SelectionChanged += TreeList1_SelectionChanged;
			treeList1.BeforeCheckNode += TreeList1_BeforeCheckNode;
			LocalizeControls();
			LoadSyncData();
			// Called directly with nulls to set the Select All / Select None enabled state once
			// the rows exist, since no selection event has fired yet.
			TreeList1_SelectionChanged(null, null);
		}
		
		/// <summary>
		/// Keeps rows whose referenced item could not be found (image index 1, the delete icon)
		/// from being checked by the user.
		/// </summary>
		void TreeList1_BeforeCheckNode(object sender, CheckNodeEventArgs e)
		{
			if (e.Node.ImageIndex == 1) e.CanCheck = false;
		}

		/// <summary>
		/// Both menu items act on every node, but they are only enabled while at least one row is
		/// selected.
		/// </summary>
		void TreeList1_SelectionChanged(object sender, EventArgs e)
		{
			bool hasSelection = treeList1.Selection != null && treeList1.Selection.Count > 0;
			toolStripMenuItemSelectAll.Enabled = hasSelection;
			toolStripMenuItemSelectNone.Enabled = hasSelection;
		}

		/// <summary>
		/// Sends F1 requests through the same path as the title-bar help button; the null event
		/// args are why that handler checks e before using it.
		/// </summary>
		private void OfflineSync_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			OfflineSync_HelpButtonClicked(null, null);
		}

		private void OfflineSync_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the help button event stops the standard context-help cursor mode, so
			// only the help topic opens.
			if (e != null)
				e.Cancel = true;
			HelpFileCaller.OpenHelpTopic(HelpTopicIds.IDH_OfflineSync);
		}

		/// <summary>
		/// Looks in addedItems first so a change on an item created offline resolves to that item;
		/// otherwise falls back to the database, where a null result means the item no longer
		/// exists.
		/// </summary>
		private CloudAdminAPI.Interfaces.IBaseItem OfflineBaseItemGet(Guid itemId)
		{
			//kijken of deze in de addeditems list staat, item kan echt niet bestaan
			var newitem = this.addedItems.Find(cp => cp.ItemId == itemId);
			if (newitem != null) return newitem;

			//kijken of deze bestaat in de db
			return CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId);
		}

		/// <summary>
		/// Fills the Action, Destination and Details columns of one row from an offline change,
		/// picks its icon and stores the change in node.Tag. Returns false only for an internal
		/// user-settings property on the settings item, which the caller then removes; every other
		/// case returns true.
		/// </summary>
		private bool AddDetailsToNode(OfflineChangeItem item, TreeListNode node)
		{
			CloudAdminAPI.Interfaces.IBaseItem defaultBaseItem = null;
			// Rows start checked; each branch that cannot find its referenced item unchecks the
			// row and gives it the delete icon, which BeforeCheckNode then locks.
			node.Checked = true;
			
			string actionName = String.Empty;
			string destinationName = String.Empty;
			String detail = String.Empty;
			// Icon index into svgImageCollection1: -1 is no icon, 0 the warning icon, 1 the delete
			// icon, matching the order LocalizeControls adds them.
			int imageIdx = -1;

			// An action outside these four leaves the Action column empty but the row is still
			// shown and synced.
			switch (item.ChangeAction)
			{
				case ChangeActionTypes.Add:
					actionName = Properties.Resources.OfflineSyncAction_Add;
					break;
				case ChangeActionTypes.Remove:
					actionName = Properties.Resources.OfflineSyncAction_Remove;
					break;
				case ChangeActionTypes.Update:
					actionName = Properties.Resources.OfflineSyncAction_Update;
					break;
				case ChangeActionTypes.Copy:
					actionName = Properties.Resources.OfflineSyncAction_Copy;
					break;
				default:
					actionName = String.Empty;
					break;
			}

			// Any exception while parsing NewData or looking up items is swallowed here; the row
			// then keeps its current check state and whatever columns were already set, and still
			// gets its Tag and a true result.
			try
			{
				switch (item.ChangeDestination)
				{
					case ChangeDestinationTypes.ItemOrder:

						destinationName = Properties.Resources.OfflineSyncAction_ItemOrder;

						//haal gegevens uit Xml
						CloudAdminAPI.DataObjects.BaseItem baseitem = (CloudAdminAPI.DataObjects.BaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), item.NewData);

						// The Details text comes from the deserialized NewData, not the found
						// item; the lookup only decides whether the row is marked deleted.
						defaultBaseItem = this.OfflineBaseItemGet(baseitem.ItemId);
						if (defaultBaseItem == null)
						{
							detail = Properties.Resources.OfflineSync_UnknownDeleted;
							imageIdx = 1;
							node.Checked = false;
						}
						else detail = baseitem.Text;

						break;

					case ChangeDestinationTypes.ItemProperties:

						destinationName = Properties.Resources.OfflineSyncAction_ItemProperties;

						//haal gegevens uit Xml
						CloudAdminAPI.DataObjects.PropertiesItemData propertiesItemData = (CloudAdminAPI.DataObjects.PropertiesItemData)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.PropertiesItemData), item.NewData);

						//documenteer
						Guid itemId = propertiesItemData.ItemId;
						// The settings item is not looked up as a base item, so its rows never get
						// the delete or warning icon.
						if (itemId == ConfigDataAccessor.SettingsId)
						{
							if (propertiesItemData.PropertiesId == BaseIds.NodeRolePropertyIds.UserSettings_Internal)
								return false;
							detail = "SETTINGS: ???";
						}
						else
						{
							//kijken of dit object nog bestaat
							defaultBaseItem = this.OfflineBaseItemGet(itemId);
							if (defaultBaseItem == null)
							{
								detail = Properties.Resources.OfflineSync_UnknownDeleted;
								imageIdx = 1;
								node.Checked = false;
							}
							else
							{
								detail = defaultBaseItem.Text + ": " + NodeRolePropertiesAccessor.GetNodeTypeProperty(propertiesItemData.PropertiesId).Text;

								string originalvalue = null;
								// The old-value comparison uses the database only, so properties
								// of items that exist only in addedItems get no warning check.
								CloudAdminAPI.Interfaces.IBaseItem checkitem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(itemId);
								// If the database value differs from the OldData recorded with the
								// change, the row gets the warning icon but stays checked and can
								// still be synced.
								if (checkitem != null)
								{
									// An empty UserId reads the default value; any other UserId
									// reads the personal value, always with Guid.Empty as the user
									// argument.
									if (propertiesItemData.UserId.Equals(Guid.Empty))
										originalvalue = CloudAdminCommon.Access.DataAccessor.PropertiesGet(checkitem, Guid.Empty, propertiesItemData.PropertiesId, CloudAdminAPI.DataObjects.PropertiesUsageTypes.Default);
									else
										originalvalue = CloudAdminCommon.Access.DataAccessor.PropertiesGet(checkitem, Guid.Empty, propertiesItemData.PropertiesId, CloudAdminAPI.DataObjects.PropertiesUsageTypes.Personal);
									
									// controleer of oldvalue nog wel klopt met de oude waarde in de db
									if (!originalvalue.Equals(item.OldData))
										imageIdx = 0;
								}
							}
						}

						break;

					case ChangeDestinationTypes.ItemPropertiesUsage:

						destinationName = Properties.Resources.OfflineSyncAction_ItemPropertiesUsage;

						//haal gegevens uit Xml
						CloudAdminAPI.DataObjects.PropertiesItemUsage propertiesItemUsage = (CloudAdminAPI.DataObjects.PropertiesItemUsage)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.PropertiesItemUsage), item.NewData);


						//documenteer
						Guid usageItemId = propertiesItemUsage.ItemId;
						if (usageItemId == ConfigDataAccessor.SettingsId)
						{
							detail = "SETTINGS: ???";
						}
						else
						{
							//kijken of dit object nog bestaat
							defaultBaseItem = this.OfflineBaseItemGet(usageItemId);
							if (defaultBaseItem == null)
							{
								detail = Properties.Resources.OfflineSync_UnknownDeleted;
								imageIdx = 1;
								node.Checked = false;
							}
							else detail = defaultBaseItem.Text + ": " + NodeRolePropertiesAccessor.GetNodeTypeProperty(propertiesItemUsage.PropertiesId).Text;
						}

						break;

					case ChangeDestinationTypes.ItemRoles:

						destinationName = Properties.Resources.OfflineSyncAction_ItemRoles;

						// For role changes NewData holds the item id and OldData the role id, both
						// as Guid strings.
						Guid roleitemId = new Guid(item.NewData);
						Guid roleId = new Guid(item.OldData);
						
						//kijken of dit object nog bestaat
						defaultBaseItem = this.OfflineBaseItemGet(roleitemId);
						if (defaultBaseItem == null)
						{
							detail = Properties.Resources.OfflineSync_UnknownDeleted;
							imageIdx = 1;
							node.Checked = false;
						}
						else detail = defaultBaseItem.Text + ": " + NodeRolesAccessor.GetNodeRole(roleId).Text;

						break;

					case ChangeDestinationTypes.Items:

						destinationName = Properties.Resources.OfflineSyncAction_Items;

						//kijken of dit object nog bestaat
						if (item.ChangeAction == ChangeActionTypes.Copy)
						{
							// The list holds three ids in a fixed order: index 0 the id for the
							// copy, index 1 its new parent, index 2 the source item, which is
							// looked up in the database only.
							List<Guid> copyIds = (List<Guid>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), item.NewData);

							Guid newId = copyIds[0];
							Guid newParentId = copyIds[1];
							CloudAdminAPI.Interfaces.IBaseItem copiedItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(copyIds[2]);
							if (copiedItem == null)
							{
								detail = Properties.Resources.OfflineSync_UnknownDeleted;
								imageIdx = 1;
								node.Checked = false;
							}
							else
							{
								((CloudAdminAPI.DataObjects.BaseItem)copiedItem).ItemId = newId;
								((CloudAdminAPI.DataObjects.BaseItem)copiedItem).ParentItemId = newParentId;
								// The source item object is given the copy's new ids and added to
								// addedItems, so later rows that refer to the copy's id find it
								// through OfflineBaseItemGet.
								this.addedItems.Add(copiedItem);
								detail = copiedItem.Text;
							}
						}
						else
						{
							//haal gegevens uit Xml
							baseitem = (CloudAdminAPI.DataObjects.BaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), item.NewData);
							// Added before the lookup below, so an Add row always finds its own
							// item in addedItems and is never marked deleted.
							if (item.ChangeAction == ChangeActionTypes.Add)
								this.addedItems.Add(baseitem);

							defaultBaseItem = this.OfflineBaseItemGet(baseitem.ItemId);
							if (defaultBaseItem == null)
							{
								detail = Properties.Resources.OfflineSync_UnknownDeleted;
								imageIdx = 1;
								node.Checked = false;
							}
							else detail = defaultBaseItem.Text;
						}

						 break;

					case ChangeDestinationTypes.ItemSort:

						destinationName = Properties.Resources.OfflineSyncAction_ItemSort;

						//haal gegevens uit Xml
						CloudAdminAPI.DataObjects.BaseItem baseitemsort = (CloudAdminAPI.DataObjects.BaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), item.NewData);

						// As with ItemOrder, the lookup only decides the deleted state; the text
						// comes from NewData with the sort-on or sort-off suffix appended.
						defaultBaseItem = this.OfflineBaseItemGet(baseitemsort.ItemId);
						if (defaultBaseItem == null)
						{
							detail = Properties.Resources.OfflineSync_UnknownDeleted;
							imageIdx = 1;
							node.Checked = false;
						}
						else detail = baseitemsort.Text + ((baseitemsort.Sort) ? Properties.Resources.OfflineSync_SortChecked : Properties.Resources.OfflineSync_SortUnChecked);

						break;

					// Log rows reference no item, so they are never marked deleted; a log type not
					// listed leaves Details empty.
					case ChangeDestinationTypes.Logs:

						destinationName = Properties.Resources.OfflineSyncAction_Logs;

						//haal gegevens uit Xml
						CloudAdminAPI.Interfaces.LogItem logItem = (CloudAdminAPI.Interfaces.LogItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.Interfaces.LogItem), item.NewData);

						//documenteer
						switch (logItem.LogType)
						{
							case CloudAdminAPI.Interfaces.LogTypes.Change:
								detail = Properties.Resources.OfflineSync_ChangeLogItem;
								break;

							case CloudAdminAPI.Interfaces.LogTypes.Error:
								detail = Properties.Resources.OfflineSync_ErrorLogItem;
								break;

							case CloudAdminAPI.Interfaces.LogTypes.Security:
								detail = Properties.Resources.OfflineSync_SecurityLogItem;
								break;

							case CloudAdminAPI.Interfaces.LogTypes.History:
								detail = Properties.Resources.OfflineSync_HistoryLogItem;
								break;
							case CloudAdminAPI.Interfaces.LogTypes.LogBook:
								detail = Properties.Resources.OfflineSync_LogBookLogItem;
								break;
						}
						break;

					default:
						destinationName = String.Empty;
						break;
				}

				// Column names must match the FieldName values set on the designer columns.
				node.SetValue("ActionType", actionName);
				node.SetValue("Destination", destinationName);
				node.SetValue("Details", detail);
				node.ImageIndex = imageIdx;
				node.SelectImageIndex = imageIdx;

			}
			catch (Exception)
			{
			}
			// The Tag is what simpleButtonSync_Click reads back, so each kept row must have its
			// change object here.
			node.Tag = item;
			return true;
		}

		/// <summary>
		/// Rebuilds addedItems and the tree rows from the stored offline changes; a null list
		/// leaves the tree empty.
		/// </summary>
		private void LoadSyncData()
		{
			this.addedItems = new List<CloudAdminAPI.Interfaces.IBaseItem>();
			List<OfflineChangeItem> offlinechanges = CloudAdminCommon.Access.DataAccessor.GetOfflineChanges();
			if (offlinechanges == null) return;
			
			// Ordering comes from the change items' own comparison.
			offlinechanges.Sort();
			// Walks the sorted list from the end, so rows appear in reverse of the sort order and
			// addedItems only holds items from entries already visited.
			for (int i = offlinechanges.Count -1; i >= 0; i--)
			{
				OfflineChangeItem item = offlinechanges[i];
				TreeListNode node = treeList1.Nodes.Add();
				// Shows the change time in local time as the short date, a dash, then the long
				// time.
				node.SetValue("Timestamp", item.ChangeTimestamp.ToLocalTime().ToShortDateString() + " - " + item.ChangeTimestamp.ToLocalTime().ToLongTimeString());
				// The node is added first so AddDetailsToNode can fill it, then deleted when that
				// method says the change should be hidden.
				if (!AddDetailsToNode(item, node))
					treeList1.DeleteNode(node);
			} 
		}

		/// <summary>
		/// Sets all visible texts from resources and fills the tree's icon list.
		/// </summary>
		private void LocalizeControls()
		{
			this.Text = Properties.Resources.OfflineSyncTitle;
			simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
			simpleButtonSync.Text = Properties.Resources.OfflineSync_Sync;
			labelInfo.Text = Properties.Resources.OfflineSyncInfo;
			treeListColumnCheck.Caption = String.Empty;
			treeListColumnActionType.Caption = Properties.Resources.OfflineSync_ColumnAction;
			treeListColumnDestination.Caption = Properties.Resources.OfflineSync_ColumnDestination;
			treeListColumnDetails.Caption = Properties.Resources.OfflineSync_ColumnDetails;
			treeListColumnTimestamp.Caption = Properties.Resources.OfflineSync_ColumnTimestamp;
			labelLegend1.ImageOptions.SvgImage = CloudAdminResources.SvgImages.warning;
			labelLegend1.Text = Properties.Resources.OfflineSync_LegendWarning;
			labelLegend2.ImageOptions.SvgImage = CloudAdminResources.SvgImages.Delete;
			labelLegend2.Text = Properties.Resources.OfflineSync_LegendDelete;
			// The add order fixes the icon indexes: warning becomes 0 and delete becomes 1, as
			// used by AddDetailsToNode and BeforeCheckNode.
			this.svgImageCollection1.Add(CloudAdminResources.SvgImages.warning);
			this.svgImageCollection1.Add(CloudAdminResources.SvgImages.Delete);
		}

		#endregion Constructors

		#region Event Handlers

		//event handlers
		private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
		{
			// Only top-level nodes are visited; LoadSyncData adds every row at the top level.
			if (this.treeList1.Nodes != null)
				foreach(TreeListNode node in this.treeList1.Nodes)
					node.Checked = true;
		}

		private void toolStripMenuItemSelectNone_Click(object sender, EventArgs e)
		{
			if (this.treeList1.Nodes != null)
				foreach (TreeListNode node in this.treeList1.Nodes)
					node.Checked = false;
		}

		/// <summary>
		/// Applies each checked row's change in tree order inside one transaction, then commits,
		/// deletes both offline files and closes with OK. Any exception rolls the whole transaction
		/// back.
		/// </summary>
		private void simpleButtonSync_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// The transaction is committed only after every checked change has run, so a
				// failure part way leaves none of them applied.
				CloudAdminCommon.Access.DataAccessor.StartTransaction();

				foreach (TreeListNode node in this.treeList1.Nodes)
				{
					if (node.Checked)
					{
						// The change object comes from node.Tag, as set by AddDetailsToNode; the
						// NewData payloads are parsed again here in the same way.
						OfflineChangeItem item = (OfflineChangeItem)node.Tag;
						switch (item.ChangeDestination)
						{
							case ChangeDestinationTypes.ItemOrder:

								//haal gegevens uit Xml
								CloudAdminAPI.DataObjects.BaseItem baseitem = (CloudAdminAPI.DataObjects.BaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), item.NewData);

								//set
								CloudAdminCommon.Access.DataAccessor.BaseItemSequenceSet(baseitem);

								break;

							case ChangeDestinationTypes.ItemProperties:

								//haal gegevens uit Xml
								CloudAdminAPI.DataObjects.PropertiesItemData propertiesItemData = (CloudAdminAPI.DataObjects.PropertiesItemData)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.PropertiesItemData), item.NewData);

								//kijken of dit object nog bestaat
								CloudAdminAPI.Interfaces.IBaseItem checkitem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(propertiesItemData.ItemId);

								//set or remove
								switch (item.ChangeAction)
								{
									// Add and Update both write the property data; any other
									// action on this destination does nothing.
									case ChangeActionTypes.Add:
									case ChangeActionTypes.Update:

										CloudAdminCommon.Access.DataAccessor.PropertiesSet(checkitem, propertiesItemData);

										break;

									case ChangeActionTypes.Remove:

										CloudAdminCommon.Access.DataAccessor.PropertiesRemove(checkitem, propertiesItemData);

										break; 
								}

								break;

							case ChangeDestinationTypes.ItemPropertiesUsage:

								//haal gegevens uit Xml
								CloudAdminAPI.DataObjects.PropertiesItemUsage propertiesItemUsage = (CloudAdminAPI.DataObjects.PropertiesItemUsage)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.PropertiesItemUsage), item.NewData);

								//kijken of dit object nog bestaat
								CloudAdminAPI.Interfaces.IBaseItem checkusage = CloudAdminCommon.Access.DataAccessor.BaseItemGet(propertiesItemUsage.ItemId);

								//set or remove
								switch (item.ChangeAction)
								{
									case ChangeActionTypes.Add:
									case ChangeActionTypes.Update:

										CloudAdminCommon.Access.DataAccessor.PropertiesUsageSet(checkusage, propertiesItemUsage);

										break;

									case ChangeActionTypes.Remove:

										CloudAdminCommon.Access.DataAccessor.PropertiesUsageRemove(checkusage, propertiesItemUsage);

										break; 
								}

								break;

							case ChangeDestinationTypes.ItemRoles:

								// Same encoding as in AddDetailsToNode: item id in NewData, role
								// id in OldData; only Add and Remove are applied.
								Guid roleitemId = new Guid(item.NewData);
								Guid roleId = new Guid(item.OldData);

								//kijken of dit object nog bestaat
								CloudAdminAPI.Interfaces.IBaseItem checkrole = CloudAdminCommon.Access.DataAccessor.BaseItemGet(roleitemId);

								//set or remove
								switch (item.ChangeAction)
								{
									case ChangeActionTypes.Add:

										CloudAdminCommon.Access.DataAccessor.BaseItemRolesAdd(checkrole, roleId);

										break;

									case ChangeActionTypes.Remove:

										CloudAdminCommon.Access.DataAccessor.BaseItemRolesRemove(checkrole, roleId);

										break; 
								}

								break;

							case ChangeDestinationTypes.Items:
								
								// For a copy, the source is read from the database and copied
								// under the new parent with the id recorded offline, using the
								// same three-id layout as when loading.
								Guid newId = Guid.Empty;
								Guid newParentId = Guid.Empty;
								//set or remove
								if (item.ChangeAction == ChangeActionTypes.Copy)
								{
									List<Guid> copyIds = (List<Guid>)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(List<Guid>), item.NewData);

									newId = copyIds[0];
									newParentId = copyIds[1];

									CloudAdminCommon.Access.DataAccessor.ItemCopy(CloudAdminCommon.Access.DataAccessor.BaseItemGet(copyIds[2]), newParentId, newId);
								}
								else
								{
									//haal gegevens uit Xml
									baseitem = (CloudAdminAPI.DataObjects.BaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), item.NewData);
								
									// Add and Update both store the whole deserialized item;
									// Remove deletes by id unless the id is one of the
									// connection's root items.
									switch (item.ChangeAction)
									{
										case ChangeActionTypes.Add:
										case ChangeActionTypes.Update:

											CloudAdminCommon.Access.DataAccessor.BaseItemSet(baseitem);

											break;

										case ChangeActionTypes.Remove:

											if (CloudAdminCommon.Access.ConnectionManager.RootItems.Contains(baseitem.ItemId))
											{
												//we kunnen wortel items niet wijzigen dus dan ook niet verwijderen
												break;
											}
											else
												CloudAdminCommon.Access.DataAccessor.BaseItemRemove(baseitem.ItemId);

											break;
									}
								}

								break;

							case ChangeDestinationTypes.ItemSort:

								// Sort changes are deserialized and written in one call.
								CloudAdminCommon.Access.DataAccessor.BaseItemSortSet((CloudAdminAPI.DataObjects.BaseItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.DataObjects.BaseItem), item.NewData));

								break;

							case ChangeDestinationTypes.Logs:

								CloudAdminAPI.Interfaces.LogItem logItem = (CloudAdminAPI.Interfaces.LogItem)CommonHelper.Helper.SerializerFunctions.GetObjectFromXmlString(typeof(CloudAdminAPI.Interfaces.LogItem), item.NewData);
								CloudAdminCommon.Access.DataAccessor.LogItemAdd(logItem);

								break;
						}

					}
				}

				//commit
				CloudAdminCommon.Access.DataAccessor.EndTransaction(true);

				//delete file
				CloudAdminCommon.Access.DataAccessor.DeleteOfflineFile();
				// Both offline files are removed only after a successful commit.
				CloudAdminCommon.Access.DataAccessor.DeleteOfflineChangesFile();

				//message
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, Properties.Resources.OfflineSync_SyncSuccessTitle, Properties.Resources.OfflineSync_SyncSuccessDetails);

				//close form
				this.DialogResult = DialogResult.OK;
				// Close is called explicitly because the Sync button carries no DialogResult of
				// its own.
				this.Close();
			}
			catch (Exception)
			{
				// Rolls back everything done in this click before asking the user.
				CloudAdminCommon.Access.DataAccessor.EndTransaction(false);

				// Only the No answer changes the result, setting DialogResult to None.
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.OfflineSync_SyncErrorDetails, Properties.Resources.OfflineSync_SyncErrorTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				{
					this.DialogResult = DialogResult.None;
				}
			}
			finally
			{
				// Restores both cursors whether the sync succeeded or failed.
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

		}

		/// <summary>
		/// The button's designer DialogResult is Cancel, so the dialog closes after this handler
		/// unless it sets DialogResult back to None.
		/// </summary>
		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			// Answering No keeps the dialog open with nothing deleted; Yes deletes only the
			// offline changes file and lets the dialog close with Cancel.
			if (DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.OfflineSync_AbortDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			//else delete file
			CloudAdminCommon.Access.DataAccessor.DeleteOfflineChangesFile();
		}
		#endregion Event Handlers


	}
}
