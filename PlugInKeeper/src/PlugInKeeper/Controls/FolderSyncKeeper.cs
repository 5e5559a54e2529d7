/*
 * Edits the sync settings of one folder item and starts its sync on demand. The Properties setter
 * clones the incoming KeeperSyncProperties into m_OrgProperties and pushes its values into the
 * controls. The getter, and every LostFocus, rebuilds m_Properties from the controls, so the host
 * receives a separate object and the clone is never changed. m_ReadOnly and m_MultiEdit are folded
 * into the enabled state by CustomizeControls whenever either changes or properties are loaded.
 * Both buttons use BaseItem.ItemId, so BaseItem has to be set before they are clicked.
 */
using CloudAdminResources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PlugInKeeper.DataObjects;
using PlugInKeeper.Helper;
using System;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;

namespace PlugInKeeper.Controls
{
    /// <summary>
    /// The sync page of a Keeper credential folder: sync type, delete option and flat structure,
    /// "Synchronize now" and the command line of the sync.
    /// </summary>
    public partial class FolderSyncKeeper : UserControl, IPropertiesControl, CloudAdminAPI.Interfaces.IPropertiesItemCreate, CloudAdminAPI.Interfaces.IPropertiesItemAccessSave, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesControlMultiEditMode
    {
        /// <summary>
        /// Created on the first GetProperties and filled only from the controls and m_LastSynced;
        /// stays null until then.
        /// </summary>
        private KeeperSyncProperties m_Properties = null;
        /// <summary>
        /// Clone of the value handed to the Properties setter; it is only read to fill the
        /// controls.
        /// </summary>
        private KeeperSyncProperties m_OrgProperties = null;
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_MultiEdit;
        /// <summary>
        /// LastSync has no editor, so the value is kept here and written back by GetProperties; a
        /// successful sync replaces it.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        private bool m_CreateItem;
        private ICustomPropertiesDialogSave m_SaveOperator;

        public FolderSyncKeeper()
        {
            InitializeComponent();

            LocalizeControls();

            // Called after InitializeComponent, because the controls must exist before handlers
            // can be attached to them.
            this.RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Recurses into child controls before hooking the control itself, so leaving any nested
        /// editor, at any depth, refreshes m_Properties.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                this.RegisterFocusLostHandlers(ctrl.Controls);

                ctrl.LostFocus += this.ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            this.GetProperties();
        }

        /// <summary>
        /// The sync-type and delete-option lists are filled here, so SetProperties can later select
        /// entries by index.
        /// </summary>
        private void LocalizeControls()
        {
            this.labelGeneral.Text = global::PlugInKeeper.Properties.Resources.Properties_General_Caption;
            this.labelOptions.Text = Resources.Properties_Options_Caption;
            this.labelType.Text = global::PlugInKeeper.Properties.Resources.Properties_SyncType;
            this.checkBoxFlat.Text = Resources.Sync_SyncFlat;
            this.simpleButtonSync.Text = Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = Resources.Button_CommandLineSync;
            this.labelDeleteObjects.Text = Resources.Sync_DeleteOptions;

            CredSyncHelper.SetDeleteObjectsComboBox(this.comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(this.comboBoxEditType);

            // The '&' that marks the access key in the caption is stripped so that the accessible
            // name holds plain text.
            this.comboBoxEditType.Properties.AccessibleName = global::PlugInKeeper.Properties.Resources.Properties_SyncType.Replace("&", string.Empty);
            this.comboBoxEditDeleteObjects.Properties.AccessibleName = Resources.Sync_DeleteOptions.Replace("&", string.Empty);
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
                if (value is KeeperSyncProperties)
                    this.m_OrgProperties = (KeeperSyncProperties)((KeeperSyncProperties)value).Clone();
                else
                    this.m_OrgProperties = new KeeperSyncProperties();

                this.SetProperties(this.m_OrgProperties);
            }
        }

        /// <summary>
        /// SyncType selects the list entry by its index and DeleteOption by its enum value cast to
        /// int; GetProperties reverses both casts.
        /// </summary>
        private void SetProperties(KeeperSyncProperties props)
        {
            this.comboBoxEditType.SelectedIndex = props.SyncType;
            this.comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            this.checkBoxFlat.Checked = props.FlatSync;

            CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
            this.m_LastSynced = props.LastSync;

            // Runs last so that the enabled state matches m_ReadOnly and m_MultiEdit after the
            // values are loaded.
            this.CustomizeControls();
        }

        /// <summary>
        /// Reads the controls back into m_Properties and reuses the same object on every call, so
        /// references handed out by the getter see later edits.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new KeeperSyncProperties();

            m_Properties.SyncType = this.comboBoxEditType.SelectedIndex;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)this.comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = this.checkBoxFlat.Checked;
            m_Properties.LastSync = this.m_LastSynced;
        }

        private void CustomizeControls()
        {
            this.comboBoxEditType.Enabled = !this.m_ReadOnly;
            this.labelType.Enabled = !this.m_ReadOnly;
            this.checkBoxFlat.Enabled = !this.m_ReadOnly;
            this.comboBoxEditDeleteObjects.Enabled = !this.m_ReadOnly;
            this.labelDeleteObjects.Enabled = !this.m_ReadOnly;
            // Both buttons also stay off in multi-edit mode, because they act on the single
            // m_BaseItem.
            this.simpleButtonSync.Enabled = !this.m_ReadOnly && !this.m_MultiEdit;
            this.simpleButtonCommandLine.Enabled = !this.m_ReadOnly && !this.m_MultiEdit;
        }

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
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        public bool CreateItem
        {
            set { this.m_CreateItem = value; }
        }

        public bool MultiEdit
        {
            set
            {
                this.m_MultiEdit = value;
                this.CustomizeControls();
            }
        }

        public ICustomPropertiesDialogSave SaveOperator
        {
            set { this.m_SaveOperator = value; }
        }

        /// <summary>
        /// The checks run in a fixed order: the freeware licence, then saving a new item, then
        /// reading the controls, then the sync.
        /// </summary>
        private async void simpleButtonSync_Click(object sender, EventArgs e)
        {
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.m_CreateItem)
            {
                // A new item needs a save operator that succeeds; without one the sync stops with
                // the same warning as a failed save.
                if (this.m_SaveOperator == null || !this.m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, Resources.Sync_SaveFailedDetails, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Reads the controls so the sync uses the current on-screen values even if no control
            // has lost focus yet.
            this.GetProperties();

            if (await new KeeperSync().SyncKeeper(this, this.m_BaseItem.ItemId, this.m_Properties, true))
            {
                // On success, LastSync is read back from the object passed to the sync and kept in
                // m_LastSynced, so later GetProperties calls do not overwrite it with the older
                // value.
                this.m_LastSynced = this.m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, this.m_Properties.LastSync);
            }
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // The dialog gets the fixed type name "Keeper" and the item id, and the using block
            // disposes it once it closes.
            using (SyncCommandLineInfo comandLineInfo = new SyncCommandLineInfo("Keeper", this.m_BaseItem.ItemId))
            {
                comandLineInfo.ShowDialog();
            }
        }
    }
}
