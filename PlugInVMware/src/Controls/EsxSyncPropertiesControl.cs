/*
 * Edits the sync settings of an ESX host item in a user control whose editors sit in the rows of
 * tablePanel1. Setting Properties copies an EsxSyncProperties object into the editors through
 * SetProperties. Reading Properties, or any child control losing focus, pulls the editor values
 * back into the shared m_Properties through GetProperties. The constructor must run
 * LocalizeControls before any properties arrive, because SetProperties selects combo entries by
 * the keys LocalizeControls adds. The ReadOnly and MultiEdit setters drive enabled and tag state,
 * and the Sync button saves a new item first, asks for confirmation, runs the sync and refreshes
 * the last-sync label.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CloudAdminAPI.Access;
using CommonUIHelper.KeyValue;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Security;
using CloudAdminCommon.Access;
using PlugInVMware.DataObjects;
using PlugInVMware.Helper;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Interfaces;
using CloudAdminCommon.DataObjects;
using PlugInVMware.Properties;

namespace PlugInVMware.Controls
{
    public partial class EsxSyncPropertiesControl : UserControl, IPropertiesControl, INodeRolePropertiesBaseItemAccess, IPropertiesItemCreate, IPropertiesItemAccessSave, IPropertiesControlMultiEditMode
    {
        #region Globals
        /// <summary>
        /// Last sync time copied into every GetProperties result; stays DateTime.MinValue until
        /// SetProperties or a sync run sets it.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;
        /// <summary>
        /// Item whose security rights decide editing and syncing in the ReadOnly setter,
        /// SetProperties and CustomizeControls, so it should be assigned before those run.
        /// </summary>
        private IBaseItem m_BaseItem;
        /// <summary>
        /// Only ever set to true, by CreateItem; while true, SetProperties keeps the Sync button
        /// disabled and a Sync click saves the item first.
        /// </summary>
        private bool m_CreateItem;
        private bool m_MultiEdit;
        /// <summary>
        /// Effective read-only flag, which the SyncEdit right check in the ReadOnly setter may turn
        /// back to false.
        /// </summary>
        private bool m_ReadOnly;
        /// <summary>
        /// Working copy filled from the editors by GetProperties; it is created once and then
        /// reused, so every read of Properties returns the same instance.
        /// </summary>
        private EsxSyncProperties m_Properties;
        /// <summary>
        /// Object handed in through the Properties setter, or a fresh default when that value is
        /// null or of another type.
        /// </summary>
        private EsxSyncProperties m_OrgProperties;
        /// <summary>
        /// Saves a new item before its first sync; when it is null, a Sync click on a new item
        /// shows a warning and stops.
        /// </summary>
        private ICustomPropertiesDialogSave m_SaveOperator;
        /// <summary>
        /// Custom-field settings read once in the constructor; they decide which custom rows and
        /// combos are shown.
        /// </summary>
        private ConnectionCustomFieldsSettings customSettings;
        /// <summary>
        /// Wraps the credentials popup editor; its list is reloaded on every SetProperties.
        /// </summary>
        private PopupEditTreeListHelper popupCredHelper;
        #endregion Globals

        #region Constructors
        public EsxSyncPropertiesControl()
        {
            InitializeComponent();

            // Must be read before LocalizeControls, which uses these settings to show or hide the
            // custom rows.
            customSettings = ConfigDataAccessor.CustomFieldsSettings;

            LocalizeControls();
            // Created after InitializeComponent so that the popup editor it wraps already exists.
            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);

            // Hooks LostFocus across the whole control tree, so edits reach m_Properties as soon
            // as focus leaves any control.
            RegisterFocusLostHandlers(Controls);
        }
        #endregion Constructors

        #region Eventhandler
        /// <summary>
        /// Recurses into each child's own Controls first, so editors nested inside tablePanel1 are
        /// reached as well as the panel itself.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control f in controls)
            {
                RegisterFocusLostHandlers(f.Controls);
                f.LostFocus += new EventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// Shared LostFocus handler; it ignores the sender and refreshes the whole working copy,
        /// not just one field.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        /// <summary>
        /// Replaces designer captions with resource text and fills the keyed combos; each item's
        /// key is an enum value that GetProperties casts back and SetProperties selects by.
        /// </summary>
        private void LocalizeControls()
        {
            // Lokalisieren der Labels
            labelHost.Text = Resources.Properties_EsxHost;
            labelCredentials.Text = Resources.Properties_Credentials;
            labelProtocol.Text = Resources.Properties_Protocol;
            labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;
            labelCompareField.Text = Resources.Properties_CompareField;
            simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            checkEditIgnoreStructure.Text = CloudAdminResources.Resources.Sync_SynchSubFolders;
            checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;

            labelGeneral.Text = Resources.Properties_General;
            labelFieldMapping.Text = Resources.Properties_FieldMappings;
            labelOptions.Text = Resources.Properties_Options;
            labelSyncType.Text = Resources.Properties_SyncType;
            simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
            labelNameMapping.Text = Resources.Properties_NameMapping;
            checkEditIgnoreStructure.Text = CloudAdminResources.Resources.Sync_IgnoreDestination;

            // Strips the '&' mnemonic markers from the caption so the accessible name is plain
            // text.
            comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);
            comboBoxEditDeleteObjects.Properties.Items.Clear();
            comboBoxEditDeleteObjects.Properties.Items.Add(new KeyValueIntString((int)CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions.Delete, CloudAdminResources.Resources.Sync_DeleteOptionDelete));
            comboBoxEditDeleteObjects.Properties.Items.Add(new KeyValueIntString((int)CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions.ShowDeleteIcon, CloudAdminResources.Resources.Sync_DeleteOptionShowDeleteIcon));
            comboBoxEditDeleteObjects.Properties.Items.Add(new KeyValueIntString((int)CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions.Ignore, CloudAdminResources.Resources.Sync_DeleteOptionIgnore));

            comboBoxEditSyncType.Properties.AccessibleName = Resources.Properties_SyncType.Replace("&", string.Empty);
            comboBoxEditSyncType.Properties.Items.Clear();
            // HostAndClusters is added first, at index 0, which checkEditFlat_CheckedChanged
            // relies on when it forces SelectedIndex 0.
            comboBoxEditSyncType.Properties.Items.Add(new KeyValueIntString((int)DataObjects.SyncType.HostAndClusters, Resources.SyncType_HostAndClusters));
            comboBoxEditSyncType.Properties.Items.Add(new KeyValueIntString((int)DataObjects.SyncType.VMsAndTemplates, Resources.SyncType_VMsAndTemplates));


            comboBoxEditMapping.Properties.AccessibleName = Resources.Properties_NameMapping.Replace("&", string.Empty);
            comboBoxEditMapping.Properties.Items.Clear();
            comboBoxEditMapping.Properties.Items.Add(new KeyValueIntString((int)DataObjects.SyncMapping.NameName, Resources.SyncMapping_NameName));
            comboBoxEditMapping.Properties.Items.Add(new KeyValueIntString((int)DataObjects.SyncMapping.NameIPv4, Resources.SyncMapping_IPv4Name));

            comboBoxEditProtocol.Properties.AccessibleName = Resources.Properties_Protocol.Replace("&", string.Empty);
            comboBoxEditProtocol.Properties.Items.Clear();
            comboBoxEditProtocol.Properties.Items.Add(new KeyValueIntString((int)DataObjects.ProtocolMapping.AlwaysRDP, Resources.VMwareSettings_UseProtocolAlwaysRDP));
            comboBoxEditProtocol.Properties.Items.Add(new KeyValueIntString((int)DataObjects.ProtocolMapping.WindowsOthers, Resources.VMwareSettings_UseProtocolWindowsOthers));

            // Row 12 holds the compare field label and combo, and it is hidden here
            // unconditionally.
            tablePanel1.Rows[12].Visible = false;

            // Rows 6 to 8 hold Custom1 to Custom3; a row shows only when custom fields are used
            // for ESX sync and that field has a caption, e.g. UseForESXSync true with an empty
            // Custom3Text hides row 8. A shown row's label takes the caption and its combo gets
            // the fixed name list.
            tablePanel1.Rows[8].Visible = customSettings.UseForESXSync && !string.IsNullOrEmpty(customSettings.Custom3Text);
            if (tablePanel1.Rows[8].Visible) { labelCustom3.Text = customSettings.Custom3Text; SetESXProperties(comboBoxEditCustom3); }
            tablePanel1.Rows[7].Visible = customSettings.UseForESXSync && !string.IsNullOrEmpty(customSettings.Custom2Text);
            if (tablePanel1.Rows[7].Visible) { labelCustom2.Text = customSettings.Custom2Text; SetESXProperties(comboBoxEditCustom2); }
            tablePanel1.Rows[6].Visible = customSettings.UseForESXSync && !string.IsNullOrEmpty(customSettings.Custom1Text);
            if (tablePanel1.Rows[6].Visible) { labelCustom1.Text = customSettings.Custom1Text; SetESXProperties(comboBoxEditCustom1); }

            tablePanel1.Refresh();
        }

        /// <summary>
        /// Fills a custom-field combo with a fixed list of property names; GetProperties later
        /// reads the chosen value back as Text, not as a key.
        /// </summary>
        private void SetESXProperties(ComboBoxEdit combo)
        {
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add("Creator");
            combo.Properties.Items.Add("Memory");
            combo.Properties.Items.Add("Owner");
            combo.Properties.Items.Add("ToolsStatus");
            combo.Properties.Items.Add("ToolsVersion");
            combo.Properties.Items.Add("GuestOSFullname");
        }
        #endregion Eventhandler

        #region Interface Implementation
        /// <summary>
        /// SET: SaveOperator
        /// </summary>
        public ICustomPropertiesDialogSave SaveOperator
        {
            set { m_SaveOperator = value; }
        }

        /// <summary>
        /// SET: BaseItem
        /// </summary>
        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        /// <summary>
        /// GET/SET: Properties
        /// </summary>
        public object Properties
        {
            // Refreshes from the editors before returning, so the result matches the current UI
            // even if no control has lost focus yet.
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Any value that is not an EsxSyncProperties, null included, falls back to default
                // properties.
                if (value != null && value is EsxSyncProperties)
                { m_OrgProperties = (EsxSyncProperties)value; }
                else
                { m_OrgProperties = new EsxSyncProperties(); }
                // Only the editors are written here; m_Properties changes on the next
                // GetProperties.
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// SET: ReadOnly
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                // A read-only request is overridden when the current BaseItem grants SyncEdit, so
                // the outcome depends on which BaseItem is set at this moment.
                if (m_ReadOnly && DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncEdit))
                { m_ReadOnly = false; }
                // Enabled states are recomputed every time ReadOnly is assigned.
                CustomizeControls();
            }
        }

        /// <summary>
        /// Wird ein neues Item angelegt?
        /// </summary>
        public bool CreateItem
        {
            set
            {
                // Only true is stored; assigning false afterwards leaves the flag and the button
                // as they are.
                if (value)
                {
                    m_CreateItem = value;
                    simpleButtonSync.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Setzt den MultiEditModus
        /// </summary>
        public bool MultiEdit
        {
            set
            {
                m_MultiEdit = value;

                // Reads fresh settings rather than the cached field; each custom checkbox keeps
                // its MultiEdit tag only when its field has a caption, e.g. an empty Custom2Text
                // gives checkEditMultiEditCustom2 an empty tag.
                ConnectionCustomFieldsSettings customFields = ConfigDataAccessor.CustomFieldsSettings;
                checkEditMultiEditCustom1.Tag = !string.IsNullOrEmpty(customFields.Custom1Text) ? "MultiEdit:VMCustom1" : string.Empty;
                checkEditMultiEditCustom2.Tag = !string.IsNullOrEmpty(customFields.Custom2Text) ? "MultiEdit:VMCustom2" : string.Empty;
                checkEditMultiEditCustom3.Tag = !string.IsNullOrEmpty(customFields.Custom3Text) ? "MultiEdit:VMCustom3" : string.Empty;

                // The structure and compare checkboxes lose their tags whenever MultiEdit is
                // assigned, whatever the value.
                checkEditMultiEditStructure.Tag = string.Empty;
                checkEditMultiEditCompare.Tag = string.Empty;
            }
        }
        #endregion Interface Implementation

        #region Private Methods

        /// <summary>
        /// Liefert die Properties. Enthalten die Änderungen am Control.
        /// </summary>
        private EsxSyncProperties GetProperties()
        {
            if (m_Properties == null)
            { m_Properties = new EsxSyncProperties(); }
            // Only an IBaseItem chosen in the popup yields a credential id; any other value, null
            // included, is stored as Guid.Empty.
            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
            {
                m_Properties.CredId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            }
            else
            {
                m_Properties.CredId = Guid.Empty;
            }
            m_Properties.EsxHost = textEditHost.Text;
            // Each keyed combo's selected KeyValueIntString key is cast back to the enum it was
            // built from in LocalizeControls.
            m_Properties.DeleteOption = (CloudAdminCommon.Helper.SyncOptions.SyncDeleteOptions)((KeyValueIntString)comboBoxEditDeleteObjects.SelectedItem).Key;
            m_Properties.SyncType = (DataObjects.SyncType)((KeyValueIntString)comboBoxEditSyncType.SelectedItem).Key;
            m_Properties.Mapping = (DataObjects.SyncMapping)((KeyValueIntString)comboBoxEditMapping.SelectedItem).Key;
            m_Properties.ProtocolMapping = (DataObjects.ProtocolMapping)((KeyValueIntString)comboBoxEditProtocol.SelectedItem).Key;
            m_Properties.FlatSync = checkEditFlat.Checked;

            m_Properties.IgnoreDestinationStructure = checkEditIgnoreStructure.Checked;

            // LastSync comes from m_LastSynced rather than from any editor.
            m_Properties.LastSync = m_LastSynced;
            // Custom values are taken as combo text, so a combo in a hidden row still contributes
            // whatever text it holds.
            m_Properties.Custom1 = comboBoxEditCustom1.Text;
            m_Properties.Custom2 = comboBoxEditCustom2.Text;
            m_Properties.Custom3 = comboBoxEditCustom3.Text;

            return m_Properties;
        }

        /// <summary>
        /// Setzt die Properties.
        /// </summary>
        private void SetProperties(EsxSyncProperties props)
        {
            // Credentials Liste laden
            popupCredHelper.LoadCredentials();

            // ESX host
            textEditHost.Text = props.EsxHost;

            // Delete Options
            KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditDeleteObjects, (int)props.DeleteOption);

            // Sync Type
            KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditSyncType, (int)props.SyncType);

            // Sync Mapping
            KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditMapping, (int)props.Mapping);

            // Protocol Mapping
            KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditProtocol, (int)props.ProtocolMapping);

            // Credentials
            popupContainerEditCreds.EditValue = props.CredId;

            // Last sync
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);

            // Flat sync
            checkEditFlat.Checked = props.FlatSync;

            // Ignore destination structure
            checkEditIgnoreStructure.Checked = props.IgnoreDestinationStructure;
            // Applied explicitly so the sync type combo's enabled state and selection match the
            // flat flag just loaded.
            checkEditFlat_CheckedChanged(null, null);

            comboBoxEditCustom1.Text = props.Custom1;
            comboBoxEditCustom2.Text = props.Custom2;
            comboBoxEditCustom3.Text = props.Custom3;

            // LastSync setzen
            m_LastSynced = props.LastSync;

            // Button Sync zuschalten?
            simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun) && !m_CreateItem;
        }

        /// <summary>
        /// RunSync?
        /// </summary>
        private void simpleButtonSync_Click(object sender, EventArgs e)
        {
            // Read first so the sync runs with the current editor values even without a focus
            // change.
            EsxSyncProperties properties = GetProperties();

            // A new item must be stored before syncing; a missing save operator or a failed save
            // shows a warning and aborts.
            if (m_CreateItem)
            {
                // Speichern
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                { XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            }

            // Any answer other than Yes cancels the sync.
            if (XtraMessageBox.Show(this, Resources.RunSyncAreYouSure, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            { return; }

            // The label below is refreshed from properties.LastSync as it stands after this call
            // returns.
            SyncHelper.StartSyncVMware(this, this.m_BaseItem, properties, false);

            // Letze Sync anzeigen
            m_LastSynced = properties.LastSync;
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, properties.LastSync);

        }

        /// <summary>
        /// Liefert den Befehlszeile
        /// </summary>
        private void simpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Passes the kind "VM" and the item id; the using block disposes the dialog once the
            // modal ShowDialog returns.
            using (SyncCommandLineInfo info = new SyncCommandLineInfo("VM", this.m_BaseItem.ItemId))
            { info.ShowDialog(); }
        }

        /// <summary>
        /// Setzt den Status der abhängigen Controls
        /// </summary>
        private void CustomizeControls()
        {
            // Editor enabled states follow m_ReadOnly, while the Sync button follows the SyncRun
            // right instead.
            comboBoxEditCompare.Enabled = !m_ReadOnly;
            popupContainerEditCreds.Enabled = !m_ReadOnly;

            labelHost.Enabled = !m_ReadOnly;
            labelCredentials.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
            labelSyncType.Enabled = !m_ReadOnly;
            checkEditFlat.Enabled = !m_ReadOnly;
            // Sync type stays locked while flat sync is checked, the same rule
            // checkEditFlat_CheckedChanged applies.
            comboBoxEditSyncType.Enabled = (!m_ReadOnly && !checkEditFlat.Checked);
            labelCompareField.Enabled = !m_ReadOnly;

            textEditHost.ReadOnly = m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;
            checkEditIgnoreStructure.Enabled = !m_ReadOnly;

            // Depends on m_BaseItem's SyncRun right; multi-edit then forces it off, and the
            // command line button always takes the same state.
            simpleButtonSync.Enabled = DataAccessor.SecurityItemIsAllowedForIdent(m_BaseItem, SecurityIdents.SyncRun);
            if (m_MultiEdit) { simpleButtonSync.Enabled = false; }
            simpleButtonCommandLine.Enabled = simpleButtonSync.Enabled;
            labelNameMapping.Enabled = !m_ReadOnly;
            comboBoxEditMapping.Enabled = !m_ReadOnly;
            labelProtocol.Enabled = !m_ReadOnly;
            comboBoxEditProtocol.Enabled = !m_ReadOnly;

            // Same visibility rule that LocalizeControls uses for rows 6 to 8.
            comboBoxEditCustom1.Visible = customSettings.UseForESXSync && !string.IsNullOrEmpty(customSettings.Custom1Text);
            comboBoxEditCustom2.Visible = customSettings.UseForESXSync && !string.IsNullOrEmpty(customSettings.Custom2Text);
            comboBoxEditCustom3.Visible = customSettings.UseForESXSync && !string.IsNullOrEmpty(customSettings.Custom3Text);
        }
        #endregion Private Methods

        #region Invisible Event Handling

        /// <summary>
        /// Checking flat sync forces the sync type to index 0 (HostAndClusters) and locks the
        /// combo; unchecking re-enables it without restoring the earlier choice.
        /// </summary>
        private void checkEditFlat_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditFlat.Checked)
            {
                comboBoxEditSyncType.SelectedIndex = 0; // Hosts & Clusters
                comboBoxEditSyncType.Enabled = false;
                return;
            }
            comboBoxEditSyncType.Enabled = true;
        }

        #endregion Invisible Event Handling
    }
}
