using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using SyncOptions = CloudAdminCommon.Helper.SyncOptions;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;

namespace PlugInCyberArk.Controls
{
    /// <summary>
    /// The sync settings of a CyberArk credential folder: the vault, the access credential, the
    /// accounts filter, the reason and the delete option (the credentials are imported: the plug-in
    /// reads none from the vault when it is used).
    /// </summary>
    public partial class CredFolderSyncControl : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        #region Private variables
        private CyberArkCredSyncProperties m_Properties = null;
        private CyberArkCredSyncProperties m_OrgProperties = null;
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
            InitializeComponent();
            LocalizeControls();

            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);

            RegisterFocusLostHandlers(this.Controls);
        }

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
            this.labelGeneral.Text = global::PlugInCyberArk.Properties.Resources.Properties_General_Caption;
            this.labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;
            this.labelHost.Text = global::PlugInCyberArk.Properties.Resources.Properties_Host;
            this.labelCredentials.Text = global::PlugInCyberArk.Properties.Resources.Properties_Credentials;
            this.labelFilter.Text = global::PlugInCyberArk.Properties.Resources.Properties_AccountsFilterCredSync;
            this.labelReason.Text = global::PlugInCyberArk.Properties.Resources.Properties_Reason;
            this.simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
            this.labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;

            // The items' indexes are the values of DeleteOption.
            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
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
                if (value is CyberArkCredSyncProperties)
                    m_OrgProperties = (CyberArkCredSyncProperties)((CyberArkCredSyncProperties)value).Clone();
                else
                    m_OrgProperties = new CyberArkCredSyncProperties();
                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(CyberArkCredSyncProperties props)
        {
            popupCredHelper.LoadCredentials();

            textEditHostIp.Text = props.HostIp;
            popupContainerEditCreds.EditValue = props.CredentialsId;
            textEditFilter.Text = props.Filter;
            textEditReason.Text = props.Reason;
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;
            CustomizeControls();
        }

        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new CyberArkCredSyncProperties();

            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
                m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            else
                m_Properties.CredentialsId = Guid.Empty;

            m_Properties.HostIp = textEditHostIp.Text;
            m_Properties.Filter = textEditFilter.Text;
            m_Properties.Reason = textEditReason.Text;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.LastSync = m_LastSynced;
        }

        private void CustomizeControls()
        {
            labelHost.Enabled = !m_ReadOnly;
            textEditHostIp.ReadOnly = m_ReadOnly;

            labelCredentials.Enabled = !m_ReadOnly;
            popupContainerEditCreds.Enabled = !m_ReadOnly;

            labelFilter.Enabled = !m_ReadOnly;
            textEditFilter.ReadOnly = m_ReadOnly;
            labelReason.Enabled = !m_ReadOnly;
            textEditReason.ReadOnly = m_ReadOnly;

            comboBoxEditDeleteObjects.ReadOnly = m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
        }

        public bool ReadOnly
        {
            set
            {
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
        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed,
                                    ProgramName.Fullname,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            // a new folder is saved first, so the sync has a stored folder to fill
            if (m_CreateItem)
            {
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails,
                                        ProgramName.Fullname,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    return;
                }
            }

            GetProperties();

            Cursor.Current = Cursors.WaitCursor;
            this.Cursor = Cursors.WaitCursor;
            // the sync sets LastSync in m_Properties and stores it with the folder
            bool synced = new CyberArkSync(this, m_Properties.CredentialsId).SyncCyberArkCreds(m_BaseItem.ItemId, m_Properties);
            this.Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;
            if (synced)
            {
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
            using (var consoleWindow = new SyncCommandLineInfo("CyberArk", m_BaseItem.ItemId))
            {
                consoleWindow.ShowDialog();
            }
        }
    }
}
