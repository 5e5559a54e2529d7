/*
 * Edits a set of sync settings through a grid of editors. The Properties setter clones the
 * incoming object and pushes its values into the editors via SetProperties. The getter, and every
 * lost-focus event, pull the editors back into m_Properties via GetProperties. Selected folders
 * and the last-sync time have no editor of their own, so they live in m_SyncFolderIds and
 * m_LastSynced between those two calls. The Sync button first saves an item that is still being
 * created, then runs PleasantSync and refreshes the last-sync label.
 */
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Security;
using CloudAdminAPI.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PlugInPleasant.DataObjects;
using PlugInPleasant.Dialogs;
using System;
using System.Windows.Forms;
using PlugInPleasant.Properties;
using PlugInPleasant.Helper;
using CommonHelper.License;
using CloudAdminCommon.Dialogs;

namespace PlugInPleasant.Controls
{
    public partial class FolderSyncPleasant : UserControl, IPropertiesControl, IPropertiesItemCreate, CloudAdminAPI.Interfaces.IPropertiesItemAccessSave, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Working copy that GetProperties fills from the editors; it is created on first use and
        /// replaced wholesale by the folder dialog's result.
        /// </summary>
        private PleasantSyncProperties m_Properties;
        /// <summary>
        /// Clone of the value given to the Properties setter, so edits never reach the caller's
        /// object; SetProperties may still overwrite its SyncType.
        /// </summary>
        private PleasantSyncProperties m_OrgProperties;
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_CreateItem;
        private ICustomPropertiesDialogSave m_SaveOperator;
        /// <summary>
        /// Folder selection with check states, kept here because the editor only shows a count;
        /// GetProperties copies this reference back into m_Properties.
        /// </summary>
        private CommonHelper.Helper.SerializableDictionary<Guid, CheckState> m_SyncFolderIds;

        public ICustomPropertiesDialogSave SaveOperator { set { m_SaveOperator = value; } }
        /// <summary>
        /// Carries LastSync through GetProperties, since no editor holds it; updated after a manual
        /// sync.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        private PopupEditTreeListHelper popupCredHelper;

