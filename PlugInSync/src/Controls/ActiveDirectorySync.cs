/*
 * Presents and edits the settings of an Active Directory sync item in a DevExpress property panel,
 * and can start that sync or show its command line. A host assigns Properties, which SetProperties
 * copies into the controls before CustomizeControls enables or hides controls for the chosen sync
 * type, OU mode and rights. Reading Properties, or any nested control losing focus, runs
 * GetProperties. CustomizeControls is re-run whenever the sync type, OU mode, SSL box, read-only
 * flag or create flag changes, so enablement always follows current control values. BaseItem
 * should be set before ReadOnly, since both that setter and CustomizeControls check rights against
 * it.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Access;
using PlugInSync.DataObjects;
using PlugInSync.Helper;
using PlugInSync.Properties;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Security;
using DevExpress.XtraEditors;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;

namespace PlugInSync.Controls
{
	public partial class ActiveDirectorySync : UserControl, IPropertiesControl, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
	{
		/// <summary>
		/// Item whose rights decide edit and run access, and whose ItemId is passed to the sync and
		/// command-line dialogs; null until the host sets BaseItem.
		/// </summary>
		private IBaseItem m_BaseItem;
		private bool m_ReadOnly;
		/// <summary>
		/// Set by the host when the item is new; the Sync button then saves through the save
		/// operator before syncing.
		/// </summary>
		private bool m_CreateItem;
		/// <summary>
		/// When true, CustomizeControls keeps the Sync and Command Line buttons disabled.
		/// </summary>
		private bool m_MultiEdit;

		private ActiveDirectoryProperties m_Properties;
		/// <summary>
		/// The object last handed to the Properties setter, or a fresh default instance when that
		/// value was null or of another type.
		/// </summary>
		private ActiveDirectoryProperties m_OrgProperties;

		/// <summary>
		/// Read once at construction; controls which custom rows and combos are shown and what
		/// their labels say.
		/// </summary>
		private ConnectionCustomFieldsSettings customSettings;

		private PopupEditTreeListHelper popupCredHelper;

		public ActiveDirectorySync()
		{
			InitializeComponent();

			// Must be loaded before LocalizeControls, which reads the custom field texts to size
			// the layout.
			customSettings = CloudAdminCommon.Access.ConfigDataAccessor.CustomFieldsSettings;

			LocalizeControls();

			popupCredHelper = new PopupEditTreeListHelper( popupContainerEditCreds );

			// Runs after InitializeComponent so the whole control tree exists when handlers are
			// attached.
			this.RegisterFocusLostHandlers( this.Controls );

			this.buttonEditOU.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( ButtonEditOU_ButtonClick );
			this.buttonEditExcludeOU.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( ButtonEditExcludeOU_ButtonClick );
		}

		/// <summary>
		/// Walks the tree depth first, handling a control's children before the control, so every
		/// nested editor, not only the top-level panel, calls ValueChanged when it loses focus.
		/// </summary>
		private void RegisterFocusLostHandlers( Control.ControlCollection controls )
		{
			foreach ( Control c in controls )
			{
				this.RegisterFocusLostHandlers( c.Controls );
				c.LostFocus += new EventHandler( ValueChanged );
			}
		}

		private void ValueChanged( Object sender, EventArgs e )
		{
			GetProperties();
		}

		/// <summary>
		/// Fills every caption and combo list from resources; the combos whose SelectedIndex is
		/// later set from enum casts in SetProperties receive their items in the same order as
		/// those enum values.
		/// </summary>
		private void LocalizeControls()
		{
			labelSyncType.Text = Resources.Properties_ADSyncType;
			comboBoxEditSyncType.Properties.Items.Clear();
			comboBoxEditSyncType.Properties.Items.Add( Resources.Properties_SyncType_OU );
			comboBoxEditSyncType.Properties.Items.Add( Resources.Properties_SyncType_Group );

			labelCompareField.Text = Resources.Properties_SynchField;
			labelCredentials.Text = Resources.Properties_Credentials;
			labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
			labelExcludeOU.Text = Resources.Properties_OUExcludes;
			labelNameMapping.Text = Resources.Properties_NameMapping;
			labelOU.Text = Resources.Properties_OU;
			labelFieldMapping.Text = Resources.Properties_FieldMappings;
			labelOptions.Text = Resources.Properties_Options;
			labelSource.Text = Resources.Properties_Source;
			labelProtocol.Text = Resources.Properties_Protocol;
			labelOSType.Text = Resources.Properties_OSType;

			checkEditStructure.Text = CloudAdminResources.Resources.Sync_SynchSubFolders;
			checkEditSyncDeactivated.Text = CloudAdminResources.Resources.Sync_SyncDeactivatedObjects;
			checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
			checkEditNoDestination.Text = CloudAdminResources.Resources.Sync_NoDestination;
			checkEditNoDescription.Text = CloudAdminResources.Resources.Sync_NoDescription;
			checkEditCreateRootNode.Text = CloudAdminResources.Resources.Sync_CreateRootNode;
			checkEditIgnoreDestinationStructure.Text = CloudAdminResources.Resources.Sync_IgnoreDestination;
			simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
			simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

			radioGroupSingleOU.Properties.Items[0].Description = Resources.Properties_SingleOU;
			radioGroupSingleOU.Properties.Items[1].Description = Resources.Properties_MultipleOUs;

			checkEditUseSsl.Text = Resources.Properties_UseSslOverPort;

			ProtocolsHelper.SetProtocolsImageComboBoxItems( imageComboBoxEditProtocol, false );
			imageComboBoxEditProtocol.SelectedIndex = 0;

			// Drops mnemonic markers for screen readers, e.g. "&Name mapping" becomes "Name
			// mapping".
			comboBoxEditNameMapping.Properties.AccessibleName = Resources.Properties_NameMapping.Replace( "&", string.Empty );
			comboBoxEditNameMapping.Properties.Items.Clear();
			comboBoxEditNameMapping.Properties.Items.Add( Resources.Properties_SyncMapping_NameName );
			comboBoxEditNameMapping.Properties.Items.Add( Resources.Properties_SyncMapping_NameFQDN );
			comboBoxEditNameMapping.Properties.Items.Add( Resources.Properties_SyncMapping_FQDNFQDN );
			comboBoxEditNameMapping.Properties.Items.Add( Resources.Properties_SyncMapping_NameDescName );
			comboBoxEditNameMapping.Properties.Items.Add( Resources.Properties_SyncMapping_NameDescFQDN );

			comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace( "&", string.Empty );
			comboBoxEditDeleteObjects.Properties.Items.Clear();
			comboBoxEditDeleteObjects.Properties.Items.Add( CloudAdminResources.Resources.Sync_DeleteOptionDelete );
			comboBoxEditDeleteObjects.Properties.Items.Add( CloudAdminResources.Resources.Sync_DeleteOptionShowDeleteIcon );
			comboBoxEditDeleteObjects.Properties.Items.Add( CloudAdminResources.Resources.Sync_DeleteOptionIgnore );

			comboBoxEditCompare.Properties.AccessibleName = Resources.Properties_SynchField.Replace( "&", string.Empty );
			comboBoxEditCompare.Properties.Items.Clear();
			// These items are the enum values themselves, so index 0 is objectSid and index 1 is
			// Name, matching the cast of CompareField in SetProperties.
			comboBoxEditCompare.Properties.Items.Add( ActiveDirectoryProperties.SyncField.objectSid );
			comboBoxEditCompare.Properties.Items.Add( ActiveDirectoryProperties.SyncField.Name );

			comboBoxEditOSType.Properties.AccessibleName = Resources.Properties_OSType.Replace( "&", string.Empty );
			comboBoxEditOSType.Properties.Items.Clear();
			comboBoxEditOSType.Properties.Items.Add( Resources.Properties_OSType_All );
			comboBoxEditOSType.Properties.Items.Add( Resources.Properties_OSType_Server );
			comboBoxEditOSType.Properties.Items.Add( Resources.Properties_OSType_Clients );

			ProtocolsHelper.SetProtocolsImageComboBoxItems( imageComboBoxEditProtocol, false );
			imageComboBoxEditProtocol.Properties.AccessibleName = Resources.Properties_Protocol.Replace( "&", string.Empty );

			// Rows 11 to 13 are the Custom1 to Custom3 rows of the table; a row is hidden whenever
			// its configured caption is null or empty.
			tablePanel1.Rows[13].Visible = ! string.IsNullOrEmpty( customSettings.Custom3Text );
			labelCustom3.Text = customSettings.Custom3Text;
			tablePanel1.Rows[12].Visible = ! string.IsNullOrEmpty( customSettings.Custom2Text );
			labelCustom2.Text = customSettings.Custom2Text;
			tablePanel1.Rows[11].Visible = ! string.IsNullOrEmpty( customSettings.Custom1Text );
			labelCustom1.Text = customSettings.Custom1Text;

			SetADProperties( comboBoxEditCustom1 );
			SetADProperties( comboBoxEditCustom2 );
			SetADProperties( comboBoxEditCustom3 );
		}

		/// <summary>
		/// Gives a custom-field combo a fixed list of AD attribute names; the list is cleared
		/// first, so calling this again does not duplicate entries.
		/// </summary>
		private void SetADProperties( ComboBoxEdit combo )
		{
			combo.Properties.Items.Clear();
			combo.Properties.Items.Add( "location" );
			combo.Properties.Items.Add( "managedBy" );
			combo.Properties.Items.Add( "operatingSystem" );
			combo.Properties.Items.Add( "operatingSystemServicePack" );
			combo.Properties.Items.Add( "operatingSystemVersion" );
		}

		/// <summary>
		/// Copies a properties object into the controls; credentials are loaded into the popup
		/// first so that assigning CredentialsId can match an entry.
		/// </summary>
		private void SetProperties( ActiveDirectoryProperties props )
		{
			popupCredHelper.LoadCredentials();
			// Normalizes line breaks in the OU list: the pattern matches CRLF, a lone CR or a lone
			// LF, so "A\nB" shows as "A" and "B" on separate lines using the platform newline.
			buttonEditOU.Text = System.Text.RegularExpressions.Regex.Replace( props.OU, @"\r\n?|\n", System.Environment.NewLine );
			buttonEditExcludeOU.Text = props.ExcludeOU;
			// Enum values are used directly as list indices, so each enum's numeric order must
			// match the item order added in LocalizeControls.
			comboBoxEditCompare.SelectedIndex = (int) props.CompareField;
			comboBoxEditDeleteObjects.SelectedIndex = (int) props.DeleteOption;
			comboBoxEditNameMapping.SelectedIndex = (int) props.NameMapping;
			comboBoxEditSyncType.SelectedIndex = (int) props.SyncType;
			comboBoxEditOSType.SelectedIndex = (int)props.SyncOnlyOSType;

			checkEditStructure.Checked = props.IncludeStructure;
			checkEditFlat.Checked = props.FlatSync;
			checkEditNoDescription.Checked = props.NoDescription;
			checkEditNoDestination.Checked = props.NoDestination;
			checkEditCreateRootNode.Checked = props.CreateRootNode;
			checkEditIgnoreDestinationStructure.Checked = props.IgnoreDestination;
			checkEditSyncDeactivated.Checked = props.SyncDeactivatedObjects;

			radioGroupSingleOU.EditValue = props.SingleOU;
			popupContainerEditCreds.EditValue = props.CredentialsId;

			this.checkEditUseSsl.Checked = props.UseSsl;

			ProtocolsHelper.SetProtocolIndexInComboBox( imageComboBoxEditProtocol, props.Protocol );

			CommonSyncHelper.SetLastSyncLabel( labelControlLastSync, props.LastSync );

			this.comboBoxEditCustom1.Text = props.Custom1;
			this.comboBoxEditCustom2.Text = props.Custom2;
			this.comboBoxEditCustom3.Text = props.Custom3;

			// Kept together with the label so the displayed last-sync time and the stored value
			// agree after loading.
			m_LastSynced = props.LastSync;

			// Runs last so enablement reflects the sync type and OU mode just loaded.
			CustomizeControls();
		}

		public System.Object Properties
		{
			get
			{
				// GetProperties is run on every read, so callers receive m_Properties as it stands
				// after that call rather than the object last assigned.
				this.GetProperties();
				return m_Properties;
			}
			set
			{
				// Null or a foreign type falls back to a new default ActiveDirectoryProperties
				// instead of failing.
				if ( value != null && value is ActiveDirectoryProperties )
				{
					m_OrgProperties = (ActiveDirectoryProperties)value;
				}
				else
				{
					m_OrgProperties = new ActiveDirectoryProperties();
				}

				SetProperties( m_OrgProperties );
			}
		}

		/// <summary>
		/// A read-only request is overridden to editable when the current BaseItem grants the
		/// SyncEdit right, so BaseItem must already be set when this runs.
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				m_ReadOnly = value;
				if ( m_ReadOnly )
				{
					if ( CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent( m_BaseItem, SecurityIdents.SyncEdit ) ) m_ReadOnly = false;
				}
				CustomizeControls();
			}
		}

		/// <summary>
		/// Recomputes enablement and visibility from m_ReadOnly, sync type, OU mode, rights and
		/// custom settings; it is cheap to call and is invoked from every handler that can change
		/// one of those inputs.
		/// </summary>
		private void CustomizeControls()
		{
			labelSyncType.Enabled = ! m_ReadOnly;
			comboBoxEditCompare.Enabled = ! m_ReadOnly;
			imageComboBoxEditProtocol.Enabled = ! m_ReadOnly;
			popupContainerEditCreds.Enabled = ! m_ReadOnly;
			checkEditStructure.Enabled = ! m_ReadOnly;
			checkEditSyncDeactivated.Enabled = ! m_ReadOnly;
			// Flat sync can only be toggled for sync type 0 (OU).
			checkEditFlat.Enabled = ! m_ReadOnly && comboBoxEditSyncType.SelectedIndex == 0;
			checkEditNoDescription.Enabled = ! m_ReadOnly;
			checkEditNoDestination.Enabled = ! m_ReadOnly;
			// Creating root nodes only makes sense for OU sync with several OUs, i.e. when the
			// radio group value is false; the value is cast to bool, so the group must hold true
			// or false.
			checkEditCreateRootNode.Enabled = ! m_ReadOnly && comboBoxEditSyncType.SelectedIndex == 0 && ! (bool) radioGroupSingleOU.EditValue;
			checkEditIgnoreDestinationStructure.Enabled = ! m_ReadOnly;
			labelOU.Enabled = ! m_ReadOnly;
			labelExcludeOU.Enabled = ! m_ReadOnly;
			labelCredentials.Enabled = ! m_ReadOnly;
			labelProtocol.Enabled = ! m_ReadOnly;
			labelCompareField.Enabled = ! m_ReadOnly;
			labelNameMapping.Enabled = ! m_ReadOnly;
			labelDeleteObjects.Enabled = ! m_ReadOnly;
			labelOSType.Enabled = ! m_ReadOnly;
			buttonEditOU.ReadOnly = m_ReadOnly;
			buttonEditOU.Properties.Buttons[0].Enabled = ! m_ReadOnly;
			buttonEditExcludeOU.ReadOnly = m_ReadOnly;
			buttonEditExcludeOU.Properties.Buttons[0].Enabled = ! m_ReadOnly;
			comboBoxEditDeleteObjects.Enabled = ! m_ReadOnly;
			comboBoxEditNameMapping.Enabled = ! m_ReadOnly;
			comboBoxEditSyncType.Enabled = ! m_ReadOnly;
			comboBoxEditOSType.Enabled = ! m_ReadOnly;
			
			labelCustom1.Enabled = ! m_ReadOnly;
			labelCustom2.Enabled = ! m_ReadOnly;
			labelCustom3.Enabled = ! m_ReadOnly;
			comboBoxEditCustom1.Enabled = ! m_ReadOnly;
			comboBoxEditCustom2.Enabled = ! m_ReadOnly;
			comboBoxEditCustom3.Enabled = ! m_ReadOnly;
			// Single and multiple OU choice applies only to OU sync.
			radioGroupSingleOU.Enabled = ! m_ReadOnly && comboBoxEditSyncType.SelectedIndex == 0;
			checkEditUseSsl.Enabled = ! m_ReadOnly;

			// A custom combo shows only when custom fields are enabled for AD sync and its caption
			// is set; its row visibility was already decided in LocalizeControls.
			comboBoxEditCustom1.Visible = customSettings.UseForADSync && ! string.IsNullOrEmpty( customSettings.Custom1Text );
			comboBoxEditCustom2.Visible = customSettings.UseForADSync && ! string.IsNullOrEmpty( customSettings.Custom2Text );
			comboBoxEditCustom3.Visible = customSettings.UseForADSync && ! string.IsNullOrEmpty( customSettings.Custom3Text );

			// Running a sync needs the SyncRun right on the item; Command Line follows the same
			// state.
			this.simpleButtonSync.Enabled = CloudAdminCommon.Access.DataAccessor.SecurityItemIsAllowedForIdent( m_BaseItem, SecurityIdents.SyncRun );
			if ( m_MultiEdit )
			{
				this.simpleButtonSync.Enabled = false;
			}
			this.simpleButtonCommandLine.Enabled = this.simpleButtonSync.Enabled;

			// Excludes apply only to OU sync, so the exclude field and its label are hidden for
			// the other types.
			buttonEditExcludeOU.Visible = comboBoxEditSyncType.SelectedIndex == 0;
			labelExcludeOU.Visible = comboBoxEditSyncType.SelectedIndex == 0;

			if (comboBoxEditSyncType.SelectedIndex == 0)
			{
				labelOU.Text = Resources.Properties_OU;
			}
			else if ( comboBoxEditSyncType.SelectedIndex == 1 )
			{
				labelOU.Text = Resources.Properties_Group;
				// Group sync forces flat sync on, and the box stays disabled since flat sync is
				// only enabled for type 0, so the choice cannot be undone while type 1 is
				// selected.
				checkEditFlat.Checked = true;
			}
			else if ( comboBoxEditSyncType.SelectedIndex == 2 )
			{
				labelOU.Text = Resources.Properties_Query;
			}
			
		}

		/// <summary>
		/// Reacts only to ellipsis buttons; the dialog shown depends on sync type and OU mode, and
		/// the result replaces the OU field text only when the dialog returns OK.
		/// </summary>
		void ButtonEditOU_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
		{
			if ( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis )
			{
				this.Cursor = Cursors.WaitCursor;

				if ( comboBoxEditSyncType.SelectedIndex == 0 )
				{
					if ( (bool) radioGroupSingleOU.EditValue )
					{
						using ( CloudAdminCommon.Dialogs.BrowseAD.DialogSelectActiveDirectoryOU dialog = new CloudAdminCommon.Dialogs.BrowseAD.DialogSelectActiveDirectoryOU() )
						{
							// Limits browsing to organizational units, containers and built-in
							// domain objects.
							dialog.LdapSearchFilter = "(|(objectClass=organizationalUnit)(objectClass=Container)(objectClass=builtInDomain))";
							if ( dialog.ShowDialog() == DialogResult.OK )
							{
								buttonEditOU.Text = dialog.SelectedDirectoryPath;
							}
						}
					}
					else
					{
						// Multiple OU mode reuses the exclude list dialog under the include title,
						// seeded with the current field text.
						using ( global::PlugInSync.Dialogs.SynchADExcludesDialog excludesDialog = new global::PlugInSync.Dialogs.SynchADExcludesDialog() )
						{
							excludesDialog.Title = Resources.SyncIncludeOU_Title;
							excludesDialog.OUList = buttonEditOU.Text;
							if ( excludesDialog.ShowDialog() == DialogResult.OK )
							{
								buttonEditOU.Text = excludesDialog.OUList;
							}
						}
					}
				}
				else if ( comboBoxEditSyncType.SelectedIndex == 1 )
				{
					using ( CloudAdminCommon.Dialogs.BrowseAD.DialogUsersAndGroups dialog = new CloudAdminCommon.Dialogs.BrowseAD.DialogUsersAndGroups( CloudAdminCommon.Dialogs.BrowseAD.ADBrowseType.Group, false, CloudAdminCommon.Dialogs.BrowseAD.SecurityObjectDisplayType.ospsBuiltInObject ) )
					{
						dialog.LdapSearchFilter = "(|(objectClass=group)(objectClass=Container)(objectClass=builtInDomain))";
						if ( dialog.ShowDialog() == DialogResult.OK )
						{
							// The field is cleared first so the selection replaces earlier groups;
							// names are then joined by newlines, e.g. two groups give "DN1",
							// newline, "DN2", with no trailing newline.
							buttonEditOU.Text = String.Empty;
							foreach ( CloudAdminCommon.Dialogs.BrowseAD.SecurityListViewItem item in dialog.ListViewSelectedItems.Items )
							{
								if ( !String.IsNullOrEmpty( buttonEditOU.Text ) )
								{
									buttonEditOU.Text += System.Environment.NewLine;
								}
								buttonEditOU.Text += item.DistinguishedName;
							}
						}
					}
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Edits the exclude list with the same dialog as multiple OU mode, under the exclude
		/// title.
		/// </summary>
		void ButtonEditExcludeOU_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
		{
			if ( e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis )
			{
				this.Cursor = Cursors.WaitCursor;

				using ( global::PlugInSync.Dialogs.SynchADExcludesDialog excludesDialog = new global::PlugInSync.Dialogs.SynchADExcludesDialog() )
				{
					excludesDialog.Title = Resources.SyncExcludeOU_Title;
					excludesDialog.OUList = buttonEditExcludeOU.Text;
					if ( excludesDialog.ShowDialog() == DialogResult.OK )
					{
						buttonEditExcludeOU.Text = excludesDialog.OUList;
					}
				}
				this.Cursor = Cursors.Default;
			}
		}

		#region INodeRolePropertiesBaseItemAccess Members

		public IBaseItem BaseItem
		{
			get
			{
				return this.m_BaseItem;
			}
			set
			{
				this.m_BaseItem = value;
			}
		}

		#endregion

		#region IPropertiesItemCreate Members

		public bool CreateItem
		{
			set 
			{
				m_CreateItem = value;
				CustomizeControls();
			}
		}

		#endregion

		#region IPropertiesControlMultiEditMode Members

		public bool MultiEdit
		{
			set
			{
				m_MultiEdit = value;
				// Re-reads the settings into a local that shadows the field; only the three custom
				// check boxes get their tags changed here.
				var customSettings = CloudAdminCommon.Access.ConfigDataAccessor.CustomFieldsSettings;
				// A non-empty caption yields a tag such as "MultiEdit:ADCustom1"; otherwise the
				// tag is emptied.
				this.checkEditMultiEditCustom1.Tag = ! string.IsNullOrEmpty( customSettings.Custom1Text ) ? "MultiEdit:ADCustom1" : string.Empty;
				this.checkEditMultiEditCustom2.Tag = ! string.IsNullOrEmpty( customSettings.Custom2Text ) ? "MultiEdit:ADCustom2" : string.Empty;
				this.checkEditMultiEditCustom3.Tag = ! string.IsNullOrEmpty( customSettings.Custom3Text ) ? "MultiEdit:ADCustom3" : string.Empty;
			}
		}

		#endregion

		/// <summary>
		/// Runs an AD sync for this item after a license check, a confirmation and, for new items,
		/// a save, stopping at whichever step fails or is declined.
		/// </summary>
		private void simpleButtonSync_Click( object sender, EventArgs e )
		{
			if ( CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware )
			{
				XtraMessageBox.Show( this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}

			if ( XtraMessageBox.Show( this, CloudAdminResources.Resources.RunSyncAreYouSure, ProgramName.Fullname, MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question ) != System.Windows.Forms.DialogResult.Yes )
			{
				return;
			}

			if ( this.m_CreateItem )
			{
				// A new item must be stored through the save operator before syncing; a missing
				// operator is treated like a failed save.
				if ( this.m_SaveOperator == null || !this.m_SaveOperator.Save( false, false ) )
				{
					XtraMessageBox.Show( CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
					return;
				}
			}
			// The properties are read from the controls at the moment of the click, so unsaved
			// edits in the panel are what the sync receives.
			ActiveDirectoryProperties pr = GetProperties();
			SyncHelper syncHelper = new SyncHelper();
			syncHelper.SyncAD( this, this.m_BaseItem.ItemId, pr, true );

			// The label is refreshed from pr.LastSync as it stands after SyncAD returns.
			m_LastSynced = pr.LastSync;
			CommonSyncHelper.SetLastSyncLabel( labelControlLastSync, pr.LastSync );
		}

		private void comboBoxEditSyncType_SelectedIndexChanged_1( object sender, EventArgs e )
		{
			CustomizeControls();
		}

		private void radioGroupSingleOU_SelectedIndexChanged( object sender, EventArgs e )
		{
			CustomizeControls();
		}

		private void checkEditSetDestination_CheckedChanged( object sender, EventArgs e )
		{
			CustomizeControls();
		}

		private void checkEditUseSsl_CheckedChanged( object sender, EventArgs e )
		{
			CustomizeControls();
		}

		/// <summary>
		/// Shows the command line dialog for this item with the "AD" sync kind; it reads
		/// BaseItem.ItemId, so BaseItem must be set.
		/// </summary>
		private void simpleButtonCommandLine_Click( object sender, EventArgs e )
		{
			using ( SyncCommandLineInfo dialog = new SyncCommandLineInfo( "AD", this.m_BaseItem.ItemId ) )
			{
				dialog.ShowDialog();
			}
		}

	}
}
