/*
 * A WinForms property editor for password-safe sync settings. The host assigns Properties, which
 * clones the object into m_OrgProperties and copies its values into the controls. Reading
 * Properties, or any nested control losing focus, copies the control values back into the working
 * copy m_Properties. The Sync button checks the license and, for an item being created, saves it
 * first. It then awaits the sync and refreshes the last-sync label. ReadOnly turns editing of the
 * fields on or off.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Controls;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PlugInPasswordSafe.DataObjects;
using PlugInPasswordSafe.Helper;
using PlugInPasswordSafe.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PlugInPasswordSafe.Controls
{
    public partial class FolderSyncPasswordSafe : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// m_Properties is created once, on the first GetProperties, as a clone of m_OrgProperties,
        /// and is reused after that. Later assignments to Properties change the controls but not
        /// this object's fields that GetProperties leaves alone, such as LastSync.
        /// </summary>
        private PasswordSafeSyncProperties m_Properties = null;
        private PasswordSafeSyncProperties m_OrgProperties = null;
        private IBaseItem m_BaseItem = null;

        /// <summary>
        /// Holds the last sync time now shown; it is set on load and after each successful sync.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        private bool m_ReadOnly = false;
        /// <summary>
        /// When true, the item must be saved through m_SaveOperator before a sync can run.
        /// </summary>
        private bool m_CreateItem = false;

        /// <summary>
        /// Wraps the credentials popup; SetProperties calls LoadCredentials on it before assigning
        /// EditValue.
        /// </summary>
        private PopupEditTreeListHelper popupCredHelper;
        public ICustomPropertiesDialogSave SaveOperator { set { m_SaveOperator = value; } }
        private ICustomPropertiesDialogSave m_SaveOperator = null;

        /// <summary>
        /// Order matters: the combos are filled in LocalizeControls before any SelectedIndex is
        /// set, and handlers are attached only after the whole control tree exists.
        /// </summary>
        public FolderSyncPasswordSafe()
        {
            InitializeComponent();
            LocalizeControls();
            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);
            RegisterFocusLostHandlers(this.Controls);
        }

        #region change handling

        /// <summary>
        /// Recurses depth first, so every control at any depth gets the handler. Calling this again
        /// would attach it twice.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// Refreshes m_Properties only; no change notification is sent to the host.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        #endregion

        #region localize control

        private void LocalizeControls()
        {
            labelGeneral.Text = Resources.Properties_General_Caption;
            labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;
            labelHostIp.Text = Resources.Properties_HostAndPort;
            labelCredentials.Text = Resources.Properties_Username;
            labelDatabase.Text = Resources.Properties_Database;
            labelType.Text = Resources.Properties_SyncType;
            checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
            labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;

            // SetProperties relies on the item order in these combos matching the SyncType values
            // and the DeleteOption enum values.
            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);

            // Removes mnemonic markers for screen readers, e.g. "&Type" becomes "Type".
            comboBoxEditType.Properties.AccessibleName = Resources.Properties_SyncType.Replace("&", string.Empty);
            comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);
        }

        #endregion

        #region methods

        /// <summary>
        /// The setter clones, so edits never reach the caller's object; a value of any other type,
        /// null included, yields default settings.
        /// </summary>
        public object Properties { get { GetProperties(); return m_Properties; } set { if (value is PasswordSafeSyncProperties) m_OrgProperties = (PasswordSafeSyncProperties)((PasswordSafeSyncProperties)value).Clone(); else m_OrgProperties = new PasswordSafeSyncProperties(); SetProperties(m_OrgProperties); } }

        private void SetProperties(PasswordSafeSyncProperties props)
        {
            popupCredHelper.LoadCredentials();

            textEditHostIp.Text = props.HostIp;
            textEditDatabase.Text = props.Database;
            comboBoxEditType.SelectedIndex = props.SyncType;
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            checkEditFlat.Checked = props.FlatSync;
            popupContainerEditCreds.EditValue = props.CredentialsId;

            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;

            CustomizeControls();
        }

        private void GetProperties()
        {
            if (m_Properties == null) { m_Properties = m_OrgProperties != null ? (PasswordSafeSyncProperties)m_OrgProperties.Clone() : new PasswordSafeSyncProperties(); }

            // EditValue is an IBaseItem after a pick in the popup, or a Guid after SetProperties
            // assigned CredentialsId; anything else, null included, is stored as Guid.Empty.
            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
                m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            else if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is Guid)
                m_Properties.CredentialsId = (Guid)popupContainerEditCreds.EditValue;
            else m_Properties.CredentialsId = Guid.Empty;

            m_Properties.HostIp = textEditHostIp.Text;
            m_Properties.Database = textEditDatabase.Text;

            // With nothing selected, SelectedIndex is -1, and that value is stored and cast as is.
            m_Properties.SyncType = comboBoxEditType.SelectedIndex;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = checkEditFlat.Checked;
        }

        /// <summary>
        /// Only field editing is toggled; the Sync and Command Line buttons stay enabled.
        /// </summary>
        private void CustomizeControls()
        {
            labelHostIp.Enabled = !m_ReadOnly;
            textEditHostIp.ReadOnly = m_ReadOnly;
            comboBoxEditType.Enabled = !m_ReadOnly;
            labelType.Enabled = !m_ReadOnly;

            labelCredentials.Enabled = !m_ReadOnly;
            labelDatabase.Enabled = !m_ReadOnly;
            textEditDatabase.ReadOnly = m_ReadOnly;

            popupContainerEditCreds.Enabled = !m_ReadOnly;

            checkEditFlat.Enabled = !m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
        }

        #endregion

        #region properties

        /// <summary>
        /// Write-only; the new state is applied to the controls at once.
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
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private async void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Freeware licenses get a message and no sync.
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // If no save operator is set, or Save returns false, the sync is abandoned with a
            // warning.
            if (m_CreateItem)
            {
                bool saved = false;
                if (m_SaveOperator != null) saved = m_SaveOperator.Save(false, false);
                if (!saved)
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Takes in control values that have not yet triggered a focus-loss refresh.
            GetProperties();
            
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.Cursor = Cursors.WaitCursor;
            
            // Awaiting keeps the UI responsive; the wait cursor is restored once the call returns.
            bool success = await PasswordSafeSync.SyncPasswordSafe(this, m_BaseItem.ItemId, m_Properties, true);
            
            this.Cursor = Cursors.Default;
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            // The label is refreshed only on success, from the LastSync value the sync call leaves
            // in m_Properties.
            if (success)
            {
                m_LastSynced = m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
            }
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Shows a modal dialog keyed by "PasswordSafe" and this item's id; using disposes it
            // when it closes.
            using (SyncCommandLineInfo dialog = new SyncCommandLineInfo("PasswordSafe", m_BaseItem.ItemId))
            {
                dialog.ShowDialog();
            }
        }
    }
}
