/*
 * A property panel that edits one PasswordstateSyncProperties object and can start a sync for the
 * item it belongs to. The Properties setter clones the incoming object and SetProperties pushes it
 * into the controls. GetProperties pulls the control values back into the working copy
 * m_Properties, and it runs on every focus loss, before the folder dialog, in the Properties
 * getter and before a sync. The selected folders live in m_SyncFolderIds, which GetProperties
 * shares with m_Properties by reference. The authentication combo decides which of the credential
 * picker and the API key fields are enabled, and ReadOnly locks all inputs.
 */
#region Usings

using System;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Access;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using PlugInPasswordstate.DataObjects;
using PlugInPasswordstate.Dialogs;
using CommonHelper.Helper;
using CommonHelper.License;
using CloudAdminCommon.Dialogs;
using PlugInPasswordstate.Helper;
using DevExpress.XtraEditors;
using DevExpress.Utils.Layout;

#endregion Usings

namespace PlugInPasswordstate.Controls
{
    public class FolderSyncPasswordstate : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        #region Fields

        /// <summary>
        /// The working copy that Properties returns. GetProperties creates it when it is null and
        /// overwrites its fields from the controls. The folder dialog can replace it with the
        /// dialog's own object.
        /// </summary>
        private PasswordstateSyncProperties m_Properties;
        /// <summary>
        /// A clone of the value last given to the Properties setter. SetProperties fills the
        /// controls from it, and m_Properties starts as a further clone of it.
        /// </summary>
        private PasswordstateSyncProperties m_OrgProperties;
        /// <summary>
        /// Its ItemId is passed to the command-line dialog and to the sync call, and nothing else
        /// here reads it.
        /// </summary>
        private IBaseItem m_BaseItem;
        /// <summary>
        /// Read by CustomizeControls. It only changes through the ReadOnly setter.
        /// </summary>
        private bool m_ReadOnly;
        /// <summary>
        /// When true, the Sync button must save the item through m_SaveOperator before syncing.
        /// </summary>
        private bool m_CreateItem;
        /// <summary>
        /// Used only by the Sync button, and only while m_CreateItem is true.
        /// </summary>
        private ICustomPropertiesDialogSave m_SaveOperator;
        /// <summary>
        /// Maps a folder id to its CheckState. SetProperties rebuilds it as a copy, the folder
        /// dialog replaces it, and GetProperties assigns it into m_Properties.
        /// </summary>
        private SerializableDictionary<int, CheckState> m_SyncFolderIds;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelControl labelGeneral;
        private TablePanel tablePanel1;
        private PopupContainerEdit popupContainerEditCreds;
        private LabelControl labelLastSync;
        private SimpleButton simpleButtonCommandLine;
        private SimpleButton simpleButtonSync;
        private ComboBoxEdit comboBoxEditDeleteObjects;
        private CheckEdit checkEditFlat;
        private LabelControl labelDeleteObjects;
        private LabelControl labelOptions;
        private LabelControl labelType;
        private LabelControl labelCredentials;
        private LabelControl labelControlBrowseFolders;
        private ButtonEdit buttonEditBrowseFolders;
        private ComboBoxEdit comboBoxEditAuthentication;
        private LabelControl labelControlAuthentication;
        private ComboBoxEdit comboBoxEditType;
        private TextEdit textEditApiKey;
        private LabelControl labelControlApiKey;

        /// <summary>
        /// Write-only, so the host supplies the object that can save a new item.
        /// </summary>
        public ICustomPropertiesDialogSave SaveOperator
        {
            set { m_SaveOperator = value; }
        }

        /// <summary>
        /// Mirrors the last sync time shown in labelLastSync. It stays DateTime.MinValue until
        /// SetProperties runs or a sync succeeds.
        /// </summary>
        private DateTime m_LastSynced = DateTime.MinValue;

        #endregion Fields

