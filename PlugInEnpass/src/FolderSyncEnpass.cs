/*
 * Property page for Enpass sync settings. It keeps two clones of the EnpassSyncProperties it is
 * given: one fills the controls, and the other is a working copy. The control values are copied
 * back into that working copy whenever any control loses focus, whenever the Properties getter
 * runs, and just before a sync. A read-only flag switches the editors on and off. The Sync button
 * runs a credential sync for the item in BaseItem, so BaseItem must be set before Sync or Command
 * Line is clicked.
 */
using CloudAdminResources;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using PlugInEnpass.DataObjects;
using PlugInEnpass.Helper;
using System;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using DevExpress.XtraEditors;


namespace PlugInEnpass.Controls
{
    public partial class FolderSyncEnpass : UserControl, IPropertiesControl, CloudAdminAPI.Interfaces.IPropertiesItemCreate, CloudAdminAPI.Interfaces.IPropertiesItemAccessSave, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesControlMultiEditMode
    {
        /// <summary>
        /// Working copy that the Properties getter returns; GetProperties overwrites its fields
        /// from the controls.
        /// </summary>
        private EnpassSyncProperties m_Properties = null;
        /// <summary>
        /// Untouched clone of the value the host passed in, used only to fill the controls.
        /// </summary>
        private EnpassSyncProperties m_OrgProperties = null;
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_MultiEdit;
        /// <summary>
        /// Stays at DateTime.MinValue until SetProperties runs or a sync succeeds.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        /// <summary>
        /// When true, the Sync button must save the item through m_SaveOperator before it syncs.
        /// </summary>
        private bool m_CreateItem;

        public FolderSyncEnpass()
        {
            // This call is required by the Windows Forms designer.
            InitializeComponent();

            LocalizeControls();

            // The form's own Controls holds only tablePanel1, so the recursion is what reaches the
            // editors inside it.
            this.RegisterFocusLostHandlers(this.Controls);

            this.buttonEditPathExportFile.ButtonClick += ButtonEditPathExportFile_ButtonClick;

        }

        /// <summary>
        /// Walks depth-first and hooks every control, containers included, so leaving any of them
        /// refreshes the working copy.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                this.RegisterFocusLostHandlers(ctrl.Controls);

