/*
 * Edits Hyper-V sync settings as a HyperVSyncProperties object. The Properties setter loads an
 * object into the controls through SetProperties. GetProperties writes the control values back
 * into the reused m_Properties object, both when any control loses focus and when Properties is
 * read. The ReadOnly, CreateItem and MultiEdit setters, together with the SyncRun and SyncEdit
 * permission checks on m_BaseItem, decide which controls and buttons are usable. The Sync button
 * asks for confirmation and then starts the sync; for an item that is still being created, it
 * saves the item first.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Security;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using PlugInVMware.DataObjects;
using PlugInVMware.Helper;
using CloudAdminResources;

namespace PlugInVMware.Controls
{
    public partial class HyperVSyncPropertiesControl : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
    {
        /// <summary>
        /// Item whose permissions gate the buttons and whose ItemId is passed to the command-line
        /// dialog, so it must be set before either button is clicked.
        /// </summary>
        private IBaseItem m_BaseItem;
        /// <summary>
        /// Only ever set to true through CreateItem; nothing shown resets it.
        /// </summary>
        private bool m_CreateItem;
        private bool m_ReadOnly;
        private bool m_MultiEdit;
        /// <summary>
        /// Working object filled by GetProperties. It is created on first use and is a different
        /// object from m_OrgProperties, so control values are never written into the object handed
        /// to the Properties setter.
        /// </summary>
        private HyperVSyncProperties m_Properties;
        private HyperVSyncProperties m_OrgProperties;
        private ICustomPropertiesDialogSave m_SaveOperator;
        private CloudAdminCommon.Helper.PopupEditTreeListHelper popupCredHelper;
        /// <summary>
        /// No control holds the last sync time, so this field carries it from SetProperties or a
        /// sync run into GetProperties; it stays MinValue until one of those runs.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;

        /// <summary>
        /// Sets save operator
        /// </summary>
        public ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                this.m_SaveOperator = value;
            }
        }

        /// <summary>
        /// Properties item
        /// </summary>
        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public HyperVSyncPropertiesControl()
        {
            InitializeComponent();
            LocalizeControls();
            // The helper is bound to the credentials popup; it loads its list in SetProperties,
            // not here.
            popupCredHelper = new CloudAdminCommon.Helper.PopupEditTreeListHelper(this.popupContainerEditCreds);

            // Register event to update properties
            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Walks the control tree depth-first, so every nested control, not only the top-level
        /// panel, refreshes m_Properties when it loses focus.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // Recursive call to sub control
                RegisterFocusLostHandlers(c.Controls);

                c.LostFocus += new System.EventHandler(ValueChanged);
            }
        }

        private void ValueChanged(object sender, System.EventArgs e)
        {
            // Both combos need a selected item before this runs, because GetProperties reads Key
            // from their cast SelectedItem.
            GetProperties();
        }

        /// <summary>
        /// Set multi selection mode
        /// </summary>
        public bool MultiEdit
        {
            set { m_MultiEdit = value; }
        }

        /// <summary>
        /// The combo item keys set up here are cast straight to enum values in GetProperties, so
        /// the key order must match those enums.
        /// </summary>
        private void LocalizeControls()
        {
            // General
            this.labelHost.Text = global::PlugInVMware.Properties.Resources.Properties_HyperVHost;
            this.labelCredentials.Text = global::PlugInVMware.Properties.Resources.Properties_Credentials;
            this.labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
            this.labelCompareField.Text = global::PlugInVMware.Properties.Resources.Properties_CompareField;
            this.simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            this.checkEditStructure.Text = CloudAdminResources.Resources.Sync_SynchSubFolders;
            this.checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            this.checkEditIgnoreDestination.Text = global::PlugInVMware.Properties.Resources.Properties_IgnoreDestination;

            // Headers
            this.labelGeneral.Text = global::PlugInVMware.Properties.Resources.Properties_General;
            this.labelOptions.Text = global::PlugInVMware.Properties.Resources.Properties_Options;

            // Drop lists
            this.labelSyncType.Text = global::PlugInVMware.Properties.Resources.Properties_SyncType;
            this.simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

            // Combo: Delete options
            this.comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);
            this.comboBoxEditDeleteObjects.Properties.Items.Clear();
            this.comboBoxEditDeleteObjects.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(0, CloudAdminResources.Resources.Sync_DeleteOptionDelete));
            this.comboBoxEditDeleteObjects.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(1, CloudAdminResources.Resources.Sync_DeleteOptionShowDeleteIcon));
            this.comboBoxEditDeleteObjects.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(2, CloudAdminResources.Resources.Sync_DeleteOptionIgnore));

            // Combo: Sync type
            this.comboBoxEditSyncType.Properties.AccessibleName = global::PlugInVMware.Properties.Resources.Properties_SyncType.Replace("&", string.Empty);
            this.comboBoxEditSyncType.Properties.Items.Clear();
            // Only key 0 is offered, so SyncType always reads back as (SyncType)0.
            this.comboBoxEditSyncType.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString(0, global::PlugInVMware.Properties.Resources.SyncType_HostAndClusters));

            // Row 6 holds the compare-field row, row 8 the flat-sync row and row 9 the
            // folder-structure row; checkEditFlat is still read in GetProperties while its row is
            // hidden.
            tablePanel1.Rows[6].Visible = false;
            tablePanel1.Rows[8].Visible = false;
            tablePanel1.Rows[9].Visible = false;
        }
        
        private HyperVSyncProperties GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new HyperVSyncProperties();
            }

            // A Guid edit value is kept as the id; any other edit value that is not an IBaseItem,
            // including null, is stored as Guid.Empty.
            if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
            {
                m_Properties.CredId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            }
            else if (this.popupContainerEditCreds.EditValue is Guid)
            {
                m_Properties.CredId = (Guid)this.popupContainerEditCreds.EditValue;
            }
            else
            {
                m_Properties.CredId = Guid.Empty;
            }

            m_Properties.HyperVHost = this.textEditHost.Text;
            // The selected item's key is cast to the enum; for example, the third entry has key 2,
            // which becomes (SyncDeleteOptions)2.
            m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions)((KeyValueIntString)this.comboBoxEditDeleteObjects.SelectedItem).Key;
            m_Properties.SyncType = (DataObjects.SyncType)((KeyValueIntString) this.comboBoxEditSyncType.SelectedItem).Key;

            m_Properties.IgnoreDestination = this.checkEditIgnoreDestination.Checked;
            m_Properties.FlatSync = this.checkEditFlat.Checked;
            // This value comes from the field, not from the control, so edits cannot change it.
            m_Properties.LastSync = m_LastSynced;

            return m_Properties;
        }

        private void SetProperties(HyperVSyncProperties props)
        {
            popupCredHelper.LoadCredentials();

            this.textEditHost.Text = props.HyperVHost;
            KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditDeleteObjects, (int)props.DeleteOption);
            KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditSyncType, (int)props.SyncType);
            // A Guid is stored here, which GetProperties reads back through its Guid branch unless
            // the user picks an item in the popup.
            this.popupContainerEditCreds.EditValue = props.CredId;

            this.checkEditFlat.Checked = props.FlatSync;
            this.checkEditIgnoreDestination.Checked = props.IgnoreDestination;
            // Sync is allowed only with the SyncRun permission and only for an item that already
            // exists.
            this.simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun) && !m_CreateItem;

            m_LastSynced = props.LastSync;
            CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
        }

        /// <summary>
        /// Called from the ReadOnly setter. Unlike SetProperties, it does not check m_CreateItem,
        /// so the Sync button's state depends on whether CreateItem, Properties or ReadOnly was set
        /// last.
        /// </summary>
        private void CustomizeControls()
        {
            // Disable all controls if lock is set
            this.comboBoxEditCompare.Enabled = !m_ReadOnly;
            this.popupContainerEditCreds.Enabled = !m_ReadOnly;
            this.labelHost.Enabled = !m_ReadOnly;
            this.labelCredentials.Enabled = !m_ReadOnly;
            this.labelDeleteObjects.Enabled = !m_ReadOnly;
            this.labelSyncType.Enabled = !m_ReadOnly;
            this.comboBoxEditSyncType.Enabled = !m_ReadOnly;
            this.checkEditFlat.Enabled = !m_ReadOnly;
            this.checkEditIgnoreDestination.Enabled = !m_ReadOnly;
            this.labelCompareField.Enabled = !m_ReadOnly;

            // The host box stays enabled but rejects input, while the other editors are disabled
            // outright.
            this.textEditHost.Properties.ReadOnly = m_ReadOnly;
            this.comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;

            this.simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun);
            if (this.m_MultiEdit)
            {
                this.simpleButtonSync.Enabled = false;
            }
            // The command-line button always mirrors the Sync button, including the multi-edit
            // override.
            this.simpleButtonCommandLine.Enabled = this.simpleButtonSync.Enabled;
        }

        #region IPropertiesControl Members

        /// <summary>
        /// Get/Set properties
        /// </summary>
        public object Properties
        {
            get
            {
                // The getter first pulls the current control values, so callers always see the
                // latest edits.
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Null or any other type is replaced by a default HyperVSyncProperties, so
                // SetProperties never receives null.
                if (value != null && value is HyperVSyncProperties)
                {
                    m_OrgProperties = (HyperVSyncProperties)value;
                }
                else
                {
                    m_OrgProperties = new HyperVSyncProperties();
                }
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Get/Set readonly status
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                // The SyncEdit permission overrides a read-only request: ReadOnly = true together
                // with SyncEdit leaves the controls editable.
                if (this.m_ReadOnly == true && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
                {
                    m_ReadOnly = false;
                }
                // Customize controls ReadOnly status
                CustomizeControls();
            }
        }
        #endregion

        #region IPropertiesItemCreate Members

        /// <summary>
        /// Set item create status
        /// </summary>
        public bool CreateItem
        {
            set
            {
                // A false value is ignored, so create mode cannot be switched off once it has been
                // set.
                if (value)
                {
                    this.m_CreateItem = value;
                    this.simpleButtonSync.Enabled = false;
                }
            }
        }

        #endregion

        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Reads the controls before saving, so the sync uses exactly what the user sees.
            HyperVSyncProperties props = GetProperties();
            if (this.m_CreateItem)
            {
                // A new item must be saved before it can sync; if there is no save operator or the
                // save fails, a warning is shown and the sync is not started.
                if (this.m_SaveOperator == null || !this.m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (XtraMessageBox.Show(this, global::PlugInVMware.Properties.Resources.RunSyncAreYouSure, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            SyncHelper.StartSyncHyperV(this, this.m_BaseItem, props, false);

            // The label shows whatever LastSync the props object holds after StartSyncHyperV
            // returns.
            m_LastSynced = props.LastSync;
            CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // The dialog receives the fixed code "HV" plus the item id, and it is disposed when it
            // closes.
            using (SyncCommandLineInfo f = new SyncCommandLineInfo("HV", this.m_BaseItem.ItemId))
            {
                f.ShowDialog();
            }
        }
    }
}
