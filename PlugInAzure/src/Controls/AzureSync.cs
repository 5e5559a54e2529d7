/*
 * Shows an Azure sync configuration in DevExpress editors and copies edits back into a working
 * AzureSyncProperties object that is separate from the one the host passed in. The host fills the
 * controls by setting Properties; reading Properties, or any control losing focus, rebuilds the
 * working object from the controls. Resource groups are picked in a dialog that needs an
 * AzureAccessHelper, which is created the first time it is requested, using the tenant,
 * subscription and client ids current at that moment. ReadOnly, CreateItem and edits to the tenant
 * or subscription box all rerun CustomizeControls, which decides what is enabled. A sync saves a
 * newly created item first, then runs SyncAzure and shows the new last-sync time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PlugInAzure.DataObjects;
using PlugInAzure.Dialogs;
using PlugInAzure.Helper;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Security;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Resources = CloudAdminResources.Resources;

namespace PlugInAzure.Controls
{
    public partial class AzureSync : UserControl, IPropertiesControl, 
        CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave,IPropertiesControlMultiEditMode
    {
        IBaseItem m_BaseItem;
        bool m_ReadOnly;
        bool m_CreateItem;
        bool m_MultiEdit;

        /// <summary>
        /// Working copy rebuilt from the controls by GetProperties; it is never the same instance
        /// as m_OrgProperties.
        /// </summary>
        AzureSyncProperties m_Properties;
        /// <summary>
        /// The object last handed to the Properties setter, or a fresh default when that value was
        /// null or of another type.
        /// </summary>
        AzureSyncProperties m_OrgProperties;
        ICustomPropertiesDialogSave m_SaveOperator;

        /// <summary>
        /// Carried into every GetProperties result so LastSync survives a round trip; stays at
        /// MinValue until SetProperties or a sync sets it.
        /// </summary>
        DateTime m_LastSynced = DateTime.MinValue;

        CloudAdminCommon.DataObjects.ConnectionCustomFieldsSettings customSettings;

        AzureAccessHelper m_Azure;
        /// <summary>
        /// Current resource group selection; null or empty means all groups and is shown as the
        /// ResourceGroupsAll text.
        /// </summary>
        List<AzureResourceGroupInfo> m_ResourceGroups;

        public AzureSync()
        {
            InitializeComponent();
            customSettings = ConfigDataAccessor.CustomFieldsSettings;

            LocalizeControls();

            buttonEditResourceGroups.ButtonClick += new ButtonPressedEventHandler(ButtonEditResourceGroups_ButtonClick);

            // Runs after InitializeComponent so the child controls exist to be hooked.
            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Walks the control tree depth first, so nested controls inside tablePanel1 also get the
        /// handler, not just the direct children.
        /// </summary>
        void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += new EventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// Keeps m_Properties in step with the editors whenever focus leaves any control.
        /// </summary>
        void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        void LocalizeControls()
        {
            labelCompareField.Text = global::PlugInAzure.Properties.Resources.Properties_SynchField;
            labelDeleteObjects.Text = Resources.Sync_DeleteOptions;
            labelResourceGroup.Text = global::PlugInAzure.Properties.Resources.Properties_ResourceGroups;
            labelSubscription.Text = global::PlugInAzure.Properties.Resources.Properties_SubscriptionId;
            labelControlTenantId.Text = global::PlugInAzure.Properties.Resources.Properties_TenantId;
            labelControlClientId.Text = global::PlugInAzure.Properties.Resources.Properties_ClientId;
            labelFieldMapping.Text = global::PlugInAzure.Properties.Resources.Properties_FieldMappings;
            labelOptions.Text = global::PlugInAzure.Properties.Resources.Properties_Options;
            labelSource.Text = global::PlugInAzure.Properties.Resources.Properties_Source;

            checkEditFlat.Text = Resources.Sync_SyncFlat;
            checkEditNoDescription.Text = Resources.Sync_NoDescription;
            checkEditIgnoreDestinationStructure.Text = Resources.Sync_IgnoreDestination;
            
            simpleButtonSync.Text = Resources.Sync_SynchNow;
            simpleButtonCommandLine.Text = Resources.Button_CommandLineSync;

            // Strips '&' mnemonic markers so screen readers do not read them aloud.
            comboBoxEditDeleteObjects.Properties.AccessibleName = Resources.Sync_DeleteOptions.Replace("&", string.Empty);
            comboBoxEditDeleteObjects.Properties.Items.Clear();
            // The delete option is stored by position: GetProperties casts SelectedIndex to
            // SyncDeleteOptions and SetProperties does the reverse, so these three items must stay
            // in the same order as that enum's integer values.
            comboBoxEditDeleteObjects.Properties.Items.Add(Resources.Sync_DeleteOptionDelete);
            comboBoxEditDeleteObjects.Properties.Items.Add(Resources.Sync_DeleteOptionShowDeleteIcon);
            comboBoxEditDeleteObjects.Properties.Items.Add(Resources.Sync_DeleteOptionIgnore);

            comboBoxEditCompare.Properties.AccessibleName = global::PlugInAzure.Properties.Resources.Properties_SynchField.Replace("&", string.Empty);
            comboBoxEditCompare.Properties.Items.Clear();
            // Only one compare field is offered, and SetProperties always selects index 0.
            comboBoxEditCompare.Properties.Items.Add(AzureSyncProperties.SyncField.ResourceId);

            comboBoxEditAuthType.Properties.AccessibleName = global::PlugInAzure.Properties.Resources.Properties_SynchField.Replace("&", string.Empty);
            comboBoxEditAuthType.Properties.Items.Clear();
            // Each item pairs an AuthTypes value, as the int key, with its display text;
            // GetProperties reads the key back and SetProperties selects by it.
            comboBoxEditAuthType.Properties.Items.Add(new KeyValueIntString((int)AzureSyncProperties.AuthTypes.LoginPrompt, global::PlugInAzure.Properties.Resources.AzureAuth_LoginPrompt));
            comboBoxEditAuthType.Properties.Items.Add(new KeyValueIntString((int)AzureSyncProperties.AuthTypes.UseDefault, global::PlugInAzure.Properties.Resources.AzureAuth_UseDefault));

            // Hides the field mapping heading (row 5) and the row holding the ignore-description
            // checkbox (row 6).
            tablePanel1.Rows[6].Visible = false;
            tablePanel1.Rows[5].Visible = false;

        }

        private void ButtonEditResourceGroups_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The button editor is read-only, so this ellipsis button is the only way to change
            // the resource group selection.
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                this.Cursor = Cursors.WaitCursor;

                // Refreshes m_Properties first, so the dialog gets the current selection and the
                // lazily built helper gets the ids currently typed in.
                GetProperties();

                using (AzureSelectResourcesDialog dialog = new AzureSelectResourcesDialog(AzureHelper))
                {
                    dialog.ResourceGroupList = m_Properties.ResourceGroups;
                    // On cancel the previous selection and label are kept.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        m_ResourceGroups = dialog.ResourceGroupList;
                        SetResourceGroupsLabel(m_ResourceGroups);
                    }
                }

                this.Cursor = Cursors.Default;
            }
        }

        void PrepareAzureHelper()
        {
            // Built only once: ids changed after the first call do not reach an existing helper
            // unless the AzureHelper setter replaces it.
            if (m_Azure != null) { return; }
            m_Azure = new AzureAccessHelper();
            m_Azure.Initialize(m_Properties.TenantId, m_Properties.SubscriptionId, m_Properties.ClientId, false);
        }

        /// <summary>
        /// Joins the group names with "; ", e.g. groups named rgA and rgB give the text "rgA; rgB".
        /// </summary>
        void SetResourceGroupsLabel(List<AzureResourceGroupInfo> resourceGroups)
        {
            if (resourceGroups == null || resourceGroups.Count == 0)
            {
                buttonEditResourceGroups.Text = global::PlugInAzure.Properties.Resources.ResourceGroupsAll;
                return;
            }

            string res = string.Empty;
            foreach (var rg in resourceGroups)
            {
                if(res != string.Empty)
                {
                    res = res + "; ";
                }
                res = res + rg.Name;
            }

            buttonEditResourceGroups.Text = res;
        }

        /// <summary>
        /// Creates the working object on first use, then overwrites every field it manages from the
        /// controls; ResourceGroups is taken from m_ResourceGroups, not from the button text.
        /// </summary>
        AzureSyncProperties GetProperties()
        {
            if(m_Properties == null)
            {
                m_Properties = new AzureSyncProperties();
            }

            // ms azure
            m_Properties.TenantId = textEditTenantId.Text;
            m_Properties.SubscriptionId = textEditSubscriptionId.Text;
            m_Properties.ClientId = textEditClientId.Text;
            m_Properties.ResourceGroups = m_ResourceGroups;
            // The selected item is the KeyValueIntString added in LocalizeControls, whose key is
            // the AuthTypes value.
            m_Properties.AuthType = (AzureSyncProperties.AuthTypes)((KeyValueIntString)comboBoxEditAuthType.SelectedItem).Key;
            m_Properties.CacheUser = checkEditCacheUser.Checked;

            // config
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = checkEditFlat.Checked;

            m_Properties.LastSync = m_LastSynced;

            return m_Properties;
        }

        void SetProperties(AzureSyncProperties props)
        {

            // ms azure
            textEditTenantId.Text = props.TenantId;
            textEditSubscriptionId.Text = props.SubscriptionId;
            textEditClientId.Text = props.ClientId;

            // This placeholder text is replaced a few lines below by SetResourceGroupsLabel.
            if (props.ResourceGroups != null && props.ResourceGroups.Count > 0)
            {
                buttonEditResourceGroups.Text = "Selected";
            }
            else
            {
                buttonEditResourceGroups.Text = "All";
            }

            checkEditCacheUser.Checked = props.CacheUser;
            KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAuthType, (int)props.AuthType);

            // config
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            checkEditFlat.Checked = props.FlatSync;

            comboBoxEditCompare.SelectedIndex = 0;

            // Stores the list so a later GetProperties writes the same selection back.
            m_ResourceGroups = props.ResourceGroups;
            SetResourceGroupsLabel(m_ResourceGroups);

            CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
            m_LastSynced = props.LastSync;

            CustomizeControls();
        }

        /// <summary>
        /// Reading rebuilds from the controls and returns the working object; writing fills the
        /// controls but does not touch the working object until the next read or focus loss.
        /// </summary>
        public object Properties
        {
             get 
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                if (value != null && value is AzureSyncProperties)
                {
                    m_OrgProperties = (AzureSyncProperties)value;
                }
                else
                {
                    m_OrgProperties = new AzureSyncProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        public bool ReadOnly 
        {
            set
            {
                m_ReadOnly = value;
                // A read-only request is overridden to editable when the item allows SyncEdit, so
                // only users without that right get a locked page.
                if (m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
                {
                    m_ReadOnly = false;
                }
                CustomizeControls();
            }
        }
        
        void CustomizeControls()
        {
            // source
            comboBoxEditCompare.Enabled = !m_ReadOnly;
            checkEditNoDescription.Enabled = !m_ReadOnly;
            checkEditIgnoreDestinationStructure.Enabled = !m_ReadOnly;
            
            // options
            labelSubscription.Enabled = !m_ReadOnly;
            labelResourceGroup.Enabled = !m_ReadOnly;
            labelCompareField.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;

            // Sync needs both a tenant id and a subscription id; the two text boxes rerun this
            // method on every edit so the button follows typing.
            bool canSync = textEditTenantId.Text.Length > 0 && textEditSubscriptionId.Text.Length > 0;

            simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun) & canSync;
            // Multi-edit always disables Sync, whatever the permissions and ids.
            if (m_MultiEdit)
            {
                simpleButtonSync.Enabled = false;
            }
            simpleButtonCommandLine.Enabled = false;
        }

        public IBaseItem BaseItem
        {
            get 
            {
                return m_BaseItem ;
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
                m_CreateItem = value;
                CustomizeControls();
            }
        }

        public bool MultiEdit
        {
            set
            {
                m_MultiEdit = value;
            }
        }

        async void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Freeware licences stop here with a warning, before the confirmation prompt.
            if (ConfigDataAccessor.License.ProdLicType == CommonHelper.License.ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (XtraMessageBox.Show(this, CloudAdminResources.Resources.RunSyncAreYouSure, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // A new item has no stored identity yet, so it is saved through the host's save
            // operator before syncing; without an operator or on a failed save the sync is
            // abandoned.
            if (m_CreateItem)
            {
                if (m_SaveOperator == null || m_SaveOperator.Save(false, false) == false)
                {
                    XtraMessageBox.Show(CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Read after saving so the sync uses the values as they now stand in the controls.
            var props = this.GetProperties();

            SyncHelper sync = new SyncHelper();
            await sync.SyncAzure(this, m_BaseItem.ItemId, props, true);

            // Read from the same object passed to SyncAzure, picking up any LastSync it set, so
            // later GetProperties calls keep the new time.
            m_LastSynced = props.LastSync;

            CommonSyncHelper.SetLastSyncLabel(labelControlLastSync, props.LastSync);
        }

        public AzureAccessHelper AzureHelper
        {
            // Lazily creates the helper from m_Properties, which must already be filled, as the
            // resource group button ensures by calling GetProperties first.
            get 
            { 
                PrepareAzureHelper(); 
                return m_Azure;
            }
            set 
            { 
                m_Azure = value; 
            }
        }

        public ICustomPropertiesDialogSave SaveOperator
        {
            set { m_SaveOperator = value; }
        }

        private void textEditTenantId_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void textEditSubscriptionId_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // The dialog is given the fixed type name "Azure" and the current item id.
            using (SyncCommandLineInfo info = new SyncCommandLineInfo("Azure", m_BaseItem.ItemId))
            {
                info.ShowDialog();
            }
        }
    }
}