                ctrl.LostFocus += this.ValueChanged;
            }
        }

        /// <summary>
        /// Keeps m_Properties in step with the editors without needing an explicit apply step.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            this.GetProperties();
        }

        private void LocalizeControls()
        {
            this.labelOptions.Text = Resources.Properties_Options_Caption;

            this.labelExportFile.Text = global::PlugInEnpass.Properties.Resources.Properties_ExportFile;
            this.labelType.Text = global::PlugInEnpass.Properties.Resources.Properties_SyncType;

            this.checkBoxFlat.Text = Resources.Sync_SyncFlat;

            this.simpleButtonSync.Text = Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = Resources.Button_CommandLineSync;

            this.labelDeleteObjects.Text = Resources.Sync_DeleteOptions;

            // SetProperties selects combo items by index, so both lists must be filled here before
            // any properties are set.
            CredSyncHelper.SetDeleteObjectsComboBox(this.comboBoxEditDeleteObjects);

            CredSyncHelper.SetSyncTypeComboBox(this.comboBoxEditType);

            // The "&" mnemonic marker is stripped so screen readers get the plain caption.
            this.comboBoxEditType.Properties.AccessibleName = global::PlugInEnpass.Properties.Resources.Properties_SyncType.Replace("&", string.Empty);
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
                // Null or any other type yields default properties; cloning keeps later edits from
                // changing the caller's object.
                if (value is EnpassSyncProperties)
                    this.m_OrgProperties = (EnpassSyncProperties)((EnpassSyncProperties)value).Clone();
                else
                    this.m_OrgProperties = new EnpassSyncProperties();

                // A second clone, so edits to the working copy never reach m_OrgProperties.
                this.m_Properties = (EnpassSyncProperties)this.m_OrgProperties.Clone();
                this.SetProperties(this.m_OrgProperties);
            }
        }

        private void SetProperties(EnpassSyncProperties props)
        {
            this.buttonEditPathExportFile.Text = props.ExportFile;

            // SyncType is stored as a raw combo index, and DeleteOption's enum value is used as an
            // index, so the item order set by CredSyncHelper must match these values.
            this.comboBoxEditType.SelectedIndex = props.SyncType;
            this.comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;

            this.checkBoxFlat.Checked = props.FlatSync;

            CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
            this.m_LastSynced = props.LastSync;

            this.CustomizeControls();
        }

        /// <summary>
        /// Creates the working copy when the getter or a focus loss runs before Properties has been
        /// set.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new EnpassSyncProperties();

            m_Properties.ExportFile = this.buttonEditPathExportFile.Text;
            m_Properties.SyncType = this.comboBoxEditType.SelectedIndex;
            // With no item selected, SelectedIndex is -1 and that value is cast into the enum
            // unchanged.
            m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions)this.comboBoxEditDeleteObjects.SelectedIndex;

            m_Properties.FlatSync = this.checkBoxFlat.Checked;
        }

        /// <summary>
        /// The path box is made ReadOnly instead of disabled; the other editors and their labels
        /// are disabled. LastSync and the buttons are not affected.
        /// </summary>
        private void CustomizeControls()
        {

            this.comboBoxEditType.Enabled = !this.m_ReadOnly;
            this.labelType.Enabled = !this.m_ReadOnly;

            this.labelExportFile.Enabled = !this.m_ReadOnly;
            this.buttonEditPathExportFile.ReadOnly = this.m_ReadOnly;

            this.checkBoxFlat.Enabled = !this.m_ReadOnly;
            this.comboBoxEditDeleteObjects.Enabled = !this.m_ReadOnly;
            this.labelDeleteObjects.Enabled = !this.m_ReadOnly;
           
        }

        #region IPropertiesControl Member

        /// <summary>
        /// Reapplies the enabled state at once, so it works whether it is set before or after
        /// Properties.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                this.m_ReadOnly = value;
                this.CustomizeControls();
            }
        }
        #endregion

        #region INodeRolePropertiesBaseItemAccess / IPropertiesItemCreate

        public IBaseItem BaseItem { 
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
                this.m_CreateItem = value;
            }
        }
        #endregion

        #region IPropertiesControlMultiEditMode Member

        public bool MultiEdit
        {
            set
            {
                this.m_MultiEdit = value;
            }
        }

        #endregion

        #region IPropertiesItemAccessSave

        private ICustomPropertiesDialogSave m_SaveOperator;

        public ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                this.m_SaveOperator = value;
            }
        }

        #endregion
     

        /// <summary>
        /// The chosen path only goes into the text box; it reaches m_Properties on the next
        /// GetProperties call.
        /// </summary>
        private void ButtonEditPathExportFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (DevExpress.XtraEditors.XtraOpenFileDialog openFileDialog = new DevExpress.XtraEditors.XtraOpenFileDialog())
            {
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Filter = "*.json|*.json";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.buttonEditPathExportFile.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Freeware licences are refused first. For a new item, a missing save operator counts as a
        /// failed save, and either case stops the sync. The current control values are then copied,
        /// and the sync runs under a wait cursor using m_BaseItem.ItemId.
        /// </summary>
        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.m_CreateItem)
            {
                if (this.m_SaveOperator == null || !this.m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (X86)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            this.GetProperties();

            Cursor.Current = Cursors.WaitCursor;
            this.Cursor = Cursors.WaitCursor;

            bool resultSync = new EnpassSync(this.m_Properties).SyncCredentials(this, this.m_BaseItem.ItemId, true);

            this.Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;

            if(resultSync)
            {
                // After a sync that returns true, m_Properties.LastSync is read to refresh the
                // label and the cached time.
                this.m_LastSynced = this.m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, this.m_Properties.LastSync);
            }
        }

        /// <summary>
        /// Shows the command-line sync details for this item under the "Enpass" sync name; the
        /// dialog is disposed when it closes.
        /// </summary>
        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            using (SyncCommandLineInfo comandLineInfo = new SyncCommandLineInfo("Enpass", this.m_BaseItem.ItemId))
            {
                comandLineInfo.ShowDialog();
            }
        }
    }
}
