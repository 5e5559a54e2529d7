/*
 * Lets a user edit the Bitwarden sync settings of one item. The host passes a
 * BitwardenSyncProperties through Properties; the control clones it, shows it in the editors, and
 * reads it back through the same property, which rebuilds a working copy from the editors. Each
 * nested control's LostFocus also refreshes that copy. ReadOnly and the 2FA choice decide which
 * editors are enabled. The Sync button checks the license, saves a new item first if needed, then
 * runs BitwardenSync on the UI thread and updates the last-sync label only when it succeeds.
 */
namespace PlugInBitwarden.Controls {
	using CloudAdminAPI.Access;
	using CloudAdminAPI.Interfaces;
	using CloudAdminCommon.Access;
	using CloudAdminCommon.Dialogs;
	using CloudAdminCommon.Helper;
	using CloudAdminCommon.Interfaces;
	using CommonHelper;
	using CommonUIHelper.KeyValue;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using global::PlugInBitwarden.DataObjects;
	using global::PlugInBitwarden.Helper;
	using global::PlugInBitwarden.Properties;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class FolderSyncBitwarden : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess {
		/// <summary>
		/// Working copy returned to the host. Null means it has not been built since the last
		/// Properties assignment; GetProperties rebuilds it from m_OrgProperties.
		/// </summary>
		BitwardenSyncProperties m_Properties = null;
		/// <summary>
		/// Clone of the object the host assigned, so edits never touch the caller's instance until
		/// it reads Properties back.
		/// </summary>
		BitwardenSyncProperties m_OrgProperties = null;
		IBaseItem m_BaseItem = null;
		bool m_ReadOnly = false;
		DateTime m_LastSynced = DateTime.MinValue;
		bool m_CreateItem = false;
		ICustomPropertiesDialogSave m_SaveOperator;
		PopupEditTreeListHelper popupCredHelper = null;

		public ICustomPropertiesDialogSave SaveOperator { set { m_SaveOperator = value; } }

		/// <summary>
		/// InitializeComponent must run first, because LocalizeControls and the popup helper use
		/// the controls it creates.
		/// </summary>
		public FolderSyncBitwarden() {
			InitializeComponent();
			LocalizeControls();
			popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);

			RegisterFocusLostHandlers(this.Controls);
		}

		/// <summary>
		/// Walks the control tree depth-first, so nested editors inside tablePanel1 are hooked too.
		/// Only controls present at construction time get the handler.
		/// </summary>
		void RegisterFocusLostHandlers(Control.ControlCollection controls) {
			foreach (Control control in controls) {
				RegisterFocusLostHandlers(control.Controls);
				control.LostFocus += ValueChanged;
			}
		}

		void ValueChanged(object sender, EventArgs e) {
			GetProperties();
		}

		private void LocalizeControls() {
			labelGeneral.Text = Resources.Properties_General_Caption;
			labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;
			labelCredentials.Text = Resources.Properties_Credentials;
			labelType.Text = Resources.Properties_SyncType;
			checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
			checkEditSyncPrivate.Text = Resources.Properties_SyncPrivate;
			checkEditSyncPublic.Text = Resources.Properties_SyncPublic;
			simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow; ;
			simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
			labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
			labelControlClientId.Text = Resources.Properties_ClientId;
			labelControlClientSecret.Text = Resources.Properties_ClientSecret;
			labelControlLogonMethod.Text = Resources.Properties_LoginMethod;
			labelControl2FAMethod.Text = Resources.Properties_Login2FA;

			CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
			CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);

			comboBoxEditType.Properties.AccessibleName = Resources.Properties_SyncType.Replace("&", String.Empty);
			comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", String.Empty);
			comboBoxEditLoginMethod.Properties.AccessibleName = Resources.Properties_LoginMethod.Replace("&", String.Empty);
			comboBoxEdit2FA.Properties.AccessibleName = Resources.Properties_Login2FA.Replace("&", String.Empty);

			// Each item's key is the enum value that GetProperties casts back. The list order
			// differs from the key order: login keys are 1 then 0, and 2FA keys are -1, 0, 3, 1.
			// Only CustomizeControls relies on list positions.
			comboBoxEditLoginMethod.Properties.Items.Clear();
			comboBoxEditLoginMethod.Properties.Items.Add(new KeyValueIntString(1, Resources.Properties_UsernamePwd));
			comboBoxEditLoginMethod.Properties.Items.Add(new KeyValueIntString(0, Resources.Properties_LoginClientId));

