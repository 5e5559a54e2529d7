/*
 * Edits the settings of a Bastion sync item and starts a sync from them. The Properties setter
 * loads a BastionSyncProperties into the editors through SetProperties, and the getter rebuilds
 * m_Properties from the editors through GetProperties. GetProperties also runs whenever any child
 * control loses focus, so m_Properties follows the UI while the user types. CustomizeControls
 * enables or disables editors from the chosen sign-in type, the read-only state and the sync
 * permissions. It runs after loading, after ReadOnly or CreateItem is set, and after the sign-in
 * or tenant editors change. The Sync button saves first when the item is new, then hands the
 * current editor values to SyncHelper.SyncBastion.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.Helper;
using DevExpress.XtraEditors;
using CloudAdminCommon.Security;

using PlugInAzure.DataObjects;

namespace PlugInAzure.Controls
{
    public partial class BastionSync : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
    {
        private IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_CreateItem;
        private bool m_MultiEdit;
        /// <summary>
        /// Holds DateTime.MinValue until SetProperties loads a value; GetProperties copies it into
        /// LastSync, so a load-then-read round trip keeps the stored time.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        /// <summary>
        /// Created lazily by GetProperties and refilled in place, so every read of Properties
        /// returns this same object.
        /// </summary>
        private BastionSyncProperties m_Properties;
        /// <summary>
        /// The object passed to the Properties setter; the editors are filled from it, but edits
        /// are written to m_Properties, not to this object.
        /// </summary>
        private BastionSyncProperties m_OrgProperties;
        /// <summary>
        /// Used only by the Sync button, to save a new item before syncing.
        /// </summary>
        private ICustomPropertiesDialogSave m_SaveOperator;
        private ConnectionCustomFieldsSettings customSettings;
        private PopupEditTreeListHelper popupCredHelper;

        public BastionSync()
        {
            // The designer controls must exist before LocalizeControls replaces their texts and
            // fills the combos.
            InitializeComponent();
            customSettings = ConfigDataAccessor.CustomFieldsSettings;
            LocalizeControls();

            // Wraps the credentials popup editor; SetProperties calls LoadCredentials on it each
            // time properties are loaded.
            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);

            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Walks the control tree depth first, so editors nested inside tablePanel1 are reached as
        /// well as the top-level panel.
        /// </summary>
        private void RegisterFocusLostHandlers(ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);
                // Hooks every control, labels and buttons included, so leaving any of them
                // refreshes m_Properties.
                ctrl.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        /// <summary>
        /// Overwrites the designer's fixed texts with resource strings and fills the three combo
        /// boxes.
        /// </summary>
        private void LocalizeControls()
        {
            this.labelControlCredentials.Text = global::PlugInAzure.Properties.Resources.Properties_Credentials;
            this.labelCompareField.Text = global::PlugInAzure.Properties.Resources.Properties_SynchField;
            this.labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
            this.labelControlWaitTunnel.Text = global::PlugInAzure.Properties.Resources.Properties_WaitForTunnel;
            this.labelTenantId.Text = global::PlugInAzure.Properties.Resources.Properties_SubscriptionId;
            this.labelControlBastionName.Text = global::PlugInAzure.Properties.Resources.Properties_BastionName;
            this.labelOptions.Text = global::PlugInAzure.Properties.Resources.Properties_Options;
            this.labelSource.Text = global::PlugInAzure.Properties.Resources.Properties_Source;
            this.checkEditIgnoreDestinationStructure.Text = CloudAdminResources.Resources.Sync_IgnoreDestination;
            this.simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            this.simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;

            // Combobox DeleteObjects
            this.comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);

            // Clearing before adding keeps the lists from growing if the items are ever added
            // again.
            this.comboBoxEditDeleteObjects.Properties.Items.Clear();
            // GetProperties and SetProperties map this list by position, so these three items must
            // stay in the same order as the numeric values of SyncDeleteOptions.
            this.comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionDelete);
            this.comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionShowDeleteIcon);
            this.comboBoxEditDeleteObjects.Properties.Items.Add(CloudAdminResources.Resources.Sync_DeleteOptionIgnore);

            // Combobox Compare
            this.comboBoxEditCompare.Properties.AccessibleName = global::PlugInAzure.Properties.Resources.Properties_SynchField.Replace("&", string.Empty);

            this.comboBoxEditCompare.Properties.Items.Clear();
            // Each item carries the enum value as its key, so GetProperties reads the choice from
            // the key rather than from the position in the list.
            this.comboBoxEditCompare.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.SyncField.ResourceId, BastionSyncProperties.SyncField.ResourceId.ToString()));
            this.comboBoxEditCompare.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.SyncField.Name, BastionSyncProperties.SyncField.Name.ToString()));

            // Combobox Sign in
            this.comboBoxEditSignIn.Properties.AccessibleName = global::PlugInAzure.Properties.Resources.Properties_SynchField.Replace("&", string.Empty);

            this.comboBoxEditSignIn.Properties.Items.Clear();
            // Keys are AuthTypes values; CustomizeControls and GetProperties both read the
            // selected key back as an AuthTypes.
            this.comboBoxEditSignIn.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.AuthTypes.LoginPrompt, global::PlugInAzure.Properties.Resources.BastionAuth_LoginPrompt));
            this.comboBoxEditSignIn.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.AuthTypes.UsernamePwd, global::PlugInAzure.Properties.Resources.BastionAuth_UsernamePwd));
            this.comboBoxEditSignIn.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.AuthTypes.ServicePrincipal, global::PlugInAzure.Properties.Resources.BastionAuth_ServicePrincipal));
            this.comboBoxEditSignIn.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.AuthTypes.ManagedIdentity, global::PlugInAzure.Properties.Resources.BastionAuth_ManagedIdentity));
            this.comboBoxEditSignIn.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.AuthTypes.ManagedIdentityClientId, global::PlugInAzure.Properties.Resources.BastionAuth_ManagedIdentityClientId));
            this.comboBoxEditSignIn.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)BastionSyncProperties.AuthTypes.ManagedIdentityResourceId, global::PlugInAzure.Properties.Resources.BastionAuth_ManagedIdentityResourceId));
        }

        /// <summary>
        /// Reads each editor's current value into m_Properties and returns it. The sign-in and
        /// compare values come from the Key of the selected item, which SetProperties selects when
        /// it loads.
        /// </summary>
        private BastionSyncProperties GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new BastionSyncProperties();
            }

            m_Properties.BastionName = this.textEditBastionName.Text;
            m_Properties.SubscriptionId = this.textEditTenantId.Text;
            m_Properties.AuthType = (BastionSyncProperties.AuthTypes)((CommonUIHelper.KeyValue.KeyValueIntString)this.comboBoxEditSignIn.SelectedItem).Key;
            m_Properties.Mapping = (BastionSyncProperties.SyncField)((CommonUIHelper.KeyValue.KeyValueIntString)this.comboBoxEditCompare.SelectedItem).Key;
            // The wait-for-tunnel editor has a numeric integer mask that does not allow null, and
            // its text is turned into an int here.
            m_Properties.WaitForTunnel = Convert.ToInt32(textEditWaitForTunnel.Text);

            // An IBaseItem or a Guid gives the id; anything else, including null, stores Guid.Empty.
            if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
            {
                m_Properties.CredentialsId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            }
            else if (this.popupContainerEditCreds.EditValue is Guid)
            {
                m_Properties.CredentialsId = (Guid)this.popupContainerEditCreds.EditValue;
            }
            else
            {
                m_Properties.CredentialsId = Guid.Empty;
            }

            // The selected position is cast straight to the enum: the first item gives 0, the
            // second 1, the third 2.
            m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions)this.comboBoxEditDeleteObjects.SelectedIndex;
            // LastSync is not editable here; it is the value last loaded or last returned by a
            // successful sync.
            m_Properties.LastSync = m_LastSynced;

            return m_Properties;
        }

        /// <summary>
        /// Pushes a properties object into the editors, then reapplies the enabled states for the
        /// loaded sign-in type.
        /// </summary>
        private void SetProperties(BastionSyncProperties props)
        {
            // Runs before the credential Guid is assigned to the popup editor below.
            popupCredHelper.LoadCredentials();

            this.textEditBastionName.Text = props.BastionName;
            this.textEditTenantId.Text = props.SubscriptionId;
            this.textEditWaitForTunnel.Text = props.WaitForTunnel.ToString();

            // Passes the enum value as the key to look up, matching the keys added in
            // LocalizeControls.
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditSignIn, (int)props.AuthType);
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditCompare, (int)props.Mapping);

            this.comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            // When no item is selected after the lookup, the first item, ResourceId, is used.
            if (this.comboBoxEditCompare.SelectedIndex < 0)
                this.comboBoxEditCompare.SelectedIndex = 0;

            // A Guid is stored, which GetProperties turns back into CredentialsId through its Guid
            // branch.
            this.popupContainerEditCreds.EditValue = props.CredentialsId;

            CommonSyncHelper.SetLastSyncLabel(this.labelControlLastSync, props.LastSync);
            // Kept so a later GetProperties writes the same LastSync back.
            m_LastSynced = props.LastSync;

            CustomizeControls();
        }

        public object Properties
        {
            get
            {
                // Refreshes m_Properties from the editors before handing it out.
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Null or any other type falls through to a new default BastionSyncProperties, so
                // SetProperties always gets an object.
                if (value != null && value is BastionSyncProperties)
                {
                    m_OrgProperties = (BastionSyncProperties)value;
                }
                else
                {
                    m_OrgProperties = new BastionSyncProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Gets or sets whether the dialog should be readonly or not.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;

                // The check uses m_BaseItem, so BaseItem should be set before ReadOnly for the
                // SyncEdit override to apply.
                if (m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
                {
                    // EditMode mode:
                    // allow to edit even if server is read only
                    m_ReadOnly = false;
                }

                // Reapplies the enabled states with the final read-only value.
                CustomizeControls();
            }
        }

        /// <summary>
        /// Sets which editors are enabled. Example: with ServicePrincipal and not read-only,
        /// credentials and tenant are enabled and the client/resource id is disabled; with
        /// ManagedIdentityClientId, only the client/resource id of the three is enabled and its
        /// label reads Client-ID.
        /// </summary>
        private void CustomizeControls()
        {
            // LoginPrompt is used while nothing is selected yet, so at that point only the
            // always-available fields stay enabled.
            BastionSyncProperties.AuthTypes authType = BastionSyncProperties.AuthTypes.LoginPrompt;

            if (this.comboBoxEditSignIn.SelectedItem != null)
            {
                authType = (BastionSyncProperties.AuthTypes)((CommonUIHelper.KeyValue.KeyValueIntString)this.comboBoxEditSignIn.SelectedItem).Key;
            }

            if (authType == BastionSyncProperties.AuthTypes.ManagedIdentityClientId)
                this.labelControlClientResourceId.Text = global::PlugInAzure.Properties.Resources.Properties_ClientId;
            else
                this.labelControlClientResourceId.Text = global::PlugInAzure.Properties.Resources.Properties_ResourceId;

            // Credentials apply only to the UsernamePwd and ServicePrincipal sign-in types.
            bool allow = !m_ReadOnly && (authType == BastionSyncProperties.AuthTypes.UsernamePwd || authType == BastionSyncProperties.AuthTypes.ServicePrincipal);
            this.popupContainerEditCreds.Enabled = allow;
            this.labelControlCredentials.Enabled = allow;

            // Matching
            this.comboBoxEditCompare.Enabled = !m_ReadOnly;
            this.checkEditIgnoreDestinationStructure.Enabled = !m_ReadOnly;
            this.labelCompareField.Enabled = !m_ReadOnly;
            this.labelDeleteObjects.Enabled = !m_ReadOnly;
            this.comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;

            // Managed Identity
            allow = !m_ReadOnly && (authType == BastionSyncProperties.AuthTypes.ManagedIdentityClientId || authType == BastionSyncProperties.AuthTypes.ManagedIdentityResourceId);
            this.labelControlClientResourceId.Enabled = allow;
            this.textEditClientResourceId.Enabled = allow;


            // Source
            allow = !m_ReadOnly && authType == BastionSyncProperties.AuthTypes.ServicePrincipal;
            this.labelTenantId.Enabled = allow;
            this.textEditTenantId.Enabled = allow;

            this.labelControlBastionName.Enabled = !m_ReadOnly;
            this.textEditBastionName.Enabled = !m_ReadOnly;

            this.labelControlWaitTunnel.Enabled = !m_ReadOnly;
            this.textEditWaitForTunnel.Enabled = !m_ReadOnly;

            // Sync depends on the SyncRun permission for the item and not on the read-only flag.
            this.simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun);

            // Multi-edit mode always turns Sync off, whatever the permission says.
            if (m_MultiEdit)
                this.simpleButtonSync.Enabled = false;

            this.simpleButtonCommandLine.Enabled = false;
        }

        /// <summary>
        /// Gets or sets the Item that where the property on is based on.
        /// </summary>
        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        /// <summary>
        /// Gets or sets whether the page is in Create mode.
        /// </summary>
        public bool CreateItem
        {
            // Reapplies the enabled states when the create mode changes.
            set { m_CreateItem = value; CustomizeControls(); }
        }

        public ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                m_SaveOperator = value;
            }
        }


        /// <summary>
        /// Gets or sets whether the page has been set to multiEdit mode.
        /// </summary>
        public bool MultiEdit
        {
            // Does not call CustomizeControls, so the new value takes effect at the next
            // CustomizeControls call.
            set { m_MultiEdit = value; }
        }


        /// <summary>
        /// Sync-Button clicked
        /// </summary>
        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // The order of checks is freeware license, then user confirmation, then saving a new
            // item; any failure returns before a sync starts.
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (XtraMessageBox.Show(this, CloudAdminResources.Resources.RunSyncAreYouSure, ProgramName.Fullname,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // we need to save first otherwise the system id is not present
            if (m_CreateItem)
            {
                // A missing save operator counts as a failed save.
                if (m_SaveOperator == null || m_SaveOperator.Save(false, false) == false)
                {
                    XtraMessageBox.Show(CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // currently use controls not the saved properties :( m_Properties
            BastionSyncProperties props = GetProperties();
            // m_BaseItem must be set here, since its ItemId is read for the sync and for the
            // command-line dialog.
            var synchelper = new global::PlugInAzure.Helper.SyncHelper();

            // Only when SyncBastion returns true is the LastSync value in props taken as the new
            // last-sync time and shown in the label.
            if (synchelper.SyncBastion(this, m_BaseItem.ItemId, props, true))
            {
                m_LastSynced = props.LastSync;
                CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
            }
        }

        private void textEditTenantId_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Wired in the designer to the tenant editor's EditValueChanged event.
        /// </summary>
        private void textEditSubscriptionId_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Changing the sign-in type toggles the credentials, client/resource id and tenant
        /// editors.
        /// </summary>
        private void comboBoxEditSignIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // The dialog gets the fixed type name "Bastion" and the item id; using disposes it
            // when it closes.
            using (var dlg = new SyncCommandLineInfo("Bastion", m_BaseItem.ItemId))
            {
                dlg.ShowDialog();
            }
        }
    }
}