        public FolderSyncPasswordstate()
        {
            // The designer controls must exist before they are captioned, filled and hooked below.
            InitializeComponent();

            // Also fills the authentication combo and selects its first item, so a SelectedItem
            // exists before any GetProperties call.
            LocalizeControls();

            // Fills the credential popup with the choices the user can pick from.
            var helper = new PopupEditTreeListHelper(popupContainerEditCreds);
            helper.LoadCredentials();

            buttonEditBrowseFolders.ButtonClick += ButtonEditBrowseFolders_ButtonClick;

            // Runs last so that every control created by InitializeComponent gets the focus-lost
            // handler.
            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Opens the folder browser on the current settings and adopts its selection only when the
        /// dialog returns OK. On cancel, m_Properties and the button text stay as they were.
        /// </summary>
        private void ButtonEditBrowseFolders_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Sets both the control's cursor and Cursor.Current so the wait cursor shows over this
            // panel and during the blocking read.
            Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                using (var dlg = new BrowseSyncFolders())
                {
                    // Pulls the current control values in first so the dialog works with the
                    // latest credentials and API key, not the last saved ones.
                    GetProperties();
                    // The dialog gets m_Properties itself, not a copy, and ReadFolders loads the
                    // folder list before the dialog is shown. A failure there lands in the catch
                    // below.
                    dlg.Properties = m_Properties;
                    dlg.ReadFolders();

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The dialog's object becomes the new working copy.
                        m_Properties = dlg.Properties;
                        // Keeps the working folder set in step with the dialog result;
                        // GetProperties writes this field back on every call.
                        m_SyncFolderIds = dlg.Properties.SyncFolderIds;
                        // The button text shows a count. For example, three selected folders put 3
                        // into the Properties_FoldersSelectedCount format string.
                        if (m_Properties.SyncFolderIds.Count == 0)
                        {
                            buttonEditBrowseFolders.Text = PlugInPasswordstate.Properties.Resources.Properties_NoFoldersSelected;
                        }
                        else
                        {
                            buttonEditBrowseFolders.Text = string.Format(PlugInPasswordstate.Properties.Resources.Properties_FoldersSelectedCount, m_Properties.SyncFolderIds.Count);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the inner exception when there is one, as it usually carries the
                // server-side cause.
                MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, PlugInPasswordstate.Properties.Resources.SyncErrorReadingFromPasswordstate, ex.InnerException != null ? ex.InnerException : ex);
            }

            // Reached after OK, cancel or a caught exception, because the catch does not rethrow.
            Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;
        }

        #region Helpers 
        /// <summary>
        /// Recurses so controls nested inside tablePanel1 are covered too. Only controls that exist
        /// when the constructor runs get a handler.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            // Each control's children are handled before the control itself, so every level of
            // nesting gets the handler.
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// Any focus loss pulls all values into m_Properties, so the folder dialog and the
        /// Properties getter always see the latest edits.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }
        #endregion Helpers 

        #region Implementation IPropertiesControl

