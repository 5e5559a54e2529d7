/*
 * Binds a sync folder's settings to the editors in both directions. SetProperties pushes a
 * properties object into the controls and copies its vault selection into a private dictionary.
 * GetProperties reads every editor back into one lazily created properties object; it runs
 * whenever any control loses focus, on each read of Properties, and before the vault dialog or a
 * sync starts. The host's read-only and multi-edit flags only take effect through
 * CustomizeControls. The last-sync time and the vault selection are kept in fields rather than
 * editors, and GetProperties writes both back on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using PlugIn1Password.DataObjects;
using PlugIn1Password.Dialogs;
using PlugIn1Password.Helper;
using PlugIn1Password.Properties;

namespace PlugIn1Password.Controls
{
    /// <summary>
    /// User control to maintain the properties of a sync folder of type 1Password.
    /// </summary>
    public partial class FolderSyncOnePassword : UserControl, CloudAdminAPI.Interfaces.IPropertiesControl, 
        CloudAdminAPI.Interfaces.IPropertiesItemCreate, CloudAdminAPI.Interfaces.IPropertiesItemAccessSave, 
        CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, 
        CloudAdminAPI.Interfaces.IPropertiesControlMultiEditMode
    {
        private OnePasswordSyncProperties m_Properties;
        /// <summary>
        /// Clone of the object last passed to the Properties setter; only its values are loaded
        /// into the controls, and GetProperties never writes to it.
        /// </summary>
        private OnePasswordSyncProperties m_OrgProperties;
        private CloudAdminAPI.Interfaces.IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_MultiEdit;
        /// <summary>
        /// When true, the Sync button first saves the new item through m_SaveOperator, so the sync
        /// has a stored item to run against.
        /// </summary>
        private bool m_CreateItem;
        private CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave m_SaveOperator;

        /// <summary>
        /// Save operator reference
        /// </summary>
        public CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave SaveOperator
        {
            set {m_SaveOperator = value;}
        }

        //for remembering the selected vault ids across different management objects
        private CommonHelper.Helper.SerializableDictionary<string, CheckState> m_SyncVaultIds;


        // Defines a global variable to store the time when the last sync occurred
        DateTime m_LastSynced = DateTime.MinValue;

        /// <summary>
        /// Created in the constructor and used by SetProperties to load the credential entries into
        /// popupContainerEditCreds before its EditValue is assigned.
        /// </summary>
        private CloudAdminCommon.Helper.PopupEditTreeListHelper popupCredHelper;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FolderSyncOnePassword()
        {
            // Controls must exist before they are localized, wired to the helper or given focus
            // handlers, so InitializeComponent comes first.
            InitializeComponent();
            LocalizeControls();

            popupCredHelper = new CloudAdminCommon.Helper.PopupEditTreeListHelper(this.popupContainerEditCreds);

            // Only controls present at this point get the handler; any control added later would
            // not trigger a refresh of m_Properties.
            RegisterFocusLostHandlers(this.Controls);

            this.buttonEditSelectedVaults.ButtonClick += ButtonEditSelectedVaults_ButtonClick;
        }
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                // Recursing before subscribing covers controls at every depth, so leaving an
                // editor nested inside the table panel still refreshes the properties.
                RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += ValueChanged;
            }
        }
        private void ValueChanged(object sender, EventArgs e)
        {
            // Every focus loss re-reads all editors, which keeps m_Properties current without
            // per-control change handlers.
            GetProperties();
        }

        private void LocalizeControls()
        {
            //Tab General
            this.labelGeneral.Text = Resources.Properties_General_Caption;

            //Tab Options
            this.labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;

            // labelSecret is set here but CustomizeControls overwrites it later with a caption
            // chosen by the configured CLI version.
            this.labelCredentials.Text = Resources.Properties_Credentials;
            this.labelSecret.Text = Resources.Properties_Secret;
            this.labelType.Text = Resources.Properties_SyncType;
            this.checkEditUseApostrophe.Text = Resources.Properties_UseApostrophe;
            this.labelVaultSelection.Text = Resources.Properties_VaultSelection;
            this.checkBoxFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            this.checkEditSyncPrivate.Text = Resources.Properties_SyncPrivateVault;
            this.checkEditSyncShared.Text = Resources.Properties_SyncSharedVaults;
            this.simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

            this.labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;

            //sync delete objects and sync type
            CloudAdminCommon.Helper.CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            // The combo items are filled here, before SetProperties assigns SelectedIndex, so the
            // stored indices land on existing entries.
            CloudAdminCommon.Helper.CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);


            //assign accessible names to the comboboxes
            this.comboBoxEditType.Properties.AccessibleName = Resources.Properties_SyncType.Replace("&",String.Empty);
            // Accessible names drop the '&' mnemonic marker from the captions, so "&Type" is
            // announced as "Type".
            this.comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", String.Empty);
        }

        /// <summary>
        /// Property to get or set the type specific properties.
        /// </summary>
        public object Properties
        {
            // Returns the same m_Properties instance on every call, refreshed from the current
            // editor values first.
            get
            {
                GetProperties();
                return m_Properties;
            }

            set
            {
                // Any other value, including null, falls back to a default properties object, so
                // SetProperties always gets a non-null argument.
                if (value is OnePasswordSyncProperties)
                {
                    m_OrgProperties = (OnePasswordSyncProperties)((OnePasswordSyncProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new OnePasswordSyncProperties();
                }
                SetProperties(m_OrgProperties);
            }
        }

        #region Helper Methods
        private void SetProperties(OnePasswordSyncProperties props)
        {
            //load credentials of global credentials node and of current node
            this.popupCredHelper.LoadCredentials();
            
            this.textEditSecret.Text = props.Secret;
            // SyncType and DeleteOption are combo indices, so their stored values must stay in
            // line with the item order set up in LocalizeControls.
            this.comboBoxEditType.SelectedIndex = props.SyncType;
            this.comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            this.checkBoxFlat.Checked = props.FlatSync;
            this.checkEditUseApostrophe.Checked = props.UseApostrophe;
            this.checkEditSyncPrivate.Checked = props.SyncPrivateVault;
            this.checkEditSyncShared.Checked = props.SyncSharedVault;
            this.popupContainerEditCreds.EditValue = props.CredentialsId;
            CloudAdminCommon.Helper.CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
            // No editor holds the last-sync time, so it is kept here for GetProperties to write
            // back unchanged.
            this.m_LastSynced = props.LastSync;

            // A fresh dictionary is filled entry by entry instead of keeping the props object's
            // own one; the casts assume SyncVaultIds is a Dictionary<string, CheckState> at
            // runtime and throw an InvalidCastException otherwise.
            this.m_SyncVaultIds = new CommonHelper.Helper.SerializableDictionary<string, CheckState>();
            foreach (string key in ((Dictionary<string,CheckState>)props.SyncVaultIds).Keys)
            {
                this.m_SyncVaultIds.Add(key, ((Dictionary<string, CheckState>)props.SyncVaultIds)[key]);
            }
            // The button text shows a count only: with three selected vault ids it reads the count
            // format filled with 3, and with none it shows the no-vaults text.
            if (props.SyncVaultIds.Count == 0)
            {
                this.buttonEditSelectedVaults.Text = Resources.Properties_NoVaultsSelected;

            }
            else
            {
                this.buttonEditSelectedVaults.Text = string.Format(Resources.Properties_VaultsSelectedCount, ((Dictionary<string, CheckState>)props.SyncVaultIds).Count);
            }

            // Re-applied after loading so enablement and the secret label match the current flags
            // and CLI version.
            CustomizeControls();
        }
        private void GetProperties()
        {
            // Check if the properties is empty
            if (this.m_Properties == null)
            {
                // Created once and then reused, so every caller that fetched Properties holds the
                // same object that later reads update.
                this.m_Properties = new OnePasswordSyncProperties();
            }

            // The credential editor may hold a selected item or a raw Guid, as assigned in
            // SetProperties; anything else, including null, is stored as Guid.Empty.
            if(this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is CloudAdminAPI.Interfaces.IBaseItem)
            {
                this.m_Properties.CredentialsId = ((CloudAdminAPI.Interfaces.IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            }
            else if(this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is Guid)
            {
                this.m_Properties.CredentialsId = (Guid)this.popupContainerEditCreds.EditValue;
            }
            else
            {
                this.m_Properties.CredentialsId = Guid.Empty;
            }

            this.m_Properties.Secret = this.textEditSecret.Text;
            // With no selection SelectedIndex is -1, and that value is stored as is for both
            // SyncType and DeleteOption.
            this.m_Properties.SyncType = this.comboBoxEditType.SelectedIndex;
            this.m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions)this.comboBoxEditDeleteObjects.SelectedIndex;
            this.m_Properties.FlatSync = this.checkBoxFlat.Checked;
            this.m_Properties.UseApostrophe = this.checkEditUseApostrophe.Checked;
            m_Properties.SyncPrivateVault = this.checkEditSyncPrivate.Checked;
            m_Properties.SyncSharedVault = this.checkEditSyncShared.Checked;
            // The vault selection comes from the field, which SetProperties and the vault dialog
            // set, not from any editor.
            m_Properties.SyncVaultIds = this.m_SyncVaultIds;
            m_Properties.LastSync = this.m_LastSynced;
        }
        private void CustomizeControls()
        {
            this.comboBoxEditType.Enabled = !m_ReadOnly;
            this.labelType.Enabled = !m_ReadOnly;
            this.labelCredentials.Enabled = !m_ReadOnly;
            this.labelSecret.Enabled = !m_ReadOnly;
            this.textEditSecret.ReadOnly = m_ReadOnly;
            this.popupContainerEditCreds.Enabled = !m_ReadOnly;
            this.checkBoxFlat.Enabled = !m_ReadOnly;
            this.checkEditUseApostrophe.Enabled = !m_ReadOnly;
            this.checkEditSyncPrivate.Enabled = !m_ReadOnly;
            this.checkEditSyncShared.Enabled = !m_ReadOnly;
            
            this.comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            this.labelDeleteObjects.Enabled = !m_ReadOnly;

            // Only the browse button is disabled; the vault text box is already read-only in the
            // designer.
            this.buttonEditSelectedVaults.Properties.Buttons[0].Enabled = !m_ReadOnly;
            
            // Multi-edit disables the Sync button, and nothing in this class enables it again.
            if (m_MultiEdit)
            {
                this.simpleButtonSync.Enabled = false;
            }

            // With CLI version 1.x the label shows the secret caption; any other version shows the
            // shorthand caption for the same text box.
            if (OnePasswordConfigDataAccessor.OnePasswordSettings.Version == OnePasswordCliVersion.Version1x) 
            {
                this.labelSecret.Text = Resources.Properties_Secret;
            }
            else
            {
                this.labelSecret.Text = Resources.Properties_Shorthand;
            }
        }
        #endregion


        /// <summary>
        /// Readonly property.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                // Applies the flag at once, so setting ReadOnly before or after Properties gives
                // the same control state.
                CustomizeControls();
            }
        }

        /// <summary>
        /// Get / Set underlying Base Item (Management Object).
        /// </summary>
        public CloudAdminAPI.Interfaces.IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        /// <summary>
        /// Set Create Item flag.
        /// </summary>
        public bool CreateItem
        {
            set { m_CreateItem = value; }
        }

        /// <summary>
        /// Set Multi-Edit flag.
        /// </summary>
        public bool MultiEdit
        {
            set { m_MultiEdit = value; }
        }

        /// <summary>
        /// GetProperties runs first so the dialog starts from the values now in the editors. On OK
        /// the dialog's selection replaces m_SyncVaultIds; on cancel the earlier selection stays.
        /// </summary>
        private void ButtonEditSelectedVaults_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            //get properties first
            this.GetProperties();

            //show browsing dialog
            using (BrowseSyncFolders dlg = new BrowseSyncFolders())
            {
                dlg.Properties = m_Properties;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.m_SyncVaultIds = dlg.Properties.SyncVaultIds;
                    if (m_Properties.SyncVaultIds.Count == 0)
                    {
                        this.buttonEditSelectedVaults.Text = Resources.Properties_NoVaultsSelected;

                    }
                    else
                    {
                        this.buttonEditSelectedVaults.Text = string.Format(Resources.Properties_VaultsSelectedCount, m_Properties.SyncVaultIds.Count);
                    }
                }
            }
        }

        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            //sync is only allowed for professional editions
            if(CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.PersonalFreewareEdition)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A missing save operator counts as a failed save, so a new item never syncs without
            // being stored first.
            if (m_CreateItem)
            {
                //save item first
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            this.GetProperties();
            // Both the global and the control cursor are set to wait and are reset once
            // SyncOnePassword returns.
            Cursor.Current = Cursors.WaitCursor;
            this.Cursor = Cursors.WaitCursor;
            //get instance of sync helper object
            using (OnePasswordSync syncHelper = new OnePasswordSync(m_Properties))
            {
                //sync the data (overwrite last sync)
                bool success = syncHelper.SyncOnePassword(this, m_BaseItem.ItemId, true);
                this.Cursor = Cursors.Default;
                Cursor.Current = Cursors.Default;

                if (success)
                {
                    //the 1Password sync updated the last sync property, need to refresh the controls then
                    this.m_LastSynced = m_Properties.LastSync;
                    CloudAdminCommon.Helper.CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, m_Properties.LastSync);
                }
            }
        }

        private void comboBoxEditCliVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-runs CustomizeControls so the secret label follows a change of CLI version.
            this.CustomizeControls();
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Needs m_BaseItem as well; the dialog is shown modally and disposed when it closes.
            using(CloudAdminCommon.Dialogs.SyncCommandLineInfo c = new CloudAdminCommon.Dialogs.SyncCommandLineInfo("1Password", m_BaseItem.ItemId))
            {
                c.ShowDialog();
            }
        }
    }
}
