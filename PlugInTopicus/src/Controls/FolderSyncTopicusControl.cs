/*
 * Shows and edits an item's sync options in check boxes and a combo box, and runs a sync when the
 * user asks. The host sets Properties, which clones the input and pushes its values into the
 * controls through SetProperties. Reading Properties, or any control losing focus, copies the
 * control state back into m_Properties through GetProperties. The ReadOnly setter enables or
 * disables the editors through CustomizeControls. The Sync button checks the license and, for a
 * new item, saves it first. It then runs TopicusSync, can fetch and store a rotating password, and
 * persists the properties with a new LastSync.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using CloudAdminResources;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using PlugInTopicus.DataObjects;
using PlugInTopicus.Helper;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Access;

namespace PlugInTopicus.Controls
{
    public partial class FolderSyncTopicusControl : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Time shown in labelLastSync; DateTime.MinValue until properties are set or a sync
        /// completes.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        private DateTime m_LastPwd = DateTime.MinValue;

        /// <summary>
        /// m_Properties is the working copy the controls write into; m_OrgProperties holds a clone
        /// of what the host passed in.
        /// </summary>
        private TopicusSyncProperties m_Properties = null;
        private TopicusSyncProperties m_OrgProperties = null;
        private IBaseItem m_BaseItem = null;
        private bool m_ReadOnly = false;
        private bool m_CreateItem = false;
        /// <summary>
        /// Used only when creating an item, to save it before a sync can run.
        /// </summary>
        private ICustomPropertiesDialogSave m_SaveOperator = null;
        public ICustomPropertiesDialogSave SaveOperator { set { m_SaveOperator = value; } }

        public FolderSyncTopicusControl()
        {
            InitializeComponent();

            LocalizeControls();

            // Runs after InitializeComponent so the controls exist; the recursion also reaches
            // controls nested inside tablePanel1.
            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Depth-first: each control's children get the handler before the control itself, so every
        /// control in the tree is covered.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += new EventHandler(ValueChanged);
            }
        }

        void ValueChanged(object sender, EventArgs e)
        {
            // Always refresh data object Xml data
            GetProperties();
        }

        void LocalizeControls()
        {
            labelOptions.Text = Resources.Properties_Options_Caption;
            checkEditSyncPublic.Text = global::PlugInTopicus.Properties.Resources.Properties_SyncPublic;
            checkEditSyncPrivate.Text = global::PlugInTopicus.Properties.Resources.Properties_SyncPrivate;
            checkEditRotatingPwd.Text = global::PlugInTopicus.Properties.Resources.Properties_RotatingPwd;
            checkEditFlat.Text = Resources.Sync_SyncFlat;
            simpleButtonSync.Text = Resources.Sync_SynchNow;

            labelDeleteObjects.Text = Resources.Sync_DeleteOptions;
            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            // Strips the ampersand mnemonic markers so the accessible name reads as plain text.
            comboBoxEditDeleteObjects.Properties.AccessibleName = Resources.Sync_DeleteOptions.Replace("&", string.Empty);
        }

        #region IPropertiesControl Members

        public object Properties
        {
            get
            {
                // Refreshes from the controls first, so the caller sees edits even when no control
                // has lost focus yet.
                GetProperties();

                return m_Properties;
            }
            set
            {
                if (value is TopicusSyncProperties)
                {
                    m_OrgProperties = (TopicusSyncProperties)((TopicusSyncProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new TopicusSyncProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(TopicusSyncProperties props)
        {
            // The combo's selected index is the integer value of DeleteOption, so item order in
            // the combo must match the enum; GetProperties casts it back the same way.
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            checkEditFlat.Checked = props.FlatSync;
            checkEditSyncPublic.Checked = props.SyncPublicObjects;
            checkEditSyncPrivate.Checked = props.SyncPrivateObjects;
            checkEditRotatingPwd.Checked = props.SyncRotatingPwd;

            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;
            // A separate clone keeps control edits from changing m_OrgProperties.
            m_Properties = (TopicusSyncProperties)props.Clone();

            CustomizeControls();

        }

        private void GetProperties()
        {
            // Created lazily, for example when a control loses focus before the host has set
            // Properties.
            if (m_Properties == null)
            {
                m_Properties = new TopicusSyncProperties();
            }

            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = checkEditFlat.Checked;
            m_Properties.SyncPublicObjects = checkEditSyncPublic.Checked;
            m_Properties.SyncPrivateObjects = checkEditSyncPrivate.Checked;
            m_Properties.SyncRotatingPwd = checkEditRotatingPwd.Checked;
        }

        #endregion

        /// <summary>
        /// The sync and command-line buttons and labelLastSync are not changed by read-only mode.
        /// </summary>
        private void CustomizeControls()
        {
            checkEditFlat.Enabled = !m_ReadOnly;
            checkEditSyncPublic.Enabled = !m_ReadOnly;
            checkEditSyncPrivate.Enabled = !m_ReadOnly;
            checkEditRotatingPwd.Enabled = !m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
        }

        #region IPropertiesItemCreate - IPropertiesItemAccess Members

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                // Applied immediately, so it also takes effect after properties are already shown.
                CustomizeControls();
            }
        }

        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        public bool CreateItem { set { m_CreateItem = value; } }

        #endregion

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Requires BaseItem to be set; its ItemId identifies the item for the dialog.
            using (SyncCommandLineInfo dlg = new SyncCommandLineInfo("Topicus", m_BaseItem.ItemId))
            {
                dlg.ShowDialog();
            }
        }

        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Freeware licenses stop here with an information message.
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            if (m_CreateItem)
            {
                // A new item must be saved before it is synced; without a save operator, or when
                // saving fails, the user is warned and nothing syncs.
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }

            // Pulls the latest control values, since the last focus change may not have happened
            // yet.
            GetProperties();

            Cursor.Current = Cursors.WaitCursor;
            Cursor = Cursors.WaitCursor;

            TopicusSync topicusSync = new TopicusSync(this);
            bool success = false;
            string pwd = string.Empty;

            // Object sync runs only when public or private objects are selected; otherwise success
            // is set to true so the rotating-password step can still run.
            if (m_Properties.SyncPublicObjects || m_Properties.SyncPrivateObjects)
            {
                success = topicusSync.SyncTopicus(m_BaseItem.ItemId, m_Properties, true);
            }
            else
            {
                success = true;
            }

            // Logging, the LastSync update and persisting happen only in this branch, so they
            // require success with SyncRotatingPwd enabled.
            if (success && m_Properties.SyncRotatingPwd)
            {
                pwd = topicusSync.GetRotatingPwd();

                // A null password is not written to the credentials.
                if (pwd != null)
                {
                    topicusSync.SaveRotatingPwdinCreds(pwd);
                }

                // The success message is added here only when no object sync ran.
                if (!m_Properties.SyncPublicObjects && !m_Properties.SyncPrivateObjects)
                {
                    MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Information, global::PlugInTopicus.Properties.Resources.Sync_Finished, global::PlugInTopicus.Properties.Resources.Sync_Successful);
                }

                // Log the Sync
                DataAccessor.AddChangeLogItem(m_BaseItem, "SyncSuccessful", null);

                // Save the properties locally
                m_Properties.LastSync = DateTime.UtcNow;

                PropertiesItemData propsItemData = new PropertiesItemData();
                propsItemData.ItemId = m_BaseItem.ItemId;
                propsItemData.PropertiesId = NodeRolePropertyIds.Sync_CredFolder_Topicus;
                // The properties are serialized to XML and stored under the Topicus sync-folder
                // properties id for this item.
                propsItemData.XmlData = CommonHelper.Helper.SerializerFunctions.GetXmlStringForObject(typeof(TopicusSyncProperties), m_Properties);
                if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.Private)
                {   // Private environment, store UserID
                    propsItemData.UserId = DataAccessor.UserId;
                }
                DataAccessor.PropertiesSet(m_BaseItem, propsItemData);

            }

            Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;

            // Example: a successful object sync with SyncRotatingPwd off leaves
            // m_Properties.LastSync unchanged, so the label is refreshed with the previous time.
            if (success || !string.IsNullOrEmpty(pwd))
            {
                m_LastSynced = m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
            }
        }
    }
}