			comboBoxEdit2FA.Properties.Items.Clear();
			comboBoxEdit2FA.Properties.Items.Add(new KeyValueIntString(-1, Resources.Properties_2FA_None));
			comboBoxEdit2FA.Properties.Items.Add(new KeyValueIntString(0, Resources.Properties_2FA_Authenticator));
			comboBoxEdit2FA.Properties.Items.Add(new KeyValueIntString(3, Resources.Properties_2FA_YubiKey));
			comboBoxEdit2FA.Properties.Items.Add(new KeyValueIntString(1, Resources.Properties_2FA_Email));
		}

		#region IPropertiesControl Members
		public object Properties {
			get {
				GetProperties();
				return m_Properties;
			}
			// A non-BitwardenSyncProperties value, including null, becomes fresh defaults.
			// Clearing m_Properties makes the next read start again from the new original.
			set {
				if (value is BitwardenSyncProperties) {
					m_OrgProperties = (BitwardenSyncProperties)((BitwardenSyncProperties)value).Clone();
				} else {
					m_OrgProperties = new BitwardenSyncProperties();
				}
				m_Properties = null;
				SetProperties(m_OrgProperties);
			}
		}

		void SetProperties(BitwardenSyncProperties props) {
			// Credentials are loaded before EditValue is set below, so the stored id can be
			// matched to a loaded entry.
			popupCredHelper.LoadCredentials();

			// SyncType and DeleteOption are used directly as list positions. The item order set up
			// by CredSyncHelper must therefore match these values, both here and in GetProperties.
			comboBoxEditType.SelectedIndex = props.SyncType;
			comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
			checkEditFlat.Checked = props.FlatSync;
			checkEditSyncPrivate.Checked = props.SyncPrivateItems;
			checkEditSyncPublic.Checked = props.SyncPublicItems;

			popupContainerEditCreds.EditValue = props.CredentialsId;
			textEditClientId.Text = props.ClientId;
			textEditClientSecret.Text = props.ClientSecret;

			KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditLoginMethod, (int)props.LoginMethod);
			KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEdit2FA, (int)props.TwoFactorAuth);

			CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
			m_LastSynced = props.LastSync;

			CustomizeControls();
		}

		/// <summary>
		/// Builds the working copy once, then overwrites every edited field from the current editor
		/// state on each call. Fields with no editor, such as LastSync, keep the values from the
		/// clone.
		/// </summary>
		void GetProperties() {
			if (null == m_Properties) {
				m_Properties = (null != m_OrgProperties) ? (BitwardenSyncProperties)m_OrgProperties.Clone() : new BitwardenSyncProperties();
			}

			// EditValue is a Guid right after SetProperties and can be an IBaseItem once the user
			// picks an entry. Any other value, or none, stores Guid.Empty.
			if (null != popupContainerEditCreds.EditValue && popupContainerEditCreds.EditValue is IBaseItem) {
				m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
			} else if (null != popupContainerEditCreds.EditValue && popupContainerEditCreds.EditValue is Guid) {
				m_Properties.CredentialsId = (Guid)popupContainerEditCreds.EditValue;
			} else {
				m_Properties.CredentialsId = Guid.Empty;
			}

			m_Properties.SyncType = comboBoxEditType.SelectedIndex;
			m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
			m_Properties.FlatSync = checkEditFlat.Checked;
			m_Properties.SyncPrivateItems = checkEditSyncPrivate.Checked;
			m_Properties.SyncPublicItems = checkEditSyncPublic.Checked;

			m_Properties.ClientId = textEditClientId.Text;
			m_Properties.ClientSecret = textEditClientSecret.Text;
			// The enum comes from the selected item's key, not its position. For example, choosing
			// YubiKey (position 2, key 3) stores TwoFactorAuthTypes value 3.
			m_Properties.LoginMethod = (BitwardenSyncProperties.LoginMethodTypes)((KeyValueIntString)comboBoxEditLoginMethod.SelectedItem).Key;
			m_Properties.TwoFactorAuth = (BitwardenSyncProperties.TwoFactorAuthTypes)((KeyValueIntString)comboBoxEdit2FA.SelectedItem).Key;
			m_Properties.TwoFactorCode = textEdit2FACode.Text;
		}

		/// <summary>
		/// Reapplied whenever ReadOnly changes, properties are loaded, or the 2FA choice changes.
		/// </summary>
		void CustomizeControls() {
			comboBoxEditType.Enabled = !m_ReadOnly;
			labelType.Enabled = !m_ReadOnly;
			labelCredentials.Enabled = !m_ReadOnly;
			labelControlLogonMethod.Enabled = !m_ReadOnly;
			labelControlClientId.Enabled = !m_ReadOnly;
			labelControlClientSecret.Enabled = !m_ReadOnly;

			textEditClientId.ReadOnly = m_ReadOnly;
			textEditClientSecret.ReadOnly = m_ReadOnly;
			comboBoxEditLoginMethod.Enabled = !m_ReadOnly;
			comboBoxEdit2FA.Enabled = !m_ReadOnly;
			// Position 0 is the "None" item (key -1), so the code box is enabled for any real 2FA
			// method. For example, Authenticator at position 1 enables it, unless the control is
			// read-only.
			textEdit2FACode.Enabled = ((comboBoxEdit2FA.SelectedIndex != 0) && !m_ReadOnly);

			popupContainerEditCreds.Enabled = !m_ReadOnly;
			checkEditFlat.Enabled = !m_ReadOnly;
			checkEditSyncPrivate.Enabled = !m_ReadOnly;
			checkEditSyncPublic.Enabled = !m_ReadOnly;

			checkEditFlat.Enabled = !m_ReadOnly;

			comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
			labelDeleteObjects.Enabled = !m_ReadOnly;
		}

		void checkBoxSetMasterPassword_CheckedChanged(object sender, EventArgs e) {
			CustomizeControls();
		}
		#endregion

		#region IPropertiesControl Members
		public bool ReadOnly {
			set {
				m_ReadOnly = value;
				CustomizeControls();
			}
		}

		public IBaseItem BaseItem {
			get { return m_BaseItem; }
			set { m_BaseItem = value; }
		}
		public bool CreateItem { set { m_CreateItem = value; } }
		#endregion

		void simpleButtonCommandLine_Click(object sender, EventArgs e) {
			// Assumes BaseItem was set by the host; the dialog is built from the item's id.
			using (SyncCommandLineInfo Dlg = new SyncCommandLineInfo("Bitwarden", m_BaseItem.ItemId)) {
				Dlg.ShowDialog();
			}
		}

		void comboBoxEdit2FA_SelectedIndexChanged(object sender, EventArgs e) {
			CustomizeControls();
		}
		void simpleButtonSync_Click(object sender, EventArgs e) {
			// Freeware licenses stop here before anything is saved or synced.
			if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware) {
				DevExpress.XtraEditors.XtraMessageBox.Show(
					this,
					CloudAdminResources.Resources.Sync_Freeware_NotAllowed,
					ProgramName.Fullname,
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk
				);
				return;
			}

			// A new item is saved first so that m_BaseItem has a stored id to sync against. If
			// there is no save operator or saving fails, the sync is abandoned.
			if (m_CreateItem) {
				if (null == m_SaveOperator || m_SaveOperator.Save(false, false) == false) {
					DevExpress.XtraEditors.XtraMessageBox.Show(
						this,
						CloudAdminResources.Resources.Sync_SaveFailedDetails,
						"Rocket Remote Desktop 2025 (ARM64)",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning
					);
					return;
				}
			}

			// Captures edits that have not yet triggered a LostFocus, so the sync uses what is
			// currently on screen.
			GetProperties();

			Cursor.Current = Cursors.WaitCursor;
			this.Cursor = Cursors.WaitCursor;

			BitwardenSync BWSync = new BitwardenSync();
			// Runs synchronously, so the UI is blocked until it returns. The wait cursor is set on
			// both the global Cursor and this control for that time.
			bool SyncSuccess = BWSync.SyncBitwarden(this, m_BaseItem.ItemId, m_Properties, true);

			this.Cursor = Cursors.Default;
			Cursor.Current = Cursors.Default;

			// The label and m_LastSynced are updated from m_Properties.LastSync, as it stands
			// after SyncBitwarden returns, only when the sync reports success.
			if (SyncSuccess) {
				m_LastSynced = m_Properties.LastSync;
				CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
			}
		}
	}
}
