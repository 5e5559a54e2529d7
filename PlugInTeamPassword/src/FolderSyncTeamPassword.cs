/*
 * An editor for a folder's team-password sync settings. The host passes settings in through
 * Properties, which clones them into m_OrgProperties and loads the editors through SetProperties.
 * Reading Properties, or any child control losing focus, calls GetProperties, which rebuilds the
 * working copy m_Properties from the editors. ReadOnly and a security check decide which editors
 * are enabled, and without that right the sync type is forced to External both when loading and
 * when reading back. The Sync button saves a new item first, then runs the sync with the current
 * values and refreshes the last-sync label.
 */
using System;
using System.Windows.Forms;
using PlugInTeamPassword.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Security;
using CloudAdminCommon.Helper;
using CloudAdminAPI.Access;
using DevExpress.XtraEditors;
using CloudAdminResources;
using CloudAdminCommon.Access;
using static CloudAdminCommon.Helper.SyncOptions;
using CommonHelper;
using PlugInTeamPassword.Helper;

namespace PlugInTeamPassword.Controls
{
    public partial class FolderSyncTeamPassword : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Stays at MinValue until SetProperties loads a value or a sync succeeds.
        /// </summary>
        DateTime m_LastSynced = DateTime.MinValue;
        /// <summary>
        /// Working copy that is returned to the host; it is null after each Properties set until
        /// GetProperties clones it from m_OrgProperties.
        /// </summary>
        TeamPasswordSyncProperties m_Properties;
        TeamPasswordSyncProperties m_OrgProperties;
        IBaseItem m_BaseItem;
        ICustomPropertiesDialogSave m_SaveOperator;
        bool m_ReadOnly;
        bool m_CreateItem;
        PopupEditTreeListHelper popupCredHelper;

        public ICustomPropertiesDialogSave SaveOperator
        {
            set { m_SaveOperator = value; }
        }

        public FolderSyncTeamPassword()
        {
            InitializeComponent();
            LocalizeControls();

            // Created after InitializeComponent because it wraps the popup editor; SetProperties
            // calls its LoadCredentials before assigning the credential id.
            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);

            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Recurses before attaching, so controls nested inside tablePanel1 also refresh
        /// m_Properties on focus loss, and not only the top-level panel.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // recursive loop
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
            labelGeneral.Text = global::PlugInTeamPassword.Properties.Resources.Properties_General_Caption;
            labelOptions.Text = Resources.Properties_Options_Caption;

            labelAPIUrl.Text = global::PlugInTeamPassword.Properties.Resources.Properties_ApiUrl;
            labelCredentials.Text = global::PlugInTeamPassword.Properties.Resources.Properties_Credentials;
            labelType.Text = global::PlugInTeamPassword.Properties.Resources.Properties_SyncType;

            checkEditFlat.Text = Resources.Sync_SyncFlat;

            simpleButtonSync.Text = Resources.Sync_SynchNow;
            simpleButtonCommandLine.Text = Resources.Button_CommandLineSync;

            labelDeleteObjects.Text = Resources.Sync_DeleteOptions;

            // SetProperties and GetProperties map SyncType and DeleteOption straight to
            // SelectedIndex, so the item order these helpers create must match those values.
            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);

            // Removes the '&' mnemonic marker so screen readers do not read it.
            comboBoxEditType.Properties.AccessibleName = global::PlugInTeamPassword.Properties.Resources.Properties_SyncType.Replace("&", string.Empty);
            comboBoxEditDeleteObjects.Properties.AccessibleName = Resources.Sync_DeleteOptions.Replace("&", string.Empty);
        }

        #region IPropertiesControl Members

        public object Properties
        {
            get
            {
                GetProperties();

                return m_Properties;
            }
            set
            {
                // Cloning keeps the caller's object unchanged when SetProperties forces the type;
                // null or any other type loads defaults instead.
                if (value is TeamPasswordSyncProperties)
                {
                    m_OrgProperties = (TeamPasswordSyncProperties)((TeamPasswordSyncProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new TeamPasswordSyncProperties();
                }

                // Discards edits from earlier settings so the next GetProperties clones the new
                // original.
                m_Properties = null;
                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(TeamPasswordSyncProperties props)
        {
            popupCredHelper.LoadCredentials();

            textEditApiUrl.Text = props.Url;

            // Sync type
            if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType))
            {
                // props is m_OrgProperties here, so this also changes the stored original, and
                // later clones carry External.
                props.SyncType = (int)SyncOptions.SyncTypes.External;
            }

            comboBoxEditType.SelectedIndex = props.SyncType;

            // Delete type
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;

            // Flat sync
            checkEditFlat.Checked = props.FlatSync;

            // Credentials
            popupContainerEditCreds.EditValue = props.CredentialsId;

            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;

            // Customize controls
            CustomizeControls();
        }

        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = m_OrgProperties != null ? (TeamPasswordSyncProperties)m_OrgProperties.Clone() : new TeamPasswordSyncProperties();
            }

            // EditValue is a Guid right after SetProperties and an IBaseItem once the user picks
            // from the popup; null or any other value stores Guid.Empty.
            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
            {
                m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            }
            else if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is Guid)
            {
                m_Properties.CredentialsId = (Guid)popupContainerEditCreds.EditValue;
            }
            else
            {
                m_Properties.CredentialsId = Guid.Empty;
            }

            m_Properties.Url = textEditApiUrl.Text;

            if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType))
            {
                m_Properties.SyncType = (int)SyncOptions.SyncTypes.External;
            }
            else
            {
                m_Properties.SyncType = comboBoxEditType.SelectedIndex;
            }

            // Casts the index straight to the enum, for example index 1 becomes the option whose
            // value is 1.
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;

            m_Properties.FlatSync = checkEditFlat.Checked;
        }

        private void CustomizeControls()
        {
            labelAPIUrl.Enabled = !m_ReadOnly;
            textEditApiUrl.ReadOnly = m_ReadOnly;

            // Without the security right the type combo stays disabled even when the control is
            // editable.
            comboBoxEditType.Enabled = !m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType);
            labelType.Enabled = !m_ReadOnly;

            labelCredentials.Enabled = !m_ReadOnly;
            popupContainerEditCreds.Enabled = !m_ReadOnly;

            checkEditFlat.Enabled = !m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
        }

        /// <summary>
        /// Takes effect at once on the existing editors and is applied again on each SetProperties.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        public bool CreateItem
        {
            set { m_CreateItem = value; }
        }

        #endregion

        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Freeware licences stop here with a message, before anything is saved or synced.
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A new item is saved first; with no save operator, or when Save returns false, a
            // warning is shown and no sync runs.
            if (m_CreateItem)
            {
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2024 (X86)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Reads the current editor values, because the last edit may not have lost focus yet.
            GetProperties();

            // Needs BaseItem to be set; m_Properties.LastSync is read back only when the call
            // returns true.
            if (TeamPasswordSync.SyncTeamPassword(this, m_BaseItem.ItemId, m_Properties, true))
            {
                m_LastSynced = m_Properties.LastSync;

                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
            }
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Needs BaseItem to be set; the dialog is disposed after it closes.
            using (SyncCommandLineInfo cmdInfo = new SyncCommandLineInfo("TeamPassword", m_BaseItem.ItemId))
            {
                cmdInfo.ShowDialog();
            }
        }

    }
}
