/*
 * Provides a dockable quick-connect panel where the user types one or more server names, picks
 * protocol, stored or custom credentials, display place and working profile, and then starts
 * connections through the connection manager. The constructor localizes and fills the combo boxes,
 * wires the Enter-key and popup handlers, and preloads either the first history entry or the
 * default connection's settings through LoadData and FillServerList. On Connect, each
 * space-separated server name goes through GetConnParams, which builds a fresh ConnectionParameter
 * from the default connection plus the current editor values. Popup sizes and the dock layout are
 * kept in the user profile: they are restored when a popup opens or the control loads, and saved
 * on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminDataAccess;
using CloudAdminUI.Dialogs;
using CloudAdminUI.Properties;
using CommonHelper.Helper;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using prileno.vSIT2;
namespace CloudAdminUI.DockControls
{
    public partial class QuickConnectControl : UserControl, IDockControlClose
    {
        /// <summary>
        /// Last parameter set built by GetConnParams; it is replaced on every call, so it reflects
        /// only the most recent server name.
        /// </summary>
        private ConnectionParameter m_ConnParams;
        /// <summary>
        /// Wraps the credentials popup editor. Its PopupEdit is checked so that Enter inside the
        /// open credentials list does not trigger a connect.
        /// </summary>
        private PopupEditTreeListHelper popupCredHelper;
        /// <summary>
        /// Quick-connect settings, read once in the constructor.
        /// </summary>
        private QuickConnectSettings m_QCSettings;
        private IConnectionPanel m_ConnectionPanel;

        #region --- properties ---
        public IConnectionPanel ConnectionPanel { set => m_ConnectionPanel = value; get => m_ConnectionPanel; }
        /// <summary>
        /// Walks up the parent chain from this control until a DockPanel is found or the top is
        /// reached. It returns null when the control is not hosted in a dock panel, and
        /// DockControlClosing then skips saving.
        /// </summary>
        private DockPanel MyDockPanel
        {
            get
            {
                Control parentCtrl = this;
                while (parentCtrl.Parent != null && !(parentCtrl is DockPanel)) { parentCtrl = parentCtrl.Parent; }

                if (parentCtrl is DockPanel myDockPanel) { return myDockPanel; }
                else { return null; }
            }
        }
        #endregion

        #region --- constructors ---
        public QuickConnectControl()
        {
            this.InitializeComponent();
            // LocalizeControls also fills the protocol, display and profile combos, which must
            // hold their items before LoadData applies history values to them.
            this.LocalizeControls();

            m_QCSettings = ConfigDataAccessor.QuickConnectSettings;

            // The custom username and password editors get two Enter handlers. This one runs
            // first, queues the connect and marks the key handled, so the PopupEdit_KeyDown added
            // below skips it.
            this.textEditCustomPassword.KeyDown += TextBoxCustomPassword_KeyDown;
            this.buttonEditCustomUsername.KeyDown += TextBoxCustomPassword_KeyDown;
            this.buttonEditCustomUsername.ButtonClick += this.ButtonEditCustomUsername_ButtonClick;

            this.popupCredHelper = new PopupEditTreeListHelper(this.popupContainerEditCreds);
            this.popupCredHelper.LoadCredentials();
            this.popupCredHelper.PopupEdit.KeyDown += this.PopupEdit_KeyDown;

            this.lookUpEditServername.KeyDown += LookUpEditServername_KeyDown;
            this.lookUpEditServername.EditValueChanged += this.LookUpEditServername_EditValueChanged;

            this.comboBoxEditDisplay.KeyDown += this.PopupEdit_KeyDown;
            this.imageComboBoxEditProtocol.KeyDown += this.PopupEdit_KeyDown;
            this.textEditCustomPassword.KeyDown += this.PopupEdit_KeyDown;
            this.buttonEditCustomUsername.KeyDown += this.PopupEdit_KeyDown;
            // Replaces the designer's OnlyInPopup search mode with the configured one.
            this.lookUpEditServername.Properties.SearchMode = ConfigDataAccessor.QuickConnectSettings.SearchMode;
            this.lookUpEditServername.Popup += this.LookUpEditServername_Popup;
            this.lookUpEditServername.Closed += this.LookUpEditServername_Closed;
            // LoadData comes after the handler wiring because FillServerList calls the edit-value
            // handler to apply the first history entry.
            this.LoadData();
            // Syncs the enabled state of the credential editors to the checkbox, since assigning
            // an unchanged Checked value raises no CheckedChanged.
            this.checkEditCustomCreds_CheckedChanged(null, null);
            // The checkbox shows the inverse of the stored QuickConnectCloseAfterConnect flag.
            // Setting it here fires checkEditCloseAfterConnect_CheckedChanged, which writes the
            // same inverted value back.
            this.checkEditCloseAfterConnect.Checked = !ConfigDataAccessor.InternalSettings.QuickConnectCloseAfterConnect;
            this.HelpRequested += this.QuickConnectControl_HelpRequested;
            this.Load += this.QuickConnectControl_Load;
            this.EnableDisableConnectButton();
        }

        /// <summary>
        /// Stores the server list popup's current size in the profile each time the popup closes,
        /// so the next Popup can restore it.
        /// </summary>
        private void LookUpEditServername_Closed(object sender, ClosedEventArgs e)
        {
            ProfileAccessor.Profile.QuickConnectServer = this.lookUpEditServername.GetPopupEditForm().Size;
        }

        private void LookUpEditServername_Popup(object sender, EventArgs e)
        {
            // A zero width or height means no size was stored yet, so the default popup size
            // stays.
            if (ProfileAccessor.Profile.QuickConnectServer.Width > 0 && ProfileAccessor.Profile.QuickConnectServer.Height > 0)
            { this.lookUpEditServername.GetPopupEditForm().Size = ProfileAccessor.Profile.QuickConnectServer; }
        }

        /// <summary>
        /// Shared Enter handler for the display, protocol, credentials and custom credential
        /// editors. It skips keys that are already handled and ignores Enter while the credentials
        /// popup is open. The key is marked handled even when the Connect button is disabled, so
        /// Enter is consumed either way.
        /// </summary>
        private void PopupEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Handled && !this.popupCredHelper.PopupEdit.IsPopupOpen && e.KeyCode == Keys.Enter)
            {
                if (this.simpleButtonConnect.Enabled)
                {
                    this.simpleButtonConnect_Click(null, null);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter in the server name connects, unless the history list is open (Enter then picks
        /// the entry).
        /// </summary>
        private void LookUpEditServername_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.lookUpEditServername.IsPopupOpen && e.KeyCode == Keys.Enter)
            {
                if (this.simpleButtonConnect.Enabled)
                {
                    this.simpleButtonConnect_Click(null, null);
                }
                e.Handled = true;
            }
        }

        private void LookUpEditServername_EditValueChanged(object sender, EventArgs e)
        {
            // ItemIndex below zero with the popup open means the typed text matches no history
            // entry. The popup is closed and only the button state is refreshed, leaving the other
            // editors unchanged.
            if (this.lookUpEditServername.ItemIndex < 0 && this.lookUpEditServername.IsPopupOpen)
            {// Filter zugeklappt und nur noch Text da
                this.lookUpEditServername.CancelPopup();
                this.EnableDisableConnectButton();
                return;
            }

            // A ChangingEventArgs carries the chosen history item (FillServerList builds one to apply
            // the first entry's settings); otherwise the item is the editor's value, the picked record.
            if (e is ChangingEventArgs || this.lookUpEditServername.EditValue is QuickConnectItem)
            {
                // Applies the chosen entry to the other editors in turn: protocol, stored
                // credentials id, custom credentials and display place.
                if ((e is ChangingEventArgs cea ? cea.NewValue : this.lookUpEditServername.EditValue) is QuickConnectItem quickconnectItem)
                {
                    ProtocolsHelper.SetProtocolIndexInComboBox(this.imageComboBoxEditProtocol, quickconnectItem.Protocol);
                    this.popupContainerEditCreds.EditValue = quickconnectItem.CredentialsId;
                    // The stored custom password is Base64 text of the encrypted bytes; it is
                    // decoded and decrypted back to clear text to refill the password box. Setting
                    // Checked raises checkEditCustomCreds_CheckedChanged, which toggles the
                    // credential editors.
                    if (!String.IsNullOrEmpty(quickconnectItem.CustomUsername) || !String.IsNullOrEmpty(quickconnectItem.CustomPassword))
                    {
                        this.textEditCustomPassword.Text = vSecureIT2.GetClearTextPassword(Convert.FromBase64String(quickconnectItem.CustomPassword));
                        this.buttonEditCustomUsername.Text = quickconnectItem.CustomUsername;
                        this.checkEditCustomCreds.Checked = true;
                    }
                    else { this.checkEditCustomCreds.Checked = false; }

                    // Negative places clamp to index 0, the first display entry added in
                    // LocalizeControls. Other values are used directly as the index, so place 2
                    // selects the third entry.
                    int connPlace = (int)quickconnectItem.ConnectionPlace;
                    if (connPlace < 0) { connPlace = 0; }
                    this.comboBoxEditDisplay.SelectedIndex = connPlace;
                }
            }
            this.EnableDisableConnectButton();
        }

        /// <summary>
        /// Restores the credentials popup size saved by DockControlClosing, but only if both
        /// dimensions are positive.
        /// </summary>
        private void QuickConnectControl_Load(object sender, EventArgs e)
        {
            if (ProfileAccessor.Profile.QuickConnectCreds.Width > 0 && ProfileAccessor.Profile.QuickConnectCreds.Height > 0)
            { this.popupContainerEditCreds.Properties.PopupFormSize = ProfileAccessor.Profile.QuickConnectCreds; }
        }

        /// <summary>
        /// Opens AddCredentialsForm, prefilled with the custom username and password text, only for
        /// an ellipsis-kind button. The dialog's result is not read here.
        /// </summary>
        private void ButtonEditCustomUsername_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                using (AddCredentialsForm addForm = new AddCredentialsForm(this.buttonEditCustomUsername.Text, this.textEditCustomPassword.Text))
                {
                    addForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// KeyValue 13 is Enter. The connect is queued with BeginInvoke so it runs after the
        /// current key event finishes. Exceptions thrown by that later connect happen outside this
        /// try block.
        /// </summary>
        private void TextBoxCustomPassword_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyValue == 13 && this.simpleButtonConnect.Enabled)
                {
                    this.BeginInvoke(new Action(() => { this.simpleButtonConnect_Click(null, null); }));
                    e.Handled = true;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Replaces the designer texts with resource strings and fills the protocol, display and
        /// profile lists.
        /// </summary>
        private void LocalizeControls()
        {
            this.Text = Properties.Resources.QuickConnectDialog_Title;
            this.labelServerName.Text = CloudAdminResources.Resources.QuickConnectDialog_LabelServerName;
            this.labelProtocol.Text = CloudAdminResources.Resources.QuickConnectDialog_LabelProtocol;
            this.labelCred.Text = CloudAdminResources.Resources.QuickConnectDialog_LabelCred;
            this.labelDisplay.Text = CloudAdminResources.Resources.QuickConnectDialog_LabelDisplay;
            this.simpleButtonFullConnProps.Text = CloudAdminResources.Resources.QuickConnectDialog_ButtonUseConnectionDialog;
            this.simpleButtonConnect.Text = CloudAdminResources.Resources.QuickConnectDialog_ButtonConnect;
            this.checkEditCloseAfterConnect.Text = CloudAdminResources.Resources.QuickConnectDialog_CloseAfterConnect;

            this.checkEditCustomCreds.Text = Properties.Resources.QuickConnectDialog_UseCustomCreds;
            this.labelCustomUsername.Text = Properties.Resources.QuickConnectDialog_CustomUsername;
            this.labelCustomPassword.Text = Properties.Resources.QuickConnectDialog_CustomPassword;
            this.buttonEditCustomUsername.Properties.Buttons[0].ToolTip = Properties.Resources.QuickConnect_AddToCredentials;

            this.labelControlProfile.Text = Properties.Resources.QuickConnect_Label_WorkingProfile;

            ProtocolsHelper.SetProtocolsImageComboBoxItems(this.imageComboBoxEditProtocol, false);
            this.imageComboBoxEditProtocol.SelectedIndex = 0;

            // The order of the display entries matters. GetConnParams casts the selected index
            // straight to ConnectionPlace, and simpleButtonFullConnProps_Click treats index 2 as
            // the tab view.
            this.comboBoxEditDisplay.Properties.Items.Clear();
            this.comboBoxEditDisplay.Properties.Items.Add(CloudAdminResources.Resources.QuickConnect_Display_Fullscreen);
            this.comboBoxEditDisplay.Properties.Items.Add(CloudAdminResources.Resources.QuickConnect_Display_Window);
            this.comboBoxEditDisplay.Properties.Items.Add(CloudAdminResources.Resources.QuickConnect_Display_TabView);

            List<WorkingProfileSettings> list = ConfigDataAccessor.WorkingProfileSettings;
            // Sorts with WorkingProfileSettings' default comparison, so profiles appear in that
            // order after the none entry.
            list.Sort();

            // A leading entry with Guid.Empty stands for no working profile; GetConnParams passes
            // its Id through as WorkingProfileId.
            this.comboBoxEditProfile.Properties.Items.Add(new WorkingProfileSettings { Name = CloudAdminResources.Resources.ComboBox_None, Id = Guid.Empty });
            foreach (WorkingProfileSettings item in list) { this.comboBoxEditProfile.Properties.Items.Add(item); }
            this.comboBoxEditProfile.SelectedIndex = 0;

        }

        /// <summary>
        /// Reloads the credential tree, clears the credential choice, then refills the server
        /// history. The clear comes first so that the history entry or the default connection can
        /// set the credentials afterwards.
        /// </summary>
        public void LoadData()
        {
            popupCredHelper.LoadCredentials();
            popupContainerEditCreds.EditValue = Guid.Empty;
            FillServerList();
        }
        private void QuickConnectControl_HelpRequested(object sender, HelpEventArgs hlpevent) => HelpFileCaller.OpenHelpTopic(HelpTopicIds.QuickConnect);

        /// <summary>
        /// Returns the number of history entries loaded, or 0 when history saving is off or the
        /// list is empty.
        /// </summary>
        private int FillServerList()
        {
            List<QuickConnectItem> resultList = null;

            // With history saving off, the data source becomes null and the lookup has no entries.
            if (ConfigDataAccessor.QuickConnectSettings.SaveQuickConnectHistory)
            { resultList = ConfigDataAccessor.InternalSettings.QuickConnectItems; }

            this.lookUpEditServername.Properties.DataSource = resultList;

            if (resultList == null || resultList.Count == 0)
            {
                // With no history, protocol, credentials and display come from the default
                // connection's parameters instead.
                ConnectionParameter connParams = new ConnectionParameter(GlobalIds.ID_DEFAULT_CONNECTION);

                ProtocolsHelper.SetProtocolIndexInComboBox(this.imageComboBoxEditProtocol, connParams.ConnectionProperties.Protocol);
                if (connParams.ConnectionCredentialsProperties != null) { this.popupContainerEditCreds.EditValue = connParams.ConnectionCredentialsProperties.CredentialsId; }
                if (connParams.DisplayProperties != null)
                {
                    int connPlace = (int)connParams.DisplayProperties.ConnectionPlace;
                    if (connPlace < 0) { connPlace = 0; }
                    this.comboBoxEditDisplay.SelectedIndex = connPlace;
                }
                return 0;
            }
            else
            {
                // Selects the first history entry and calls the change handler directly with a
                // ChangingEventArgs carrying it, so its settings reach the other editors.
                this.lookUpEditServername.EditValue = resultList[0];
                var args = new ChangingEventArgs(String.Empty, resultList[0]);
                this.LookUpEditServername_EditValueChanged(null, args);
                return resultList.Count;
            }
        }



        /// <summary>
        /// Builds a fresh ConnectionParameter for one server name. It starts from the default
        /// connection and overlays credentials, destination, port, protocol, display place and
        /// working profile taken from the editors. The result is also stored in m_ConnParams.
        /// </summary>
        private ConnectionParameter GetConnParams(string servername)
        {
            m_ConnParams = new ConnectionParameter(GlobalIds.ID_DEFAULT_CONNECTION);

            if (this.checkEditCustomCreds.Checked)
            {
                // For custom credentials, DomainUserHelper splits the username text into user and
                // domain, and vSecureIT2 encrypts the password before it is stored.
                m_ConnParams.CredentialsParameter = new CredentialsParameter();
                m_ConnParams.CredentialsParameter.BaseItem = new CloudAdminAPI.DataObjects.BaseItem() { Private = false };
                m_ConnParams.CredentialsParameter.CredentialsProperties = new CredentialsProperties()
                {
                    Username = DomainUserHelper.GetUsernameFromDomainUsername(this.buttonEditCustomUsername.Text),
                    Domain = DomainUserHelper.GetDomainFromDomainUsername(this.buttonEditCustomUsername.Text),
                    Password = vSecureIT2.SetClearTextPassword(this.textEditCustomPassword.Text),
                    AlwaysPromptForPassword = false
                };
            }
            else
            {
                // EditValue may hold either a credential item or its Guid; anything else leaves
                // Guid.Empty.
                Guid credId = Guid.Empty;
                if (this.popupContainerEditCreds.EditValue != null)
                {
                    if (this.popupContainerEditCreds.EditValue is CloudAdminAPI.Interfaces.IBaseItem cred) { credId = cred.ItemId; }
                    else if (this.popupContainerEditCreds.EditValue is Guid g) { credId = g; }
                }

                var baseItem = DataAccessor.BaseItemGet(credId);
                // Credentials are attached only when the id resolves to a Credential node.
                // Otherwise the default connection's credential settings stay as they were.
                if (baseItem != null && baseItem.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Credential)
                {
                    m_ConnParams.CredentialsParameter = StandardItemHelper.GetCredentials(credId);
                    if (m_ConnParams.ConnectionCredentialsProperties == null) { m_ConnParams.ConnectionCredentialsProperties = new AssignedCredentialsProperties(); }
                    m_ConnParams.ConnectionCredentialsProperties.CredentialsId = credId;
                }
            }

            // Marks the item with the quick-connect id instead of the default connection's id.
            m_ConnParams.BaseItem.ItemId = GlobalIds.ID_FOR_QUICKCONNECT;

            // Analyse des Serverstrings
            string servernameString = servername;
            string serverName;
            string port = string.Empty;

            if (servernameString != string.Empty)
            {
                int trennpos = servernameString.LastIndexOf(':');
                int urlpos = servernameString.LastIndexOf("//");

                if (trennpos == (urlpos - 1)) { serverName = servernameString; }
                else if (trennpos < 0 || (trennpos < servernameString.Length - 1 && !Int32.TryParse(servernameString.Substring(trennpos + 1), out _))) { serverName = servernameString; }
                else
                {
                    serverName = servernameString.Substring(0, trennpos);
                    port = servernameString.Substring(trennpos + 1);
                }
            }
            else { serverName = servernameString; }

            // The protocol is read from the selected item's IConnectionProtocol value, not from
            // the combo index.
            CloudAdminAPI.DataObjects.ConnectionProtocols protocol = ((CloudAdminAPI.Interfaces.IConnectionProtocol)((ImageComboBoxItem)this.imageComboBoxEditProtocol.SelectedItem).Value).Protocol;

            m_ConnParams.BaseItem.Text = serverName;
            m_ConnParams.BaseItem.ImageId = CloudAdminAPI.BaseIds.ImageIds.Connection;

            if (m_ConnParams.ConnectionProperties == null) { m_ConnParams.ConnectionProperties = new CloudAdminCommon.DataObjects.ConnectionProperties(); }

            m_ConnParams.ConnectionProperties.Destination = serverName;
            m_ConnParams.Protocol = protocol;
            m_ConnParams.ConnectionProperties.Protocol = protocol;

            if (m_ConnParams.DisplayProperties == null) { m_ConnParams.DisplayProperties = new CloudAdminCommon.DataObjects.DisplayProperties(); }

            // With no display selection (index -1), Window is used.
            if (this.comboBoxEditDisplay.SelectedIndex < 0)
            {
                m_ConnParams.ConnPlace = CloudAdminAPI.DataObjects.ConnectionPlace.Window;
                m_ConnParams.DisplayProperties.ConnectionPlace = CloudAdminAPI.DataObjects.ConnectionPlace.Window;
            }
            else
            {
                m_ConnParams.ConnPlace = (CloudAdminAPI.DataObjects.ConnectionPlace)this.comboBoxEditDisplay.SelectedIndex;
                m_ConnParams.DisplayProperties.ConnectionPlace = (CloudAdminAPI.DataObjects.ConnectionPlace)this.comboBoxEditDisplay.SelectedIndex;
            }

            // The port text already passed Int32.TryParse during parsing, so this Parse receives a
            // valid integer.
            if (port != string.Empty) { m_ConnParams.Port = Int32.Parse(port); }

            // The leading none entry yields Guid.Empty here.
            if (this.comboBoxEditProfile.SelectedItem != null) { m_ConnParams.WorkingProfileId = ((WorkingProfileSettings)this.comboBoxEditProfile.SelectedItem).Id; }

            m_ConnParams.QuickConnect = true;
            // CustomPort mirrors Port, which is either the parsed port or, when none was given,
            // the default connection's port.
            m_ConnParams.CustomPort = m_ConnParams.Port;

            return m_ConnParams;
        }

        /// <summary>
        /// Connect is enabled while the server editor has text or a selected entry.
        /// </summary>
        private void EnableDisableConnectButton() => this.simpleButtonConnect.Enabled = !String.IsNullOrEmpty(this.lookUpEditServername.Text) || this.lookUpEditServername.EditValue != null;

        /// <summary>
        /// Clears the server text and the history list, and returns credentials, protocol and
        /// display to their first choices.
        /// </summary>
        public void ResetHistory()
        {
            this.popupContainerEditCreds.EditValue = Guid.Empty;
            this.imageComboBoxEditProtocol.SelectedIndex = 0;
            this.comboBoxEditDisplay.SelectedIndex = 0;
            this.lookUpEditServername.Text = String.Empty;
            this.lookUpEditServername.Properties.DataSource = null;
        }

        /// <summary>
        /// Custom and stored credentials exclude each other. Checking the box disables the
        /// credential picker and enables the username editor, password editor and add button;
        /// unchecking does the reverse.
        /// </summary>
        private void checkEditCustomCreds_CheckedChanged(object sender, EventArgs e)
        {
            this.labelCred.Enabled = !this.checkEditCustomCreds.Checked;
            this.popupContainerEditCreds.Enabled = !this.checkEditCustomCreds.Checked;
            this.buttonEditCustomUsername.Properties.Buttons[0].Enabled = this.checkEditCustomCreds.Checked;
            this.labelCustomUsername.Enabled = this.checkEditCustomCreds.Checked;
            this.labelCustomPassword.Enabled = this.checkEditCustomCreds.Checked;
            this.buttonEditCustomUsername.Enabled = this.checkEditCustomCreds.Checked;
            this.textEditCustomPassword.Enabled = this.checkEditCustomCreds.Checked;
        }

        /// <summary>
        /// Stores the inverse of the checkbox, matching the inversion in the constructor. The
        /// settings object is fetched, changed and assigned back through the accessor.
        /// </summary>
        private void checkEditCloseAfterConnect_CheckedChanged(object sender, EventArgs e)
        {
            var settings = ConfigDataAccessor.InternalSettings;
            settings.QuickConnectCloseAfterConnect = !this.checkEditCloseAfterConnect.Checked;
            ConfigDataAccessor.InternalSettings = settings;
        }

        /// <summary>
        /// Splits the trimmed text at single spaces and connects once per token with the same
        /// editor settings. For example, "srv1 srv2:3390" opens two connections, the second on port
        /// 3390. If close-after-connect is checked, the panel closes only after all connections
        /// have been requested.
        /// </summary>
        private void simpleButtonConnect_Click(object sender, EventArgs e)
        {
            var args = this.lookUpEditServername.Text.Trim().Split(' ');

            foreach (var arg in args)
            {
                var connParams = GetConnParams(arg);
                // With custom credentials, the server name and username are also passed on with
                // each connection.
                if (this.checkEditCustomCreds.Checked)
                {
                    connParams.UseCustomCredsInQuickConnect = true;
                    connParams.CustomCredsServerName = arg;
                    connParams.CustomCredsUserName = buttonEditCustomUsername.Text;
                }

                ConnectionManagerAccessor.ConnectionManager.Connect(connParams, new ConnectionOptions() { Place = connParams.ConnPlace, SetPlace = true }, null);
            }

            if (this.checkEditCloseAfterConnect.Checked) { DesktopAccessor.DesktopInterface.CloseQuickConnect(); }
        }

        private void simpleButtonFullConnProps_Click(object sender, EventArgs e)
        {

            // Opens the full properties dialog with no base item, prefilled from the quick-connect
            // editors. The panel closes only when the dialog returns OK and close-after-connect is
            // checked.
            using (CustomPropertiesDialog dlg = new CustomPropertiesDialog((CloudAdminAPI.Interfaces.IBaseItem)null, null))
            {
                Guid credId = Guid.Empty;
                if (this.popupContainerEditCreds.EditValue != null)
                {
                    if (this.popupContainerEditCreds.EditValue is CloudAdminAPI.Interfaces.IBaseItem cred) { credId = cred.ItemId; }
                    else if (this.popupContainerEditCreds.EditValue is Guid g) { credId = g; }
                }

                // Here the protocol is cast from the combo index, whereas GetConnParams reads the
                // item's value. Display index 2, the tab view entry, is passed as a separate flag.
                dlg.SetQuickConnectInfo(this.lookUpEditServername.Text, (CloudAdminAPI.DataObjects.ConnectionProtocols)this.imageComboBoxEditProtocol.SelectedIndex, (this.comboBoxEditDisplay.SelectedIndex < 0 ? CloudAdminAPI.DataObjects.ConnectionPlace.Window : (CloudAdminAPI.DataObjects.ConnectionPlace)this.comboBoxEditDisplay.SelectedIndex), this.comboBoxEditDisplay.SelectedIndex == 2, credId);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (this.checkEditCloseAfterConnect.Checked) { DesktopAccessor.DesktopInterface.CloseQuickConnect(); }
                }
            }
        }

        /// <summary>
        /// Runs only when the control is hosted in a DockPanel. It saves the credentials popup size
        /// when its form exists, then the dock panel layout, then writes the profile.
        /// </summary>
        public void DockControlClosing()
        {
            var myDock = this.MyDockPanel;
            if (myDock != null)
            {
                if (this.popupContainerEditCreds.GetPopupEditForm() != null) ProfileAccessor.Profile.QuickConnectCreds = this.popupContainerEditCreds.GetPopupEditForm().DesktopBounds.Size;
                ProfileAccessor.Profile.QuickConnectWindow = WindowsFormPropertiesHelper.SaveDockPanelProperties(myDock);
                ProfileAccessor.SaveProfile();
            }
        }

        /// <summary>
        /// Disposes the designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
