/*
 * Binds a BeyondSyncProperties object to the editors of a properties page and runs a credential
 * sync from it. The Properties setter keeps a clone of the incoming object and fills the controls
 * through SetProperties. GetProperties copies the control values back into a second working copy,
 * built lazily from that clone. Every LostFocus event, the Properties getter and the Sync button
 * call GetProperties, so the working copy follows the user's edits. The Sync button refreshes the
 * copy, hands it to BeyondSync and shows the new last-sync time on success.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PlugInBeyond.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using SyncOptions = CloudAdminCommon.Helper.SyncOptions;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;

namespace PlugInBeyond.Controls
{
    public partial class CredFolderSyncControl : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        #region Private variables
        /// <summary>
        /// Working copy that GetProperties fills from the controls; null means it must be rebuilt
        /// from m_OrgProperties on next use.
        /// </summary>
        private BeyondSyncProperties m_Properties = null;
        /// <summary>
        /// Private clone of the object given to the Properties setter, so edits never touch the
        /// caller's instance.
        /// </summary>
        private BeyondSyncProperties m_OrgProperties = null;
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly = false;
        private bool m_CreateItem = false;
        private DateTime m_LastSynced = DateTime.MinValue;
        private ICustomPropertiesDialogSave m_SaveOperator;
        private PopupEditTreeListHelper popupCredHelper;
        #endregion

        public ICustomPropertiesDialogSave SaveOperator { set => m_SaveOperator = value; }

        public CredFolderSyncControl()
        {
            // Controls must exist before LocalizeControls and the popup helper touch them.
            InitializeComponent();
            LocalizeControls();

            // Created here so SetProperties can always call LoadCredentials on it.
            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);

            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Walks the control tree depth first, wiring children before their parent, so leaving any
        /// nested editor also refreshes m_Properties.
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
            
            this.labelGeneral.Text = global::PlugInBeyond.Properties.Resources.Properties_General_Caption;
            this.labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;
            this.labelCredentials.Text = global::PlugInBeyond.Properties.Resources.Properties_Username;
            this.labelType.Text = global::PlugInBeyond.Properties.Resources.Properties_SyncType;
            this.simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
            this.labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
            checkEditExecuteCheckIn.Text = global::PlugInBeyond.Properties.Resources.Properties_ExecuteCheckIn;

            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);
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
                // Any other value, including null, starts from a default BeyondSyncProperties.
                if (value is BeyondSyncProperties)
                {
                    m_OrgProperties = (BeyondSyncProperties)((BeyondSyncProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new BeyondSyncProperties();
                }
                // Dropping the working copy makes the next GetProperties clone the new original
                // instead of keeping stale edits.
                m_Properties = null;
                SetProperties(m_OrgProperties);
                
            }
        }

        private void SetProperties(BeyondSyncProperties props)
        {

            // Credentials are loaded before EditValue is set below, so the stored id has a list to
            // match against.
            popupCredHelper.LoadCredentials();

            // SyncType and DeleteOption are stored as combo indexes, so the item order filled by
            // CredSyncHelper must match these values; for example, index 2 maps to
            // (SyncDeleteOptions)2.
            comboBoxEditType.SelectedIndex = props.SyncType;
            comboBoxEditDeleteObjects.SelectedIndex = (int) props.DeleteOption;
            popupContainerEditCreds.EditValue = props.CredentialsId;
            checkEditExecuteCheckIn.Checked = props.ExecutePasswordCheckIn;
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;
            // Reapplies the read-only state after the values are loaded.
            CustomizeControls();
        }

        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = m_OrgProperties != null ? (BeyondSyncProperties)m_OrgProperties.Clone() : new BeyondSyncProperties();

            // EditValue holds an IBaseItem after a pick in the popup, or the raw Guid put there by
            // SetProperties; anything else, including null, stores Guid.Empty.
            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
                m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            else if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is Guid)
                m_Properties.CredentialsId = (Guid)popupContainerEditCreds.EditValue;
            else
                m_Properties.CredentialsId = Guid.Empty;

            // With no item selected SelectedIndex is -1, and that value is stored unchanged.
            m_Properties.SyncType = comboBoxEditType.SelectedIndex;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.ExecutePasswordCheckIn = checkEditExecuteCheckIn.Checked;
        }

        private void CustomizeControls()
        {
            // Combos become ReadOnly rather than disabled, while the labels, popup and check box
            // are disabled.
            comboBoxEditType.ReadOnly = m_ReadOnly;
            labelType.Enabled = !m_ReadOnly;

            labelCredentials.Enabled = !m_ReadOnly;
            popupContainerEditCreds.Enabled = !m_ReadOnly;

            comboBoxEditDeleteObjects.ReadOnly = m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;

            checkEditExecuteCheckIn.Enabled = !m_ReadOnly;

        }

        public bool ReadOnly
        {
            set
            {
                // Applied at once, so it can be set before or after Properties.
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        #endregion

        #region IPropertiesItem Implementation

        public IBaseItem BaseItem { get => m_BaseItem; set => m_BaseItem = value; }
        public bool CreateItem { set => m_CreateItem = value; }
        #endregion

        /// <summary>
        /// sync credentials
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private async void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Freeware licences get a message and no sync.
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed,
                                    ProgramName.Fullname,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            // A new item is saved through the save operator first; a missing operator or a failed
            // save stops with a warning.
            if (m_CreateItem)
            {
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails,
                                        "Rocket Remote Desktop 2025 (ARM64)",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    return;
                }
            }

            // Takes in any edit in the focused control, which has not lost focus yet.
            GetProperties();

            Cursor.Current = Cursors.WaitCursor;
            this.Cursor = Cursors.WaitCursor;
            var sync = new Helper.BeyondSync();
            // The working copy itself is passed, so the sync call can change it directly.
            bool ret = await sync.SyncBeyondCredentials(this, m_BaseItem.ItemId, m_Properties, true);
            this.Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;
            if (ret == true)
            {
                // LastSync is read back from m_Properties after the call, so the label shows
                // whatever value the sync left there.
                m_LastSynced = m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
            }
        }


        /// <summary>
        /// Shows console content
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // The using block disposes the window once the modal dialog closes.
            using (var consoleWindow = new SyncCommandLineInfo("Beyond", m_BaseItem.ItemId))
            {
                consoleWindow.ShowDialog();
            }
        }
    }
}
