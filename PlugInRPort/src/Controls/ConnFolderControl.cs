/*
 * A properties panel for editing a folder's sync settings: URL, credentials, delete option, the
 * ignore-destination flag, a custom client id, and the last sync time. It can also start a sync or
 * show command-line information. Settings come in through the Properties setter, which calls
 * SetProperties to fill the editors. GetProperties copies the editors back into m_Properties; it
 * runs from the Properties getter, whenever any child control loses focus, and before a sync. The
 * read-only, multi-edit and create flags, together with the base item's security rights, feed
 * CustomizeControls, which decides what is editable and whether the sync buttons work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Security;
using CloudAdminResources;
using CommonHelper.License;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PlugInRPort.DataObjects;
using PlugInRPort.Helper;
using PlugInRPort.Properties;

namespace PlugInRPort.Controls
{
	public class ConnFolderControl : UserControl, IPropertiesControl, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
	{
		/// <summary>
		/// Write-only; the sync handler uses it only for an item that is still being created, to
		/// save it before syncing.
		/// </summary>
		public ICustomPropertiesDialogSave SaveOperator
		{
			set
			{
				m_SaveOperator = value;
			}
		}

		private IBaseItem m_BaseItem;

		private bool m_ReadOnly;

		private bool m_CreateItem;

		private bool m_MultiEdit;

		/// <summary>
		/// No editor holds the last sync time, so it is kept here between SetProperties, a sync run
		/// and GetProperties.
		/// </summary>
		private DateTime m_LastSynced = DateTime.MinValue;

		/// <summary>
		/// Created lazily and refilled by GetProperties. It is a separate object from
		/// m_OrgProperties, so the getter hands back a different instance from the one passed in.
		/// </summary>
		private RPortFolderProperties m_Properties;

		/// <summary>
		/// Holds whatever was last given to the Properties setter, or a new default when that value
		/// was null or of another type.
		/// </summary>
		private RPortFolderProperties m_OrgProperties;

		private global::CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave m_SaveOperator;

		private ConnectionCustomFieldsSettings customSettings;

		private PopupEditTreeListHelper popupCredHelper;

		private global::System.ComponentModel.IContainer components;

		private global::DevExpress.Utils.Layout.TablePanel tablePanel1;

		private global::DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;

		private global::DevExpress.XtraEditors.LabelControl labelDeleteObjects;

		private global::DevExpress.XtraEditors.LabelControl labelOptions;

		private global::DevExpress.XtraEditors.LabelControl labelCredentials;

		private global::DevExpress.XtraEditors.LabelControl labelSource;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit21;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit15;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit9;

		private global::DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;

		private global::DevExpress.XtraEditors.SimpleButton simpleButtonSync;

		private global::DevExpress.XtraEditors.CheckEdit checkEditIgnoreDestinationStructure;

		private global::DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;

		private global::DevExpress.XtraEditors.LabelControl labelControlLastSync;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit4;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit11;

		private global::DevExpress.XtraEditors.LabelControl labelControl1;

		private global::DevExpress.XtraEditors.TextEdit textEditUrl;

		private global::DevExpress.XtraEditors.LabelControl labelControlUrl;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit2;

		private global::DevExpress.XtraEditors.TextEdit textEditCustomClientId;

		private global::DevExpress.XtraEditors.LabelControl labelControlCustomClientId;

		private global::DevExpress.XtraEditors.CheckEdit checkEdit1;

		public ConnFolderControl()
		{
			InitializeComponent();
			customSettings = ConfigDataAccessor.CustomFieldsSettings;
			LocalizeControls();
			// SetProperties calls the helper's LoadCredentials before it assigns the stored
			// credentials id to the popup.
			popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);
			// Runs after InitializeComponent so that every child control already exists.
			RegisterFocusLostHandlers(Controls);
		}

		/// <summary>
		/// Recurses into children before subscribing the control itself, so controls nested inside
		/// tablePanel1 at any depth also refresh m_Properties on LostFocus.
		/// </summary>
		private void RegisterFocusLostHandlers(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				RegisterFocusLostHandlers(control.Controls);
				control.LostFocus += ValueChanged;
			}
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			GetProperties();
		}

		private void LocalizeControls()
		{
			labelCredentials.Text = global::PlugInRPort.Properties.Resources.Properties_Credentials;
			labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
			labelOptions.Text = global::PlugInRPort.Properties.Resources.Properties_Options;
			labelControlUrl.Text = global::PlugInRPort.Properties.Resources.Properties_Url;
			labelControlCustomClientId.Text = global::PlugInRPort.Properties.Resources.Properties_CustomClientId;
			checkEditIgnoreDestinationStructure.Text = CloudAdminResources.Resources.Sync_IgnoreDestination;
			simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
			simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
			// Strips the mnemonic marker for screen readers; for example "&Delete" becomes
			// "Delete".
			comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);
			// The item positions must follow the SyncDeleteOptions values, because GetProperties
			// casts SelectedIndex straight to the enum and SetProperties casts the enum straight
			// back to an index.
			comboBoxEditDeleteObjects.Properties.Items.Clear();
			comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionDelete);
			comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionShowDeleteIcon);
			comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionIgnore);
		}

		private RPortFolderProperties GetProperties()
		{
			if (m_Properties == null)
			{
				m_Properties = new RPortFolderProperties();
			}
			m_Properties.Url = textEditUrl.Text;
			m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
			m_Properties.IgnoreDestination = checkEditIgnoreDestinationStructure.Checked;
			m_Properties.CustomClientId = textEditCustomClientId.Text;
			m_Properties.LastSync = m_LastSynced;
			// Only an IBaseItem in EditValue produces a credentials id; any other value, including
			// null, stores Guid.Empty.
			if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
			{
				m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
			}
			else
			{
				m_Properties.CredentialsId = Guid.Empty;
			}
			return m_Properties;
		}

		private void SetProperties(RPortFolderProperties props)
		{
			// Loads the credentials list first, then gives the popup the stored CredentialsId as
			// its value.
			popupCredHelper.LoadCredentials();
			textEditUrl.Text = props.Url;
			comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
			checkEditIgnoreDestinationStructure.Checked = props.IgnoreDestination;
			popupContainerEditCreds.EditValue = props.CredentialsId;
			textEditCustomClientId.Text = props.CustomClientId;
			m_LastSynced = props.LastSync;
			CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
			// Re-applies the enabled and read-only state after the editors are filled.
			CustomizeControls();
		}

		public object Properties
		{
			get
			{
				GetProperties();
				return m_Properties;
			}
			set
			{
				if (value != null && value is RPortFolderProperties)
				{
					m_OrgProperties = (RPortFolderProperties)value;
				}
				else
				{
					m_OrgProperties = new RPortFolderProperties();
				}
				SetProperties(m_OrgProperties);
			}
		}

		public bool ReadOnly
		{
			set
			{
				m_ReadOnly = value;
				// A read-only request is overridden when the item grants SyncEdit; for example,
				// passing true with SyncEdit allowed leaves every editor editable.
				if (m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
				{
					m_ReadOnly = false;
				}
				CustomizeControls();
			}
		}

		/// <summary>
		/// Editors follow m_ReadOnly, but the Sync button follows the SyncRun right and is always
		/// off in multi-edit mode. The Command Line button copies whatever state the Sync button
		/// ends up with.
		/// </summary>
		private void CustomizeControls()
		{
			textEditUrl.ReadOnly = m_ReadOnly;
			popupContainerEditCreds.Enabled = !m_ReadOnly;
			checkEditIgnoreDestinationStructure.Enabled = !m_ReadOnly;
			labelCredentials.Enabled = !m_ReadOnly;
			labelDeleteObjects.Enabled = !m_ReadOnly;
			comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
			labelControlCustomClientId.Enabled = !m_ReadOnly;
			textEditCustomClientId.ReadOnly = m_ReadOnly;
			simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun);
			if (m_MultiEdit)
			{
				simpleButtonSync.Enabled = false;
			}
			simpleButtonCommandLine.Enabled = simpleButtonSync.Enabled;
		}

		public IBaseItem BaseItem
		{
			get
			{
				return m_BaseItem;
			}
			set
			{
				m_BaseItem = value;
			}
		}

		public bool CreateItem
		{
			set
			{
				m_CreateItem = value;
				CustomizeControls();
			}
		}

		/// <summary>
		/// Only stores the flag; it takes effect the next time CustomizeControls runs, through
		/// ReadOnly, CreateItem or the Properties setter.
		/// </summary>
		public bool MultiEdit
		{
			set
			{
				m_MultiEdit = value;
			}
		}

		/// <summary>
		/// Checks run in order: a free license stops at once, then the user must answer Yes, then a
		/// new item must be saved. Only after all three do the current editor values go to the
		/// sync. Once the await completes, LastSync is read from the same props object to update
		/// the field and the label.
		/// </summary>
		private async void simpleButtonSync_Click(object sender, EventArgs e)
		{
			if (global::CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType == ProductType.Free)
			{
				XtraMessageBox.Show(this, global::CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (XtraMessageBox.Show(this, global::CloudAdminResources.Resources.RunSyncAreYouSure, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// A new item with no save operator, or whose save returns false, cannot be synced; a
			// message is shown and nothing runs.
			if (m_CreateItem && (m_SaveOperator == null || !m_SaveOperator.Save(false, false)))
			{
				XtraMessageBox.Show(global::CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			RPortFolderProperties props = GetProperties();
			RPortSync rportSync = new RPortSync();
			await rportSync.SyncRPortConnections(this, m_BaseItem.ItemId, props, true);
			m_LastSynced = props.LastSync;
			CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
		}

		private void simpleButtonCommandLine_Click(object sender, EventArgs e)
		{
			// The using block disposes the dialog as soon as it closes.
			using (SyncCommandLineInfo syncCommandLineInfo = new SyncCommandLineInfo("RPort", m_BaseItem.ItemId))
			{
				syncCommandLineInfo.ShowDialog();
			}
		}

		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, then lets the
		/// base class release the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a five-column table with 24-pixel outer columns and eleven rows. Labels sit in
		/// column 1 and editors span columns 2–3. In column 0 are hidden check boxes tagged
		/// "MultiEdit:", which this class never reads.
		/// </summary>
		private void InitializeComponent()
		{
			tablePanel1 = new global::DevExpress.Utils.Layout.TablePanel();
			textEditCustomClientId = new global::DevExpress.XtraEditors.TextEdit();
			labelControlCustomClientId = new global::DevExpress.XtraEditors.LabelControl();
			checkEdit1 = new global::DevExpress.XtraEditors.CheckEdit();
			textEditUrl = new global::DevExpress.XtraEditors.TextEdit();
			labelControlUrl = new global::DevExpress.XtraEditors.LabelControl();
			checkEdit2 = new global::DevExpress.XtraEditors.CheckEdit();
			labelControl1 = new global::DevExpress.XtraEditors.LabelControl();
			checkEdit11 = new global::DevExpress.XtraEditors.CheckEdit();
			checkEdit4 = new global::DevExpress.XtraEditors.CheckEdit();
			labelControlLastSync = new global::DevExpress.XtraEditors.LabelControl();
			popupContainerEditCreds = new global::DevExpress.XtraEditors.PopupContainerEdit();
			checkEdit21 = new global::DevExpress.XtraEditors.CheckEdit();
			checkEdit15 = new global::DevExpress.XtraEditors.CheckEdit();
			checkEdit9 = new global::DevExpress.XtraEditors.CheckEdit();
			simpleButtonCommandLine = new global::DevExpress.XtraEditors.SimpleButton();
			simpleButtonSync = new global::DevExpress.XtraEditors.SimpleButton();
			checkEditIgnoreDestinationStructure = new global::DevExpress.XtraEditors.CheckEdit();
			comboBoxEditDeleteObjects = new global::DevExpress.XtraEditors.ComboBoxEdit();
			labelDeleteObjects = new global::DevExpress.XtraEditors.LabelControl();
			labelOptions = new global::DevExpress.XtraEditors.LabelControl();
			labelCredentials = new global::DevExpress.XtraEditors.LabelControl();
			labelSource = new global::DevExpress.XtraEditors.LabelControl();
			((global::System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
			tablePanel1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)textEditCustomClientId.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)textEditUrl.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit2.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit11.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit4.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit21.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit15.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit9.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)checkEditIgnoreDestinationStructure.Properties).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).BeginInit();
			base.SuspendLayout();
			tablePanel1.AutoScroll = true;
			tablePanel1.Columns.AddRange(new global::DevExpress.Utils.Layout.TablePanelColumn[5]
			{
				new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24f),
				new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.83f),
				new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 57.14f),
				new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60.03f),
				new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24f)
			});
			tablePanel1.Controls.Add(textEditCustomClientId);
			tablePanel1.Controls.Add(labelControlCustomClientId);
			tablePanel1.Controls.Add(checkEdit1);
			tablePanel1.Controls.Add(textEditUrl);
			tablePanel1.Controls.Add(labelControlUrl);
			tablePanel1.Controls.Add(checkEdit2);
			tablePanel1.Controls.Add(labelControl1);
			tablePanel1.Controls.Add(checkEdit11);
			tablePanel1.Controls.Add(checkEdit4);
			tablePanel1.Controls.Add(labelControlLastSync);
			tablePanel1.Controls.Add(popupContainerEditCreds);
			tablePanel1.Controls.Add(checkEdit21);
			tablePanel1.Controls.Add(checkEdit15);
			tablePanel1.Controls.Add(checkEdit9);
			tablePanel1.Controls.Add(simpleButtonCommandLine);
			tablePanel1.Controls.Add(simpleButtonSync);
			tablePanel1.Controls.Add(checkEditIgnoreDestinationStructure);
			tablePanel1.Controls.Add(comboBoxEditDeleteObjects);
			tablePanel1.Controls.Add(labelDeleteObjects);
			tablePanel1.Controls.Add(labelOptions);
			tablePanel1.Controls.Add(labelCredentials);
			tablePanel1.Controls.Add(labelSource);
			tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tablePanel1.Location = new System.Drawing.Point(0, 0);
			tablePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tablePanel1.Name = "tablePanel1";
			tablePanel1.Rows.AddRange(new global::DevExpress.Utils.Layout.TablePanelRow[11]
			{
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
				new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26f)
			});
			tablePanel1.Size = new global::System.Drawing.Size(893, 503);
			tablePanel1.TabIndex = 0;
			tablePanel1.SetColumn(textEditCustomClientId, 2);
			tablePanel1.SetColumnSpan(textEditCustomClientId, 2);
			textEditCustomClientId.Location = new global::System.Drawing.Point(233, 173);
			textEditCustomClientId.Name = "textEditCustomClientId";
			tablePanel1.SetRow(textEditCustomClientId, 6);
			textEditCustomClientId.Size = new global::System.Drawing.Size(633, 20);
			textEditCustomClientId.TabIndex = 70;
			tablePanel1.SetColumn(labelControlCustomClientId, 1);
			labelControlCustomClientId.Dock = System.Windows.Forms.DockStyle.Fill;
			labelControlCustomClientId.Location = new global::System.Drawing.Point(28, 175);
			labelControlCustomClientId.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlCustomClientId.Name = "labelControlCustomClientId";
			tablePanel1.SetRow(labelControlCustomClientId, 6);
			labelControlCustomClientId.Size = new global::System.Drawing.Size(198, 16);
			labelControlCustomClientId.TabIndex = 69;
			labelControlCustomClientId.Text = "Custom Client-ID";
			tablePanel1.SetColumn(checkEdit1, 0);
			checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit1.Location = new global::System.Drawing.Point(4, 175);
			checkEdit1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit1.Name = "checkEdit1";
			checkEdit1.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit1.Properties.Appearance.Options.UseBackColor = true;
			checkEdit1.Properties.Caption = "checkEdit1";
			tablePanel1.SetRow(checkEdit1, 6);
			checkEdit1.Size = new global::System.Drawing.Size(16, 16);
			checkEdit1.TabIndex = 68;
			checkEdit1.Tag = "MultiEdit:";
			checkEdit1.Visible = false;
			tablePanel1.SetColumn(textEditUrl, 2);
			tablePanel1.SetColumnSpan(textEditUrl, 2);
			textEditUrl.Location = new global::System.Drawing.Point(233, 36);
			textEditUrl.Name = "textEditUrl";
			tablePanel1.SetRow(textEditUrl, 1);
			textEditUrl.Size = new global::System.Drawing.Size(633, 20);
			textEditUrl.TabIndex = 67;
			tablePanel1.SetColumn(labelControlUrl, 1);
			labelControlUrl.Dock = System.Windows.Forms.DockStyle.Fill;
			labelControlUrl.Location = new global::System.Drawing.Point(28, 38);
			labelControlUrl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlUrl.Name = "labelControlUrl";
			tablePanel1.SetRow(labelControlUrl, 1);
			labelControlUrl.Size = new global::System.Drawing.Size(198, 16);
			labelControlUrl.TabIndex = 66;
			labelControlUrl.Text = "Url";
			tablePanel1.SetColumn(checkEdit2, 0);
			checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit2.Location = new global::System.Drawing.Point(4, 38);
			checkEdit2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit2.Name = "checkEdit2";
			checkEdit2.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit2.Properties.Appearance.Options.UseBackColor = true;
			checkEdit2.Properties.Caption = "";
			tablePanel1.SetRow(checkEdit2, 1);
			checkEdit2.Size = new global::System.Drawing.Size(16, 16);
			checkEdit2.TabIndex = 65;
			checkEdit2.Tag = "MultiEdit:";
			checkEdit2.Visible = false;
			tablePanel1.SetColumn(labelControl1, 2);
			labelControl1.Location = new global::System.Drawing.Point(239, 260);
			labelControl1.Margin = new System.Windows.Forms.Padding(9, 12, 9, 12);
			labelControl1.Name = "labelControl1";
			tablePanel1.SetRow(labelControl1, 9);
			labelControl1.Size = new global::System.Drawing.Size(0, 2);
			labelControl1.TabIndex = 61;
			tablePanel1.SetColumn(checkEdit11, 0);
			checkEdit11.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit11.Location = new global::System.Drawing.Point(4, 253);
			checkEdit11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit11.Name = "checkEdit11";
			checkEdit11.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit11.Properties.Appearance.Options.UseBackColor = true;
			checkEdit11.Properties.Caption = "checkEdit11";
			tablePanel1.SetRow(checkEdit11, 9);
			checkEdit11.Size = new global::System.Drawing.Size(16, 16);
			checkEdit11.TabIndex = 60;
			checkEdit11.Tag = "MultiEdit:";
			checkEdit11.Visible = false;
			tablePanel1.SetColumn(checkEdit4, 0);
			checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit4.Location = new global::System.Drawing.Point(4, 227);
			checkEdit4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit4.Name = "checkEdit4";
			checkEdit4.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit4.Properties.Appearance.Options.UseBackColor = true;
			checkEdit4.Properties.Caption = "checkEdit4";
			tablePanel1.SetRow(checkEdit4, 8);
			checkEdit4.Size = new global::System.Drawing.Size(16, 16);
			checkEdit4.TabIndex = 59;
			checkEdit4.Tag = "MultiEdit:";
			checkEdit4.Visible = false;
			tablePanel1.SetColumn(labelControlLastSync, 2);
			tablePanel1.SetColumnSpan(labelControlLastSync, 2);
			labelControlLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
			labelControlLastSync.Location = new global::System.Drawing.Point(234, 227);
			labelControlLastSync.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlLastSync.Name = "labelControlLastSync";
			tablePanel1.SetRow(labelControlLastSync, 8);
			labelControlLastSync.Size = new global::System.Drawing.Size(631, 16);
			labelControlLastSync.TabIndex = 58;
			labelControlLastSync.Text = "Last sync...";
			tablePanel1.SetColumn(popupContainerEditCreds, 2);
			tablePanel1.SetColumnSpan(popupContainerEditCreds, 2);
			popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
			popupContainerEditCreds.Location = new global::System.Drawing.Point(234, 64);
			popupContainerEditCreds.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			popupContainerEditCreds.Name = "popupContainerEditCreds";
			popupContainerEditCreds.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			tablePanel1.SetRow(popupContainerEditCreds, 2);
			popupContainerEditCreds.Size = new global::System.Drawing.Size(631, 20);
			popupContainerEditCreds.TabIndex = 16;
			tablePanel1.SetColumn(checkEdit21, 0);
			checkEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit21.Location = new global::System.Drawing.Point(4, 149);
			checkEdit21.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit21.Name = "checkEdit21";
			checkEdit21.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit21.Properties.Appearance.Options.UseBackColor = true;
			checkEdit21.Properties.Caption = "checkEdit21";
			tablePanel1.SetRow(checkEdit21, 5);
			checkEdit21.Size = new global::System.Drawing.Size(16, 16);
			checkEdit21.TabIndex = 54;
			checkEdit21.Tag = "MultiEdit:";
			checkEdit21.Visible = false;
			tablePanel1.SetColumn(checkEdit15, 0);
			checkEdit15.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit15.Location = new global::System.Drawing.Point(4, 123);
			checkEdit15.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit15.Name = "checkEdit15";
			checkEdit15.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit15.Properties.Appearance.Options.UseBackColor = true;
			checkEdit15.Properties.Caption = "";
			tablePanel1.SetRow(checkEdit15, 4);
			checkEdit15.Size = new global::System.Drawing.Size(16, 16);
			checkEdit15.TabIndex = 37;
			checkEdit15.Tag = "MultiEdit:";
			checkEdit15.Visible = false;
			tablePanel1.SetColumn(checkEdit9, 0);
			checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
			checkEdit9.Location = new global::System.Drawing.Point(4, 64);
			checkEdit9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEdit9.Name = "checkEdit9";
			checkEdit9.Properties.Appearance.BackColor = global::System.Drawing.SystemColors.Info;
			checkEdit9.Properties.Appearance.Options.UseBackColor = true;
			checkEdit9.Properties.Caption = "";
			tablePanel1.SetRow(checkEdit9, 2);
			checkEdit9.Size = new global::System.Drawing.Size(16, 16);
			checkEdit9.TabIndex = 14;
			checkEdit9.Tag = "MultiEdit:";
			checkEdit9.Visible = false;
			tablePanel1.SetColumn(simpleButtonCommandLine, 3);
			simpleButtonCommandLine.Dock = System.Windows.Forms.DockStyle.Fill;
			simpleButtonCommandLine.Location = new global::System.Drawing.Point(545, 199);
			simpleButtonCommandLine.Name = "simpleButtonCommandLine";
			tablePanel1.SetRow(simpleButtonCommandLine, 7);
			simpleButtonCommandLine.Size = new global::System.Drawing.Size(321, 20);
			simpleButtonCommandLine.TabIndex = 57;
			simpleButtonCommandLine.Text = "Command Line";
			simpleButtonCommandLine.Click += new global::System.EventHandler(simpleButtonCommandLine_Click);
			tablePanel1.SetColumn(simpleButtonSync, 2);
			simpleButtonSync.Dock = System.Windows.Forms.DockStyle.Fill;
			simpleButtonSync.Location = new global::System.Drawing.Point(233, 199);
			simpleButtonSync.Name = "simpleButtonSync";
			tablePanel1.SetRow(simpleButtonSync, 7);
			simpleButtonSync.Size = new global::System.Drawing.Size(306, 20);
			simpleButtonSync.TabIndex = 56;
			simpleButtonSync.Text = "Sync";
			simpleButtonSync.Click += new global::System.EventHandler(simpleButtonSync_Click);
			tablePanel1.SetColumn(checkEditIgnoreDestinationStructure, 2);
			tablePanel1.SetColumnSpan(checkEditIgnoreDestinationStructure, 2);
			checkEditIgnoreDestinationStructure.Location = new global::System.Drawing.Point(234, 149);
			checkEditIgnoreDestinationStructure.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			checkEditIgnoreDestinationStructure.Name = "checkEditIgnoreDestinationStructure";
			checkEditIgnoreDestinationStructure.Properties.Caption = "Ignore destination structure (moved objects)";
			tablePanel1.SetRow(checkEditIgnoreDestinationStructure, 5);
			checkEditIgnoreDestinationStructure.Size = new global::System.Drawing.Size(631, 20);
			checkEditIgnoreDestinationStructure.TabIndex = 55;
			tablePanel1.SetColumn(comboBoxEditDeleteObjects, 2);
			tablePanel1.SetColumnSpan(comboBoxEditDeleteObjects, 2);
			comboBoxEditDeleteObjects.Location = new global::System.Drawing.Point(234, 123);
			comboBoxEditDeleteObjects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
			comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			comboBoxEditDeleteObjects.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			tablePanel1.SetRow(comboBoxEditDeleteObjects, 4);
			comboBoxEditDeleteObjects.Size = new global::System.Drawing.Size(631, 20);
			comboBoxEditDeleteObjects.TabIndex = 39;
			tablePanel1.SetColumn(labelDeleteObjects, 1);
			labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			labelDeleteObjects.Location = new global::System.Drawing.Point(28, 123);
			labelDeleteObjects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelDeleteObjects.Name = "labelDeleteObjects";
			tablePanel1.SetRow(labelDeleteObjects, 4);
			labelDeleteObjects.Size = new global::System.Drawing.Size(198, 16);
			labelDeleteObjects.TabIndex = 38;
			labelDeleteObjects.Text = "Delete objects";
			labelOptions.Appearance.FontSizeDelta = 1;
			labelOptions.Appearance.ForeColor = global::System.Drawing.SystemColors.HotTrack;
			labelOptions.Appearance.Options.UseFont = true;
			labelOptions.Appearance.Options.UseForeColor = true;
			tablePanel1.SetColumn(labelOptions, 0);
			tablePanel1.SetColumnSpan(labelOptions, 4);
			labelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			labelOptions.Location = new global::System.Drawing.Point(4, 90);
			labelOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelOptions.Name = "labelOptions";
			tablePanel1.SetRow(labelOptions, 3);
			labelOptions.Size = new global::System.Drawing.Size(861, 23);
			labelOptions.TabIndex = 33;
			labelOptions.Text = "Options";
			tablePanel1.SetColumn(labelCredentials, 1);
			labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			labelCredentials.Location = new global::System.Drawing.Point(28, 64);
			labelCredentials.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelCredentials.Name = "labelCredentials";
			tablePanel1.SetRow(labelCredentials, 2);
			labelCredentials.Size = new global::System.Drawing.Size(198, 16);
			labelCredentials.TabIndex = 15;
			labelCredentials.Text = "Credentials";
			labelSource.Appearance.FontSizeDelta = 1;
			labelSource.Appearance.ForeColor = global::System.Drawing.SystemColors.HotTrack;
			labelSource.Appearance.Options.UseFont = true;
			labelSource.Appearance.Options.UseForeColor = true;
			tablePanel1.SetColumn(labelSource, 0);
			tablePanel1.SetColumnSpan(labelSource, 4);
			labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
			labelSource.Location = new global::System.Drawing.Point(4, 5);
			labelSource.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelSource.Name = "labelSource";
			tablePanel1.SetRow(labelSource, 0);
			labelSource.Size = new global::System.Drawing.Size(861, 23);
			labelSource.TabIndex = 0;
			labelSource.Text = "Source";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(tablePanel1);
			base.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			base.Name = "ConnFolderControl";
			base.Size = new global::System.Drawing.Size(893, 503);
			((global::System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
			tablePanel1.ResumeLayout(false);
			tablePanel1.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)textEditCustomClientId.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)textEditUrl.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit2.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit11.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit4.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit21.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit15.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEdit9.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)checkEditIgnoreDestinationStructure.Properties).EndInit();
			((global::System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
