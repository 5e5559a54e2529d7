/*
 * Edits the CSV sync settings of one base item and can start that sync. Values flow from a
 * CsvProperties object into the editors through SetProperties when Properties is assigned, and
 * back out through GetProperties, which runs on every Properties read and whenever any child
 * control loses focus. The ReadOnly, CreateItem and MultiEdit flags feed CustomizeControls, which
 * decides what is enabled, so setting them before or after Properties both give a current state.
 * The Sync button checks the license, asks for confirmation, saves a new item first, then runs
 * SyncHelper and updates the last-sync label.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminResources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PlugInSync.Helper;
using System;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Access;
using CloudAdminCommon.Security;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Helper;
using PlugInSync.DataObjects;

namespace PlugInSync.Controls
{
    public partial class CsvSync : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate,
        IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
    {
        /// <summary>
        /// Supplies the ItemId for the sync and command line dialogs and the item for permission
        /// checks, so it must be set before either button is clicked.
        /// </summary>
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_MultiEdit = false;
        /// <summary>
        /// Working object handed back to callers; created on first GetProperties and then reused,
        /// so every read returns the same instance with refreshed values.
        /// </summary>
        private CsvProperties m_Properties;
        /// <summary>
        /// Object passed in through the Properties setter; editing the controls never writes to it,
        /// since GetProperties fills m_Properties instead.
        /// </summary>
        private CsvProperties m_OrgProperties;
        private bool m_CreateItem;
        /// <summary>
        /// Used only when m_CreateItem is set, to persist the item before a sync.
        /// </summary>
        private ICustomPropertiesDialogSave m_SaveOperator;

        public CsvSync()
        {
            InitializeComponent();
            this.LocalizeControls();
            this.buttonEditFilename.ButtonClick += new ButtonPressedEventHandler(this.ButtonEditFilename_ButtonClick);
            // Registration is recursive so edits in nested controls are also captured into
            // m_Properties when focus leaves them.
            this.RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Walks the control tree depth first, attaching ValueChanged to each control; calling it
        /// twice would attach the handler twice.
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
            this.GetProperties();
        }

        /// <summary>
        /// Kept apart from the label text so GetProperties can copy the real timestamp back into
        /// the properties after a sync.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;

        private void LocalizeControls()
        {
            this.labelCompareField.Text = global::PlugInSync.Properties.Resources.Properties_SynchField;
            this.labelDeleteObjects.Text = Resources.Sync_DeleteOptions;
            this.labelFilename.Text = global::PlugInSync.Properties.Resources.Properties_Filename;
            this.labelOptions.Text = global::PlugInSync.Properties.Resources.Properties_Options;
            this.labelSource.Text = global::PlugInSync.Properties.Resources.Properties_Source;
            this.simpleButtonSync.Text = Resources.Sync_SynchNow;
            this.simpleButtonCmdLine.Text = Resources.Button_CommandLineSync;

            // Removes the ampersand mnemonic marker so screen readers get plain text.
            this.comboBoxEditDeleteObjects.Properties.AccessibleName = Resources.Sync_DeleteOptions.Replace("&", string.Empty);
            this.comboBoxEditDeleteObjects.Properties.Items.Clear();
            // Item order must match the numeric values of SyncDeleteOptions, because the selected
            // index is cast straight to that enum in GetProperties and back in SetProperties.
            this.comboBoxEditDeleteObjects.Properties.Items.Add(Resources.Sync_DeleteOptionDelete);
            this.comboBoxEditDeleteObjects.Properties.Items.Add(Resources.Sync_DeleteOptionShowDeleteIcon);
            this.comboBoxEditDeleteObjects.Properties.Items.Add(Resources.Sync_DeleteOptionIgnore);

            this.comboBoxEditCompareField.Properties.AccessibleName = global::PlugInSync.Properties.Resources.Properties_SynchField.Replace("&", string.Empty);
            this.comboBoxEditCompareField.Properties.Items.Clear();
            // Only one entry, so index 0 maps to SyncField value 0; with no selection
            // SelectedIndex is -1 and the cast yields the enum value -1.
            this.comboBoxEditCompareField.Properties.Items.Add(DataObjects.ActiveDirectoryProperties.SyncField.Name);
        }

        public bool MultiEdit
        {
            set
            {
                m_MultiEdit = value;
            }
        }

        private CsvProperties GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new CsvProperties();
            }

            m_Properties.SourceFile = this.buttonEditFilename.Text;
            // Index-to-enum casts rely on the combo item order set up in LocalizeControls.
            m_Properties.CompareField = (CsvProperties.SyncField)this.comboBoxEditCompareField.SelectedIndex;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)this.comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.LastSync = m_LastSynced;

            return m_Properties;
        }

        private void SetProperties(CsvProperties props)
        {
            this.buttonEditFilename.Text = props.SourceFile;
            this.comboBoxEditCompareField.SelectedIndex = (int)props.CompareField;
            this.comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;

            // The label shows the stored time while m_LastSynced keeps it for later GetProperties
            // calls.
            CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;
            this.CustomizeControls();
        }

        public object Properties
        {
            get
            {
                this.GetProperties();
                return m_Properties;
            }
            set
            {
                // Null or any other type falls back to a new default CsvProperties, so
                // SetProperties always receives an object.
                if (value is CsvProperties)
                {
                    m_OrgProperties = (CsvProperties)value;
                }
                else
                {
                    m_OrgProperties = new CsvProperties();
                }
                this.SetProperties(m_OrgProperties);
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                // A read-only role is overridden when the user holds the sync-edit permission,
                // which is checked against m_BaseItem, so BaseItem should be set before ReadOnly.
                if (m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
                {
                    // Role is readonly but user is allowed to change values
                    m_ReadOnly = false;
                }

                this.CustomizeControls();
            }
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

        private void ButtonEditFilename_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (XtraOpenFileDialog dialog = new XtraOpenFileDialog())
            {
                dialog.Filter = global::PlugInSync.Properties.Resources.SyncCsv_OpenFileFilter;
                // Starts in the user's application data folder and restores the working directory
                // after the dialog closes.
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.buttonEditFilename.Text = dialog.FileName;
                }
            }
        }

        public bool CreateItem
        {
            set
            {
                m_CreateItem = value;
                this.CustomizeControls();
            }
        }

        private void CustomizeControls()
        {
            this.comboBoxEditCompareField.Enabled = !m_ReadOnly;
            this.labelFilename.Enabled = !m_ReadOnly;
            this.labelCompareField.Enabled = !m_ReadOnly;
            this.labelDeleteObjects.Enabled = !m_ReadOnly;
            this.comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            this.buttonEditFilename.ReadOnly = m_ReadOnly;
            // Disables the browse button as well, since ReadOnly on the editor alone leaves its
            // button clickable.
            this.buttonEditFilename.Properties.Buttons[0].Enabled = !m_ReadOnly;

            // Sync availability depends only on the run permission, not on m_ReadOnly, so a
            // read-only user may still start a sync.
            this.simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun);

            // No Sync if multiple items are selected
            if (m_MultiEdit)
            {
                this.simpleButtonSync.Enabled = false;
            }

            // The command line button is enabled exactly when Sync is, including the multi-edit
            // case.
            this.simpleButtonCmdLine.Enabled = this.simpleButtonSync.Enabled;
        }

        public ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                m_SaveOperator = value;
            }
        }

        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Check license
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Free)
            {
                XtraMessageBox.Show(this, Resources.Sync_Freeware_NotAllowed,
                  ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (XtraMessageBox.Show(this, Resources.RunSyncAreYouSure, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            if (m_CreateItem)
            {
                // We can not save the sync session data to the database, because the ID of the session is not available.
                // To avoid this, save the data of the listview to the database first automatically.
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }

            // Reads the current editor values so unsaved edits are synced even if no control has
            // lost focus.
            CsvProperties prop = this.GetProperties();
            SyncHelper helper = new SyncHelper();
            helper.SyncCsv(this, m_BaseItem.ItemId, prop, false, null, true);
            // The sync updates prop.LastSync, which is kept and shown so the next GetProperties
            // carries it.
            m_LastSynced = prop.LastSync;
            CloudAdminCommon.Helper.CommonSyncHelper.SetLastSyncLabel(this.labelLastSync, prop.LastSync);
            DesktopAccessor.DesktopInterface.RefreshTreeLists(true);
        }

        private void simpleButtonCmdLine_Click(object sender, EventArgs e)
        {
            // The "CSV" tag and item ID tell the dialog which sync command line to build.
            using (SyncCommandLineInfo dialog = new SyncCommandLineInfo("CSV", this.m_BaseItem.ItemId))
            {
                dialog.ShowDialog();
            }
        }
    }
}
