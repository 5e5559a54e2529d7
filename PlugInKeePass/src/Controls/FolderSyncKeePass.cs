/*
 * Edits and runs the settings of a KeePass sync item. Setting Properties stores a clone of the
 * input in m_OrgProperties and pushes it into the editors through SetProperties. GetProperties
 * builds the separate working object m_Properties back from the editors; it runs when Properties
 * is read, when any control loses focus, and before a sync. CustomizeControls decides which
 * editors are enabled from the read-only flag, the multi-edit flag, the master password check box
 * and a security permission. The Sync button saves the item first when it is being created, then
 * hands m_Properties to KeePassSync and keeps the new LastSync only if the sync succeeds.
 */
namespace PlugInKeePass.Controls
{
    using global::PlugInKeePass.DataObjects;
    using global::PlugInKeePass.Properties;

    using CloudAdminAPI;
    using CloudAdminAPI.Access;
    using CloudAdminAPI.Interfaces;
    using CloudAdminCommon.DataObjects;
    using static CloudAdminCommon.Helper.SyncOptions;
    using CloudAdminCommon.Security;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using CloudAdminCommon.Helper;
    using CloudAdminCommon.Dialogs;
    using System;
    using System.Windows.Forms;
    using CloudAdminCommon;
    using CommonHelper.License;
    using global::PlugInKeePass.Helper;
    using CloudAdminCommon.Interfaces;
    using CloudAdminCommon.Access;

    public partial class FolderSyncKeePass : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess, IPropertiesControlMultiEditMode
    {
        /// <summary>
        /// Used only by the Sync button while m_CreateItem is true, to save the new item before
        /// syncing; if it is null at that point, the sync stops with a warning.
        /// </summary>
        public ICustomPropertiesDialogSave SaveOperator { set { this.m_SaveOperator = value; } }

        /// <summary>
        /// CustomizeControls reads this flag to disable both buttons, but setting it does not call
        /// CustomizeControls, so it takes effect on the next call (ReadOnly setter, SetProperties
        /// or the master password check box).
        /// </summary>
        public bool MultiEdit { set { this.m_MultiEdit = value; } }

        /// <summary>
        /// Working copy that GetProperties creates on first use and then overwrites field by field;
        /// it stays null until GetProperties first runs.
        /// </summary>
        private KeePassSyncProperties m_Properties = null;

        private KeePassSyncProperties m_OrgProperties = null;

        /// <summary>
        /// Both button handlers read its ItemId, so it must be set before either button is clicked.
        /// </summary>
        private IBaseItem m_BaseItem = null;

        private bool m_ReadOnly = false;

        private bool m_MultiEdit = false;

        private bool m_CreateItem = false;

        private ICustomPropertiesDialogSave m_SaveOperator = null;
        /// <summary>
        /// Read once in the constructor; LocalizeControls uses it to decide which custom mapping
        /// rows are shown.
        /// </summary>
        private ConnectionCustomFieldsSettings customSettings = null;

        /// <summary>
        /// Kept apart from the editors because no control holds the date; GetProperties copies it
        /// into m_Properties, and it changes only on load and after a successful sync.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        CloudAdminCommon.Helper.PopupEditTreeListHelper popupCredHelper;

        /// <summary>
        /// InitializeComponent must come first because every later step touches its controls, and
        /// customSettings must be assigned before LocalizeControls reads it.
        /// </summary>
        public FolderSyncKeePass()
        {
            this.InitializeComponent();
            this.customSettings = ConfigDataAccessor.CustomFieldsSettings;

            this.LocalizeControls();

            this.popupCredHelper = new CloudAdminCommon.Helper.PopupEditTreeListHelper(this.popupContainerEditCreds);

            this.buttonEditFilename.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditFilename_ButtonClick);
            this.buttonEditKeyFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditKeyFile_ButtonClick);