        /// <summary>
        /// Sets captions and accessible names from the resource files and fills the three combo
        /// boxes. CredSyncHelper fills the sync type and delete combos, whose item order
        /// SetProperties and GetProperties depend on.
        /// </summary>
        private void LocalizeControls()
        {
            labelGeneral.Text = PlugInPasswordstate.Properties.Resources.Properties_General_Caption;
            labelOptions.Text = CloudAdminResources.Resources.Properties_Options_Caption;

            labelCredentials.Text = PlugInPasswordstate.Properties.Resources.Properties_Credentials;
            labelType.Text = PlugInPasswordstate.Properties.Resources.Properties_SyncType;
            labelControlApiKey.Text = PlugInPasswordstate.Properties.Resources.Properties_ApiKey;

            checkEditFlat.Text = CloudAdminResources.Resources.Sync_SyncFlat;
            simpleButtonSync.Text = CloudAdminResources.Resources.Sync_SynchNow;
            simpleButtonCommandLine.Text = CloudAdminResources.Resources.Button_CommandLineSync;
            labelDeleteObjects.Text = CloudAdminResources.Resources.Sync_DeleteOptions;

            CredSyncHelper.SetDeleteObjectsComboBox(comboBoxEditDeleteObjects);
            CredSyncHelper.SetSyncTypeComboBox(comboBoxEditType);

            // The ampersand marks a keyboard mnemonic in the caption and is removed so screen
            // readers do not read it.
            comboBoxEditType.Properties.AccessibleName = PlugInPasswordstate.Properties.Resources.Properties_SyncType.Replace("&", string.Empty);
            comboBoxEditDeleteObjects.Properties.AccessibleName = CloudAdminResources.Resources.Sync_DeleteOptions.Replace("&", string.Empty);

            // Windows is added first and ApiKey second. CustomizeControls compares SelectedIndex
            // with these enum values, so this order must match them.
            comboBoxEditAuthentication.Properties.Items.Clear();
            comboBoxEditAuthentication.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)PasswordstateAuthTypes.Windows, PlugInPasswordstate.Properties.Resources.Properties_Sync_AuthWindows));
            comboBoxEditAuthentication.Properties.Items.Add(new CommonUIHelper.KeyValue.KeyValueIntString((int)PasswordstateAuthTypes.APIKey, PlugInPasswordstate.Properties.Resources.Properties_Sync_AuthAPIKey));
            // Guarantees a selected item, which GetProperties casts without a null check.
            comboBoxEditAuthentication.SelectedIndex = 0;
        }

        /// <summary>
        /// The getter refreshes m_Properties from the controls and then returns that same instance,
        /// so later edits in the panel still change the object the caller holds.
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
                if (value is PasswordstateSyncProperties)
                {
                    // The incoming object is cloned so edits in the panel never change the
                    // caller's instance until it reads Properties back. Any other type, including
                    // null, starts from default settings.
                    m_OrgProperties = (PasswordstateSyncProperties)((PasswordstateSyncProperties)value).Clone();
                }
                else
                {
                    m_OrgProperties = new PasswordstateSyncProperties();
                }

                // Loads the controls before m_Properties exists as a separate clone, which keeps
                // m_OrgProperties as the loaded state.
                SetProperties(m_OrgProperties);
                m_Properties = (PasswordstateSyncProperties)m_OrgProperties.Clone();
            }
        }

        /// <summary>
        /// Pushes one properties object into every control and rebuilds the working folder set. It
        /// reads props.SyncFolderIds without a null check, so that dictionary must be present.
        /// </summary>
        private void SetProperties(PasswordstateSyncProperties props)
        {
            // Sync type and delete option are stored as combo indexes, so the item order set up by
            // CredSyncHelper must stay in step with these values.
            comboBoxEditType.SelectedIndex = props.SyncType;
            comboBoxEditDeleteObjects.SelectedIndex = (int)props.DeleteOption;
            checkEditFlat.Checked = props.FlatSync;

            // Stores a Guid, which GetProperties accepts alongside an IBaseItem chosen in the
            // popup.
            popupContainerEditCreds.EditValue = props.CredentialsId;

            // The auth type goes in as its int key, matching the KeyValueIntString items added in
            // LocalizeControls.
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAuthentication, (int)props.AuthType);
            textEditApiKey.Text = props.APIKey;

            if (props.SyncFolderIds.Count == 0)
            {
                buttonEditBrowseFolders.Text = PlugInPasswordstate.Properties.Resources.Properties_NoFoldersSelected;
            }
            else
            {
                buttonEditBrowseFolders.Text = string.Format(PlugInPasswordstate.Properties.Resources.Properties_FoldersSelectedCount, props.SyncFolderIds.Count);
            }

            // The label and m_LastSynced both take the stored LastSync value.
            CommonSyncHelper.SetLastSyncLabel(labelLastSync, props.LastSync);
            m_LastSynced = props.LastSync;

            // Copied entry by entry so that folder edits do not write into the dictionary held by
            // m_OrgProperties.
            m_SyncFolderIds = new SerializableDictionary<int, CheckState>();
            foreach (int folderId in props.SyncFolderIds.Keys)
            {
                m_SyncFolderIds.Add(folderId, props.SyncFolderIds[folderId]);
            }

            // Runs last so that the enabled state matches the auth type just loaded.
            CustomizeControls();
        }

        /// <summary>
        /// Creates m_Properties on first use, then overwrites every field from the controls.
        /// LastSync is never touched here.
        /// </summary>
        private void GetProperties()
        {
            // Takes the credential from the popup in one of three forms. An IBaseItem gives its
            // ItemId, a Guid is used as it is, and anything else, null included, gives Guid.Empty.
            if (m_Properties == null)
            {
                m_Properties = new PasswordstateSyncProperties();
            }
            
            //Credential
            if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
            {
                m_Properties.CredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
            }
            else if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is Guid)
            {
                m_Properties.CredentialsId = (Guid)popupContainerEditCreds.EditValue;
            }
            else
            {
                m_Properties.CredentialsId = Guid.Empty;
            }

            // Relies on the authentication combo holding KeyValueIntString items. With the items
            // from LocalizeControls, selecting the second entry gives
            // PasswordstateAuthTypes.APIKey.
            m_Properties.AuthType = (PasswordstateAuthTypes)((CommonUIHelper.KeyValue.KeyValueIntString)comboBoxEditAuthentication.SelectedItem).Key;
            // Both values are stored as plain combo indexes, the reverse of the assignments in
            // SetProperties.
            m_Properties.SyncType = comboBoxEditType.SelectedIndex;
            m_Properties.DeleteOption = (SyncOptions.SyncDeleteOptions)comboBoxEditDeleteObjects.SelectedIndex;
            m_Properties.FlatSync = checkEditFlat.Checked;

            // The shared working dictionary is assigned, not copied, so later folder changes also
            // show up in m_Properties.
            m_Properties.SyncFolderIds = m_SyncFolderIds;

            // The key text is stored whichever auth type is selected.
            m_Properties.APIKey = textEditApiKey.Text;
        }

        /// <summary>
        /// Applies m_ReadOnly and the selected auth type to every input. For example, when the
        /// panel is editable and the ApiKey entry is selected, the key label and text box are
        /// enabled, while the credential label and picker are disabled.
        /// </summary>
        private void CustomizeControls()
        {
            comboBoxEditType.Enabled = !m_ReadOnly;
            comboBoxEditDeleteObjects.Enabled = !m_ReadOnly;

            comboBoxEditAuthentication.Enabled = !m_ReadOnly;
            labelControlAuthentication.Enabled = !m_ReadOnly;

            // The API key fields are enabled only for ApiKey auth, and the credential picker
            // further down only for Windows auth.
            labelControlApiKey.Enabled = !m_ReadOnly && comboBoxEditAuthentication.SelectedIndex == (int)PasswordstateAuthTypes.APIKey;
            textEditApiKey.Enabled = !m_ReadOnly && comboBoxEditAuthentication.SelectedIndex == (int)PasswordstateAuthTypes.APIKey;

            labelType.Enabled = !m_ReadOnly;

            labelCredentials.Enabled = !m_ReadOnly && comboBoxEditAuthentication.SelectedIndex == (int)PasswordstateAuthTypes.Windows;
            popupContainerEditCreds.Enabled = !m_ReadOnly && comboBoxEditAuthentication.SelectedIndex == (int)PasswordstateAuthTypes.Windows;
            checkEditFlat.Enabled = !m_ReadOnly;
            labelDeleteObjects.Enabled = !m_ReadOnly;
            labelControlBrowseFolders.Enabled = !m_ReadOnly;
            // Only the browse button is locked; the text part is always read-only and only shows
            // the folder count.
            buttonEditBrowseFolders.Properties.Buttons[0].Enabled = !m_ReadOnly;
        }

        /// <summary>
        /// Write-only, and it reapplies the enabled states at once, so it can be set before or
        /// after Properties.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }
        #endregion Implementation IPropertiesControl

        #region Implementation IPropertiesItem

        /// <summary>
        /// Get or set BaseItem
        /// </summary>
       public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        /// <summary>
        /// Write-only flag that the host sets for items not yet saved. It is read only by the Sync
        /// button.
        /// </summary>
        public bool CreateItem
        {
            set { m_CreateItem = value; }
        }
        #endregion Implementation IPropertiesItem

        #region Control Events

        private void SimpleButtonCommandLine_Click(object sender, EventArgs e)
        {
            // Needs BaseItem to be set, since its ItemId is passed to the dialog.
            using (var dlg = new SyncCommandLineInfo("Passwordstate", m_BaseItem.ItemId))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Switching auth type flips which credential inputs are enabled, without reading or
        /// storing any values.
        /// </summary>
        private void ComboBoxEditAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Runs a sync for m_BaseItem with the current settings. Freeware licenses stop at once,
        /// and new items are saved first.
        /// </summary>
        private void SimpleButtonSync_Click(object sender, EventArgs e)
        {
            // The license is checked before any save, so a freeware user never triggers one.
            if (ConfigDataAccessor.License.ProdLicType == ProductType.Freeware)
            {
                XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_Freeware_NotAllowed, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A new item must be saved before it can sync. A missing save operator counts as a
            // failed save.
            if (m_CreateItem)
            {
                if (m_SaveOperator == null || !m_SaveOperator.Save(false, false))
                {
                    XtraMessageBox.Show(this, CloudAdminResources.Resources.Sync_SaveFailedDetails, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Read after the save so the sync runs with what is on screen.
            GetProperties();

            // Wait cursor during the blocking sync, restored right after the call returns.
            Cursor.Current = Cursors.WaitCursor;
            Cursor = Cursors.WaitCursor;

            var passwordstateSync = new PasswordstateSync();
            // The final true is passed through to SyncPasswordstate. LastSync is read back from
            // m_Properties afterward, so the new time comes from the object handed in here.
            var result = passwordstateSync.SyncPasswordstate(this, m_BaseItem.ItemId, m_Properties, true);

            Cursor = Cursors.Default;
            Cursor.Current = Cursors.Default;

            // The last-sync label and m_LastSynced change only when the sync reports success.
            if (result)
            {
                m_LastSynced = m_Properties.LastSync;
                CommonSyncHelper.SetLastSyncLabel(labelLastSync, m_Properties.LastSync);
            }
        }

        #endregion Control Events

        #region Designer

        /// <summary>
        /// Disposes components when disposing is true, then lets the base control release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, a five-column, twelve-row TablePanel that holds every input. It also
        /// wires the Sync, Command Line and authentication-change handlers, while the browse-button
        /// handler is added in the constructor. The BeginInit and EndInit calls and the layout
        /// suspension bracket all property setup.
        /// </summary>
        private void InitializeComponent()
        {
            labelGeneral = new LabelControl();
            labelCredentials = new LabelControl();
            labelType = new LabelControl();
            labelOptions = new LabelControl();
            labelDeleteObjects = new LabelControl();
            checkEditFlat = new CheckEdit();
            comboBoxEditDeleteObjects = new ComboBoxEdit();
            simpleButtonSync = new SimpleButton();
            simpleButtonCommandLine = new SimpleButton();
            labelLastSync = new LabelControl();
            popupContainerEditCreds = new PopupContainerEdit();
            tablePanel1 = new TablePanel();
            textEditApiKey = new TextEdit();
            labelControlApiKey = new LabelControl();
            comboBoxEditAuthentication = new ComboBoxEdit();
            labelControlAuthentication = new LabelControl();
            buttonEditBrowseFolders = new ButtonEdit();
            labelControlBrowseFolders = new LabelControl();
            comboBoxEditType = new ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)checkEditFlat.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditApiKey.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAuthentication.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonEditBrowseFolders.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditType.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelGeneral
            // 
            labelGeneral.Appearance.FontSizeDelta = 1;
            labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelGeneral.Appearance.Options.UseFont = true;
            labelGeneral.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(labelGeneral, 0);
            tablePanel1.SetColumnSpan(labelGeneral, 4);
            labelGeneral.Dock = DockStyle.Fill;
            labelGeneral.Location = new System.Drawing.Point(4, 5);
            labelGeneral.Margin = new Padding(3, 3, 3, 3);
            labelGeneral.Name = "labelGeneral";
            tablePanel1.SetRow(labelGeneral, 0);
            labelGeneral.Size = new System.Drawing.Size(1051, 41);
            labelGeneral.TabIndex = 0;
            labelGeneral.Text = "General";
            // 
            // labelCredentials
            // 
            tablePanel1.SetColumn(labelCredentials, 1);
            labelCredentials.Dock = DockStyle.Fill;
            labelCredentials.Location = new System.Drawing.Point(28, 96);
            labelCredentials.Margin = new Padding(3, 3, 3, 3);
            labelCredentials.Name = "labelCredentials";
            tablePanel1.SetRow(labelCredentials, 2);
            labelCredentials.Size = new System.Drawing.Size(243, 30);
            labelCredentials.TabIndex = 2;
            labelCredentials.Text = "Credentials";
            // 
            // labelType
            // 
            tablePanel1.SetColumn(labelType, 1);
            labelType.Dock = DockStyle.Fill;
            labelType.Location = new System.Drawing.Point(28, 216);
            labelType.Margin = new Padding(3, 3, 3, 3);
            labelType.Name = "labelType";
            tablePanel1.SetRow(labelType, 5);
            labelType.Size = new System.Drawing.Size(243, 30);
            labelType.TabIndex = 8;
            labelType.Text = "Type";
            // 
            // labelOptions
            // 
            labelOptions.Appearance.FontSizeDelta = 1;
            labelOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            labelOptions.Appearance.Options.UseFont = true;
            labelOptions.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(labelOptions, 0);
            tablePanel1.SetColumnSpan(labelOptions, 4);
            labelOptions.Dock = DockStyle.Fill;
            labelOptions.Location = new System.Drawing.Point(4, 256);
            labelOptions.Margin = new Padding(3, 3, 3, 3);
            labelOptions.Name = "labelOptions";
            tablePanel1.SetRow(labelOptions, 6);
            labelOptions.Size = new System.Drawing.Size(1051, 41);
            labelOptions.TabIndex = 10;
            labelOptions.Text = "Options";
            // 
            // labelDeleteObjects
            // 
            tablePanel1.SetColumn(labelDeleteObjects, 1);
            labelDeleteObjects.Dock = DockStyle.Fill;
            labelDeleteObjects.Location = new System.Drawing.Point(28, 307);
            labelDeleteObjects.Margin = new Padding(3, 3, 3, 3);
            labelDeleteObjects.Name = "labelDeleteObjects";
            tablePanel1.SetRow(labelDeleteObjects, 7);
            labelDeleteObjects.Size = new System.Drawing.Size(243, 30);
            labelDeleteObjects.TabIndex = 11;
            labelDeleteObjects.Text = "Delete Objects";
            // 
            // checkEditFlat
            // 
            tablePanel1.SetColumn(checkEditFlat, 1);
            tablePanel1.SetColumnSpan(checkEditFlat, 3);
            checkEditFlat.Location = new System.Drawing.Point(28, 348);
            checkEditFlat.Margin = new Padding(3, 3, 3, 3);
            checkEditFlat.Name = "checkEditFlat";
            checkEditFlat.Properties.Caption = "Sync all objects to this folder (flat sync)";
            tablePanel1.SetRow(checkEditFlat, 8);
            checkEditFlat.Size = new System.Drawing.Size(1027, 27);
            checkEditFlat.TabIndex = 13;
            // 
            // comboBoxEditDeleteObjects
            // 
            tablePanel1.SetColumn(comboBoxEditDeleteObjects, 2);
            tablePanel1.SetColumnSpan(comboBoxEditDeleteObjects, 2);
            comboBoxEditDeleteObjects.Dock = DockStyle.Fill;
            comboBoxEditDeleteObjects.Location = new System.Drawing.Point(279, 307);
            comboBoxEditDeleteObjects.Margin = new Padding(3, 3, 3, 3);
            comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditDeleteObjects, 7);
            comboBoxEditDeleteObjects.Size = new System.Drawing.Size(776, 26);
            comboBoxEditDeleteObjects.TabIndex = 12;
            // 
            // simpleButtonSync
            // 
            tablePanel1.SetColumn(simpleButtonSync, 2);
            simpleButtonSync.Dock = DockStyle.Fill;
            simpleButtonSync.Location = new System.Drawing.Point(279, 387);
            simpleButtonSync.Margin = new Padding(3, 3, 3, 3);
            simpleButtonSync.Name = "simpleButtonSync";
            tablePanel1.SetRow(simpleButtonSync, 9);
            simpleButtonSync.Size = new System.Drawing.Size(411, 30);
            simpleButtonSync.TabIndex = 14;
            simpleButtonSync.Text = "Sync";
            simpleButtonSync.Click += SimpleButtonSync_Click;
            // 
            // simpleButtonCommandLine
            // 
            tablePanel1.SetColumn(simpleButtonCommandLine, 3);
            simpleButtonCommandLine.Dock = DockStyle.Fill;
            simpleButtonCommandLine.Location = new System.Drawing.Point(698, 387);
            simpleButtonCommandLine.Margin = new Padding(3, 3, 3, 3);
            simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            tablePanel1.SetRow(simpleButtonCommandLine, 9);
            simpleButtonCommandLine.Size = new System.Drawing.Size(357, 30);
            simpleButtonCommandLine.TabIndex = 15;
            simpleButtonCommandLine.Text = "Command Line";
            simpleButtonCommandLine.Click += SimpleButtonCommandLine_Click;
            // 
            // labelLastSync
            // 
            tablePanel1.SetColumn(labelLastSync, 2);
            tablePanel1.SetColumnSpan(labelLastSync, 2);
            labelLastSync.Location = new System.Drawing.Point(279, 432);
            labelLastSync.Margin = new Padding(3, 3, 3, 3);
            labelLastSync.Name = "labelLastSync";
            tablePanel1.SetRow(labelLastSync, 10);
            labelLastSync.Size = new System.Drawing.Size(64, 19);
            labelLastSync.TabIndex = 16;
            labelLastSync.Text = "Last sync";
            // 
            // popupContainerEditCreds
            // 
            tablePanel1.SetColumn(popupContainerEditCreds, 2);
            tablePanel1.SetColumnSpan(popupContainerEditCreds, 2);
            popupContainerEditCreds.Dock = DockStyle.Fill;
            popupContainerEditCreds.Location = new System.Drawing.Point(279, 96);
            popupContainerEditCreds.Margin = new Padding(3, 3, 3, 3);
            popupContainerEditCreds.Name = "popupContainerEditCreds";
            popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            tablePanel1.SetRow(popupContainerEditCreds, 2);
            popupContainerEditCreds.Size = new System.Drawing.Size(776, 26);
            popupContainerEditCreds.TabIndex = 3;
            // 
            // tablePanel1
            // 
            tablePanel1.AutoScroll = true;
            tablePanel1.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 24F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 37.56F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 62.8F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 54.64F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 24F)});
            tablePanel1.Controls.Add(textEditApiKey);
            tablePanel1.Controls.Add(labelControlApiKey);
            tablePanel1.Controls.Add(comboBoxEditAuthentication);
            tablePanel1.Controls.Add(labelControlAuthentication);
            tablePanel1.Controls.Add(buttonEditBrowseFolders);
            tablePanel1.Controls.Add(labelControlBrowseFolders);
            tablePanel1.Controls.Add(popupContainerEditCreds);
            tablePanel1.Controls.Add(labelLastSync);
            tablePanel1.Controls.Add(simpleButtonCommandLine);
            tablePanel1.Controls.Add(simpleButtonSync);
            tablePanel1.Controls.Add(comboBoxEditDeleteObjects);
            tablePanel1.Controls.Add(comboBoxEditType);
            tablePanel1.Controls.Add(checkEditFlat);
            tablePanel1.Controls.Add(labelDeleteObjects);
            tablePanel1.Controls.Add(labelOptions);
            tablePanel1.Controls.Add(labelType);
            tablePanel1.Controls.Add(labelCredentials);
            tablePanel1.Controls.Add(labelGeneral);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(0, 0);
            tablePanel1.Margin = new Padding(4, 12, 4, 12);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F)});
            tablePanel1.Size = new System.Drawing.Size(1083, 513);
            tablePanel1.TabIndex = 0;
            // 
            // textEditApiKey
            // 
            tablePanel1.SetColumn(textEditApiKey, 2);
            tablePanel1.SetColumnSpan(textEditApiKey, 2);
            textEditApiKey.Location = new System.Drawing.Point(279, 138);
            textEditApiKey.Margin = new Padding(3, 3, 3, 3);
            textEditApiKey.Name = "textEditApiKey";
            tablePanel1.SetRow(textEditApiKey, 3);
            textEditApiKey.Size = new System.Drawing.Size(776, 26);
            textEditApiKey.TabIndex = 20;
            // 
            // labelControlApiKey
            // 
            tablePanel1.SetColumn(labelControlApiKey, 1);
            labelControlApiKey.Dock = DockStyle.Fill;
            labelControlApiKey.Location = new System.Drawing.Point(28, 136);
            labelControlApiKey.Margin = new Padding(3, 3, 3, 3);
            labelControlApiKey.Name = "labelControlApiKey";
            tablePanel1.SetRow(labelControlApiKey, 3);
            labelControlApiKey.Size = new System.Drawing.Size(243, 30);
            labelControlApiKey.TabIndex = 19;
            labelControlApiKey.Text = "API-Key";
            // 
            // comboBoxEditAuthentication
            // 
            tablePanel1.SetColumn(comboBoxEditAuthentication, 2);
            tablePanel1.SetColumnSpan(comboBoxEditAuthentication, 2);
            comboBoxEditAuthentication.Dock = DockStyle.Fill;
            comboBoxEditAuthentication.Location = new System.Drawing.Point(279, 56);
            comboBoxEditAuthentication.Margin = new Padding(3, 3, 3, 3);
            comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
            comboBoxEditAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEditAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditAuthentication, 1);
            comboBoxEditAuthentication.Size = new System.Drawing.Size(776, 26);
            comboBoxEditAuthentication.TabIndex = 18;
            comboBoxEditAuthentication.SelectedIndexChanged += ComboBoxEditAuthentication_SelectedIndexChanged;
            // 
            // labelControlAuthentication
            // 
            tablePanel1.SetColumn(labelControlAuthentication, 1);
            labelControlAuthentication.Dock = DockStyle.Fill;
            labelControlAuthentication.Location = new System.Drawing.Point(28, 56);
            labelControlAuthentication.Margin = new Padding(3, 3, 3, 3);
            labelControlAuthentication.Name = "labelControlAuthentication";
            tablePanel1.SetRow(labelControlAuthentication, 1);
            labelControlAuthentication.Size = new System.Drawing.Size(243, 30);
            labelControlAuthentication.TabIndex = 17;
            labelControlAuthentication.Text = "Authentication";
            // 
            // buttonEditBrowseFolders
            // 
            tablePanel1.SetColumn(buttonEditBrowseFolders, 2);
            tablePanel1.SetColumnSpan(buttonEditBrowseFolders, 2);
            buttonEditBrowseFolders.Dock = DockStyle.Fill;
            buttonEditBrowseFolders.Location = new System.Drawing.Point(279, 176);
            buttonEditBrowseFolders.Margin = new Padding(3, 3, 3, 3);
            buttonEditBrowseFolders.Name = "buttonEditBrowseFolders";
            buttonEditBrowseFolders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            buttonEditBrowseFolders.Properties.ReadOnly = true;
            tablePanel1.SetRow(buttonEditBrowseFolders, 4);
            buttonEditBrowseFolders.Size = new System.Drawing.Size(776, 26);
            buttonEditBrowseFolders.TabIndex = 7;
            // 
            // labelControlBrowseFolders
            // 
            tablePanel1.SetColumn(labelControlBrowseFolders, 1);
            labelControlBrowseFolders.Dock = DockStyle.Fill;
            labelControlBrowseFolders.Location = new System.Drawing.Point(28, 176);
            labelControlBrowseFolders.Margin = new Padding(3, 3, 3, 3);
            labelControlBrowseFolders.Name = "labelControlBrowseFolders";
            tablePanel1.SetRow(labelControlBrowseFolders, 4);
            labelControlBrowseFolders.Size = new System.Drawing.Size(243, 30);
            labelControlBrowseFolders.TabIndex = 4;
            labelControlBrowseFolders.Text = "Sync Passwordlists";
            // 
            // comboBoxEditType
            // 
            tablePanel1.SetColumn(comboBoxEditType, 2);
            tablePanel1.SetColumnSpan(comboBoxEditType, 2);
            comboBoxEditType.Dock = DockStyle.Fill;
            comboBoxEditType.Location = new System.Drawing.Point(279, 216);
            comboBoxEditType.Margin = new Padding(3, 3, 3, 3);
            comboBoxEditType.Name = "comboBoxEditType";
            comboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            comboBoxEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablePanel1.SetRow(comboBoxEditType, 5);
            comboBoxEditType.Size = new System.Drawing.Size(776, 26);
            comboBoxEditType.TabIndex = 9;
            // 
            // FolderSyncPasswordstate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tablePanel1);
            Margin = new Padding(3, 3, 3, 3);
            Name = "FolderSyncPasswordstate";
            Size = new System.Drawing.Size(1083, 513);
            ((System.ComponentModel.ISupportInitialize)checkEditFlat.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditDeleteObjects.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupContainerEditCreds.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditApiKey.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditAuthentication.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonEditBrowseFolders.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditType.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