        public FolderSyncPleasant()
        {
            InitializeComponent();
            LocalizeControls();
            popupCredHelper = new CloudAdminCommon.Helper.PopupEditTreeListHelper(popupContainerEditCreds);
            // Every control in the tree, labels included, refreshes m_Properties when it loses
            // focus, so the Properties getter and the dialogs see current values.
            RegisterFocusLostHandlers(Controls);
            buttonEditSyncFolders.ButtonClick += ButtonEditSyncFolders_ButtonClick;
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Children are registered before their parent, and the recursion reaches every
                // nesting level.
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
            labelGeneral.Text = Resources.Properties_General_Caption;
            labelAPIUrl.Text = Resources.Properties_ApiUrl;
            labelCredentials.Text = Resources.Properties_Credentials;
            labelType.Text = Resources.Properties_SyncType;
            checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

            labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
            labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;
            labelSyncFolders.Text = Resources.Properties_SyncFolders;
            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);
            comboBoxEditType.Properties.AccessibleName = Resources.Properties_SyncType.Replace("&", string.Empty);
            comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);
        }

        public object Properties
        {
            get
            {
                // Refreshes from the editors first, so the caller always gets what is on screen.
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Any other value, including null, yields default settings.
                if (value is PleasantSyncProperties)
                {
                    m_OrgProperties = (PleasantSyncProperties)((PleasantSyncProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new PleasantSyncProperties();
                }
                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(PleasantSyncProperties props)
        {
            popupCredHelper.LoadCredentials();
            textEditApiUrl.Text = props.Url;
            // Without the right to choose a type, the type is forced to External both here and in
            // GetProperties, so the combo and the stored value agree.
            if (!DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType))
            {
                props.SyncType = (int)SyncOptions.SyncTypes.External;
            }
            // SyncType and DeleteOption are used directly as combo indexes, so the item order set
            // by CredSyncHelper must match those numeric values.
            comboBoxEditType.SelectedIndex = props.SyncType;
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            checkEditFlat.Checked = props.FlatSync;
            popupContainerEditCreds.EditValue = props.CredentialsId;
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;
            // A null or empty set shows the "no folders" text; otherwise the count is formatted
            // in, e.g. three folders gives the count text with 3.
            if (props.SyncFolderIds == null || props.SyncFolderIds.Count <= 0)
            {
                buttonEditSyncFolders.Text = Resources.Properties_NoFoldersSelected;
            }
            else
            {
                buttonEditSyncFolders.Text = String.Format(Resources.Properties_FoldersSelectedCount, props.SyncFolderIds.Count);
            }
            m_SyncFolderIds = props.SyncFolderIds;

            // Reapplies enabled and read-only states, since ReadOnly may have been set before
            // these values arrived.
            CustomizeControls();
        }


        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new PleasantSyncProperties();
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
            // The combo index is cast straight to the enum; an unselected combo (index -1) is
            // stored as enum value -1.
            m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = checkEditFlat.Checked;
            m_Properties.SyncFolderIds = m_SyncFolderIds;
            m_Properties.LastSync = m_LastSynced;
            // EditValue is an item object after a pick in the popup, or the Guid placed there by
            // SetProperties; anything else, including null, stores Guid.Empty.
            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is CloudAdminAPI.Interfaces.IBaseItem)
            {
                m_Properties.CredentialsId = ((CloudAdminAPI.Interfaces.IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            }
            else if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is Guid)
            {
                m_Properties.CredentialsId = (Guid)popupContainerEditCreds.EditValue;
            }
            else
            {
                m_Properties.CredentialsId = Guid.Empty;
            }
        }

        private void CustomizeControls()
        {
            labelAPIUrl.Enabled = !m_ReadOnly;
            textEditApiUrl.ReadOnly = m_ReadOnly;

            // The type combo needs both write access and the security right; its label follows
            // ReadOnly only.
            comboBoxEditType.Enabled = !m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(SecurityIdents.CredSyncChooseType);
            labelType.Enabled = !m_ReadOnly;
            labelCredentials.Enabled = !m_ReadOnly;
            popupContainerEditCreds.Enabled = !m_ReadOnly;
            checkEditFlat.Enabled = !m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
        }

        /// <summary>
        /// Write-only; each assignment reapplies the enabled states at once.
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
            set
            {
                m_BaseItem = value;
            }
            get
            {
                return m_BaseItem;
            }
        }

        public bool CreateItem { set { m_CreateItem = value; } }

        /// <summary>
        /// The dialog receives the current settings. On OK its result replaces m_Properties and the
        /// folder ids, and the count text is refreshed. On any other result nothing changes, and
        /// the dialog is disposed either way.
        /// </summary>
        private void ButtonEditSyncFolders_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (BrowsePleasantSyncFolders controlSyncFolders = new BrowsePleasantSyncFolders())
            {
                GetProperties();
                controlSyncFolders.Properties = m_Properties;
                if (controlSyncFolders.ShowDialog() == DialogResult.OK)
                {
                    m_Properties = controlSyncFolders.Properties;
                    m_SyncFolderIds = controlSyncFolders.Properties.SyncFolderIds;
                    if (m_Properties.SyncFolderIds.Count <= 0)
                    {
                        buttonEditSyncFolders.Text = Resources.Properties_NoFoldersSelected;
                    }
                    else
                    {
                        buttonEditSyncFolders.Text = String.Format(Resources.Properties_FoldersSelectedCount, m_Properties.SyncFolderIds.Count);
                    }
                }
            }
        }

        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Freeware licenses stop here, before any save or sync happens.
            if (CloudAdminCommon.Access.ConfigDataAccessor.License.ProdLicType == ProductType.FREEWARE)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // An item still being created must save first; a missing save operator or a failed
            // save shows a warning and aborts.
            if (m_CreateItem)
            {
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2024 (X86)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The sync runs with the current editor values against the item's id.
            GetProperties();
            using (PleasantSync sync = new PleasantSync())
            {
                sync.SyncPleasant(this, m_BaseItem.ItemId, m_Properties, true);
            }

            // LastSync is read back from m_Properties after the call, so whatever the sync leaves
            // there becomes both the label and the value GetProperties stores next.
            this.m_LastSynced = m_Properties.LastSync;
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Shows a modal dialog keyed by the literal "Pleasant" and the item id; it is disposed
            // when closed.
            using (SyncCommandLineInfo commandLineInfo = new SyncCommandLineInfo("Pleasant", m_BaseItem.ItemId))
            {
                commandLineInfo.ShowDialog();
            }
        }
    }
}