            // Runs after all controls exist, so every nested editor inside tablePanel1 gets the
            // handler too.
            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Depth first: the children of a control are registered before the control itself, and
        /// every control gets the handler, labels and the table panel included.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += new EventHandler(this.ValueChanged);
            }
        }
        /// <summary>
        /// Any focus loss rebuilds m_Properties, so the working copy follows edits even if
        /// Properties is never read.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            this.GetProperties();
        }

        private void LocalizeControls()
        {
            this.labelGeneral.Text = Resources.Properties_General_Caption;
            this.labelOptions.Text = Resources.Properties_Options;

            this.labelFile.Text = Resources.Properties_File;
            this.checkEditUseMasterPassword.Text = Resources.Properties_SetMasterPassword;
            this.checkEditUseKeyFile.Text = Resources.Properties_KeyFile;
            this.checkEditUseWindowsAccount.Text = Resources.Properties_WindowsAcount;

            this.labelType.Text = Resources.Properties_SyncType;
            this.checkEditSyncFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            this.simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

            this.labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;

            // These helpers fill the combos; SetProperties and GetProperties map SyncType and
            // DeleteOption straight to SelectedIndex, so item order must match those values.
            CredSyncHelper.SetDeleteObjectsComboBox(this.comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(this.comboBoxEditType);

            this.comboBoxEditType.Properties.AccessibleName = Resources.Properties_SyncType.Replace("&", string.Empty);
            this.comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);

            // Rows 7 to 9 hold Custom1 to Custom3 and row 6 their heading. For example, with sync
            // use enabled and only CustomCred2Text set, rows 6 and 8 are shown and rows 7 and 9
            // are hidden.
            this.tablePanel1.Rows[9].Visible = this.customSettings.UseForPassManSync && !string.IsNullOrEmpty(customSettings.CustomCred3Text);
            if (this.tablePanel1.Rows[9].Visible)
            {
                this.labelCustom3.Text = customSettings.CustomCred3Text;
                this.SetKeePassProperties(this.comboBoxEditCustom3);
            }

            this.tablePanel1.Rows[8].Visible = this.customSettings.UseForPassManSync && !string.IsNullOrEmpty(customSettings.CustomCred2Text);
            if (this.tablePanel1.Rows[8].Visible)
            {
                this.labelCustom2.Text = customSettings.CustomCred2Text;
                this.SetKeePassProperties(this.comboBoxEditCustom2);
            }

            this.tablePanel1.Rows[7].Visible = this.customSettings.UseForPassManSync && !string.IsNullOrEmpty(customSettings.CustomCred1Text);
            if (this.tablePanel1.Rows[7].Visible)
            {
                this.labelCustom1.Text = customSettings.CustomCred1Text;
                this.SetKeePassProperties(this.comboBoxEditCustom1);
            }

            this.tablePanel1.Rows[6].Visible = this.customSettings.UseForPassManSync && (!string.IsNullOrEmpty(customSettings.CustomCred1Text) || !string.IsNullOrEmpty(customSettings.CustomCred2Text) || !string.IsNullOrEmpty(customSettings.CustomCred3Text));
        }

        /// <summary>
        /// Leaves "URL" as the only list entry; the custom combos keep their text editor, so other
        /// values can still be typed.
        /// </summary>
        private void SetKeePassProperties(ComboBoxEdit combo)
        {
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add("URL");
        }


        public object Properties
        {
            get
            {
                this.GetProperties();
                return this.m_Properties;
            }
            set
            {
                // Any other value, null included, falls back to a new default object; the clone,
                // not the passed object, is what gets stored and shown.
                if (value is KeePassSyncProperties)
                    this.m_OrgProperties = (KeePassSyncProperties)((KeePassSyncProperties)value).Clone();
                else
                    this.m_OrgProperties = new KeePassSyncProperties();

                this.SetProperties(this.m_OrgProperties);
            }
        }

        private void SetProperties(KeePassSyncProperties props)
        {
            this.popupCredHelper.LoadCredentials();

            this.buttonEditFilename.Text = props.Filename;
            this.checkEditUseMasterPassword.Checked = props.SetMasterPassword;
            this.checkEditUseKeyFile.Checked = props.UseKeyFile;
            this.buttonEditKeyFile.Text = props.KeyFile;
            this.checkEditUseWindowsAccount.Checked = props.UseWindowsAccount;

            // Without the permission, the sync type is forced to Import on the passed object
            // itself, so m_OrgProperties changes too.
            if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType))
                props.SyncType = (int)CloudAdminCommon.Helper.SyncOptions.SyncTypes.Import;

            this.comboBoxEditType.SelectedIndex = props.SyncType;
            this.comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            this.checkEditSyncFlat.Checked = props.FlatSync;
            this.popupContainerEditCreds.EditValue = props.CredentialsId;

            this.comboBoxEditCustom1.Text = props.Custom1Mapping;
            this.comboBoxEditCustom2.Text = props.Custom2Mapping;
            this.comboBoxEditCustom3.Text = props.Custom3Mapping;

            // Remembered so later GetProperties calls write the loaded date back instead of losing
            // it.
            CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
            this.m_LastSynced = props.LastSync;

            // Runs last so the credential popup's enabled state follows the master password value
            // just loaded.
            this.CustomizeControls();
        }

        private void GetProperties()
        {
            // m_Properties is a separate object from m_OrgProperties, which keeps the loaded
            // values intact. LastSync is taken from the last loaded or synced value.
            if (this.m_Properties == null)
                this.m_Properties = new KeePassSyncProperties();

            this.m_Properties.Filename = this.buttonEditFilename.Text;
            this.m_Properties.SetMasterPassword = this.checkEditUseMasterPassword.Checked;
            this.m_Properties.UseKeyFile = this.checkEditUseKeyFile.Checked;
            this.m_Properties.KeyFile = this.buttonEditKeyFile.Text;
            this.m_Properties.UseWindowsAccount = this.checkEditUseWindowsAccount.Checked;

            // Same permission rule as on load: without it, the combo selection is ignored.
            if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType))
                this.m_Properties.SyncType = (int)CloudAdminCommon.Helper.SyncOptions.SyncTypes.Import;
            else
                this.m_Properties.SyncType = this.comboBoxEditType.SelectedIndex;

            // The index is cast directly, so the combo's item order defines the stored option.
            this.m_Properties.DeleteOption = (SyncDeleteOptions)this.comboBoxEditDeleteObjects.SelectedIndex;
            this.m_Properties.FlatSync = this.checkEditSyncFlat.Checked;
            // EditValue may be an IBaseItem picked in the popup or the Guid set by SetProperties;
            // anything else, null included, stores Guid.Empty.
            if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
                this.m_Properties.CredentialsId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            else if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is Guid)
                this.m_Properties.CredentialsId = (Guid)this.popupContainerEditCreds.EditValue;
            else
                this.m_Properties.CredentialsId = Guid.Empty;

            this.m_Properties.Custom1Mapping = this.comboBoxEditCustom1.Text;
            this.m_Properties.Custom2Mapping = this.comboBoxEditCustom2.Text;
            this.m_Properties.Custom3Mapping = this.comboBoxEditCustom3.Text;
            this.m_Properties.LastSync = this.m_LastSynced;

        }

        /// <summary>
        /// The custom mapping combos are not touched here. Example: not read-only with master
        /// password unchecked leaves every editor enabled except the credential popup.
        /// </summary>
        private void CustomizeControls()
        {
            this.labelFile.Enabled = !this.m_ReadOnly;
            this.checkEditUseMasterPassword.Enabled = !this.m_ReadOnly;
            this.checkEditUseKeyFile.Enabled = !this.m_ReadOnly;
            this.checkEditUseWindowsAccount.Enabled = !this.m_ReadOnly;

            // The type combo additionally needs the choose-type permission.
            this.comboBoxEditType.Enabled = !this.m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType);
            this.labelType.Enabled = !this.m_ReadOnly;

            this.popupContainerEditCreds.Enabled = this.checkEditUseMasterPassword.Checked && !this.m_ReadOnly;
            this.checkEditSyncFlat.Enabled = !this.m_ReadOnly;
            this.comboBoxEditDeleteObjects.Enabled = !this.m_ReadOnly;
            this.labelDeleteObjects.Enabled = !this.m_ReadOnly;

            // Both buttons act on one stored item, so they stay disabled in multi-edit as well as
            // read-only mode.
            this.simpleButtonCommandLine.Enabled = !this.m_ReadOnly && !this.m_MultiEdit;
            this.simpleButtonSync.Enabled = !this.m_ReadOnly && !this.m_MultiEdit;

            this.buttonEditFilename.ReadOnly = this.m_ReadOnly;
            // Buttons[0] is the single button added in the designer; disabling it stops the file
            // dialog from opening.
            this.buttonEditFilename.Properties.Buttons[0].Enabled = !this.m_ReadOnly;
            this.buttonEditKeyFile.ReadOnly = this.m_ReadOnly;
            this.buttonEditKeyFile.Properties.Buttons[0].Enabled = !this.m_ReadOnly;
        }

        /// <summary>
        /// Each set re-applies the enable rules right away.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                this.m_ReadOnly = value;
                this.CustomizeControls();
            }
        }

        public IBaseItem BaseItem
        {
            get { return this.m_BaseItem; }
            set { this.m_BaseItem = value; }
        }

        public bool CreateItem
        {
            set { this.m_CreateItem = value; }
        }

        /// <summary>
        /// Reacts only to the ellipsis button and picks a single file; the chosen path reaches
        /// m_Properties on the next GetProperties call.
        /// </summary>
        private void ButtonEditKeyFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                using (XtraOpenFileDialog fileDialog = new XtraOpenFileDialog())
                {
                    fileDialog.RestoreDirectory = true;
                    fileDialog.Multiselect = false;
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.buttonEditKeyFile.Text = fileDialog.FileName;
                    }
                }
            }
        }

        private void ButtonEditFilename_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                using (XtraOpenFileDialog fileDialog = new XtraOpenFileDialog())
                {
                    fileDialog.RestoreDirectory = true;
                    fileDialog.Multiselect = false;
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.buttonEditFilename.Text = fileDialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the freeware check, then saving a new item, then refreshing m_Properties
        /// from the editors, then the sync itself.
        /// </summary>
        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            if (ConfigDataAccessor.License.ProdLicType == ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.m_CreateItem)
            {
                if (this.m_SaveOperator == null || !this.m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            this.GetProperties();

            // On success, the LastSync that m_Properties holds after the call is kept in
            // m_LastSynced so later GetProperties calls preserve it.
            if (KeePassSync.SyncKeePass(this, this.m_BaseItem.ItemId, this.m_Properties, true))
            {
                this.m_LastSynced = this.m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, this.m_Properties.LastSync);
            }
        }


        /// <summary>
        /// Opens a modal dialog for this item's id with the "KeePass" name, then disposes it.
        /// </summary>
        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            using (SyncCommandLineInfo dlg = new SyncCommandLineInfo("KeePass", this.m_BaseItem.ItemId))
            {
                dlg.ShowDialog();
            }
        }


        /// <summary>
        /// Re-evaluates enable states so the credential popup follows the check box.
        /// </summary>
        private void checkEditUseMasterPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.CustomizeControls();
        }

        /// <summary>
        /// Applies the same enable rules as the master password handler.
        /// </summary>
        private void checkBoxKeyFile_CheckedChanged(object sender, EventArgs e)
        {
            this.CustomizeControls();
        }
    }
}
