/*
 * Lets the user pick a destination from the quick-connect history or type one or more server
 * names, then choose a protocol, credential, CyberArk account, connection component, command line
 * and display place, and turns each entered name into a ConnectionParameter that it hands to the
 * connection manager. The constructor localizes and fills the fixed lists, loads the credential
 * tree and the history, and wires the events. The account list is loaded on Load, either from the
 * configured cache or from the CyberArk API through a lazily created CyberArkSync, which logs on
 * only when the shared token in CyberArkCacheAccessor is empty. The popup sizes of the three
 * lookups are kept in the user profile, saved on close and restored on open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminResources;
using CloudAdminAPI;
using CloudAdminAPI.Access;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;

namespace PlugInCyberArk.Controls
{
    /// <summary>
    /// User control for quick connect
    /// </summary>
    public partial class PAMQuickConnectControl : UserControl, IDockControlClose
    {
        private IConnectionPanel m_ConnectionPanel;
        public IConnectionPanel ConnectionPanel { get => m_ConnectionPanel; set => m_ConnectionPanel = value; }

        /// <summary>
        /// Rebuilt from scratch by every GetConnParams call, so it only ever holds the parameter
        /// built for the last server name.
        /// </summary>
        private ConnectionParameter m_ConnParams = null;
        /// <summary>
        /// Set in the constructor; the other methods read ConfigDataAccessor.QuickConnectSettings
        /// directly.
        /// </summary>
        private QuickConnectSettings m_QCSettings;

        /// <summary>
        /// Stays null until InitCyberarkHelper first needs the API; after that the same instance is
        /// reused.
        /// </summary>
        private CyberArkSync m_CyberarkApi;

        // Used to show the available credentials for the accounts
        private PopupEditTreeListHelper popupCredHelper;

        /// <summary>
        /// The dock panel that hosts this control, if any
        /// </summary>
        private DockPanel MyDockPanel
        {
            get
            {
                Control control = this;
                // Walks up from this control through its parents and stops at the first DockPanel
                // or at the top of the chain; if the top control is not a DockPanel, the result is
                // null.
                while (control.Parent != null && !(control is DockPanel))
                    control = control.Parent;
                return control as DockPanel;
            }
        }

        public PAMQuickConnectControl()
        {
            InitializeComponent();
            // Must run before LoadData, because it fills the protocol and display items whose
            // indices FillServerList and the server handler then select.
            LocalizeControls();
            m_QCSettings = ConfigDataAccessor.QuickConnectSettings;
            // The credential tree is loaded before LoadData, because picking a history entry sets
            // the credential editor's value.
            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);
            popupCredHelper.LoadCredentials();
            // Enter from credential popup box
            popupCredHelper.PopupEdit.KeyDown += PopupEdit_KeyDown;
            // Enter from servername box
            lookUpEditServername.KeyDown += LookUpEditServername_KeyDown;
            // Subscribed before LoadData; FillServerList also calls this handler directly for the
            // first history entry.
            lookUpEditServername.EditValueChanged += LookUpEditServername_EditValueChanged;
            // Overrides the AutoComplete search mode set in the designer with the configured mode.
            lookUpEditServername.Properties.SearchMode = ConfigDataAccessor.QuickConnectSettings.SearchMode;
            lookUpEditServername.Popup += LookUpEditServername_Popup;
            lookUpEditServername.Closed += LookUpEditServername_Closed;

            // Buttons[1] is the glyph button added in the designer after the combo button; it
            // becomes the refresh button that Properties_ButtonClick handles.
            lookUpEditAccounts.Properties.Buttons[1].ImageOptions.SvgImage = SvgImages.Refresh;
            lookUpEditAccounts.Properties.Buttons[1].ToolTip = Resources.ButtonRefreshTooltip;
            lookUpEditAccounts.Properties.ButtonClick += Properties_ButtonClick;
            lookUpEditAccounts.Popup += LookUpEditAccounts_Popup;
            lookUpEditAccounts.Closed += LookUpEditAccounts_Closed;
            lookUpEditAccounts.EditValueChanged += LookUpEditAccounts_EditValueChanged;

            lookUpEditComponents.Popup += LookUpEditComponents_Popup;
            lookUpEditComponents.Closed += LookUpEditComponents_Closed;

            // Binds the history and, if there is one, preselects its first entry, which fills
            // protocol, credential and display.
            LoadData();

            // The check box shows the inverse of the stored setting, and its CheckedChanged
            // handler writes the inverse back. Example: stored false gives Checked = true, which
            // raises the handler, and it stores !true = false again. Stored true leaves Checked
            // false, so no event is raised.
            checkEditCloseAfterConnect.Checked = !ConfigDataAccessor.InternalSettings.QuickConnectCloseAfterConnect;
            HelpRequested += QuickConnectControl_HelpRequested;
            // Loading the account list is deferred to Load, so a CyberArk logon or API call does
            // not happen during construction.
            Load += QuickConnectControl_Load;
            // Sets the button state after LoadData, which may already have selected a history
            // entry.
            EnableDisableConnectButton();
        }

        private void PopupEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter connects only while the credential popup is closed; while it is open, the key
            // goes to the popup. Once the popup is closed, Enter is marked handled even when the
            // button is disabled.
            if (!popupCredHelper.PopupEdit.IsPopupOpen && e.KeyCode == Keys.Return)
            {
                if (simpleButtonConnect.Enabled)
                    simpleButtonConnect_Click(null, null);
                e.Handled = true;
            }
        }

        private void LookUpEditAccounts_EditValueChanged(object sender, EventArgs e)
        {
            // Only with the extended account API does choosing an account reload the component
            // list. Otherwise the list keeps the configured connectors set in LocalizeControls.
            if (CyberArkConfigDataAccessor.CyberArkEnvSettings.UseExtendedAccountAPI)
            {
                if (lookUpEditAccounts.EditValue == null)
                    return;
                // If the logon fails, the previous component list stays bound.
                if (InitCyberarkHelper() == false)
                    return;

                // EditValue is the account's "id" field, the ValueMember set in the designer.
                ExtendedAccountProps accProps = m_CyberarkApi.GetExtendedAccountProperties((string)lookUpEditAccounts.EditValue);
                if (accProps != null)
                {
                    // Replaces the component list with the selected account's components; a null
                    // result leaves the old list in place.
                    lookUpEditComponents.Properties.DataSource = accProps.ConnectionComponents;
                }
            }
        }

        #region LookUpEditServername

        private void LookUpEditServername_Closed(object sender, ClosedEventArgs e)
        {
            // Speichern der Popup-Size
            ProfileAccessor.Profile.QuickConnectServer = lookUpEditServername.GetPopupEditForm().Size;
        }

        /// <summary>
        /// The saved size is used only when both width and height are positive, so an empty profile
        /// size leaves the editor's own popup size. The same rule applies to the account and
        /// component lookups below.
        /// </summary>
        private void LookUpEditServername_Popup(object sender, EventArgs e)
        {
            // setzen der Popup-Size
            if (ProfileAccessor.Profile.QuickConnectServer.Width > 0 && ProfileAccessor.Profile.QuickConnectServer.Height > 0)
                lookUpEditServername.GetPopupEditForm().Size = ProfileAccessor.Profile.QuickConnectServer;
        }

        /// <summary>
        /// Call when seleted item is changed.
        /// Setzen der anderen Felder je nach Auswahl
        /// </summary>
        private void LookUpEditServername_EditValueChanged(object sender, EventArgs e)
        {
            // When the typed text matches no history entry while the list is open, the list is
            // closed so that typing continues as free text.
            if (lookUpEditServername.ItemIndex < 0 && lookUpEditServername.IsPopupOpen)
            {
                lookUpEditServername.CancelPopup();
                EnableDisableConnectButton();
                return;
            }
            // validate edit
            ChangingEventArgs changingEventArgs = e as ChangingEventArgs;
            // ChangingEventArgs carries the chosen history item. With any other args, the item is
            // taken from the editor's value, which is the picked history record.
            if (changingEventArgs != null || lookUpEditServername.EditValue is QuickConnectItem)
            {
                // FillServerList passes ChangingEventArgs with the item. After a user pick, the
                // item is the EditValue itself. Typed free text is accepted as a new value that is
                // not a QuickConnectItem, so the other fields are left as they are.
                QuickConnectItem quickConnectItem = changingEventArgs != null ? changingEventArgs.NewValue as QuickConnectItem : lookUpEditServername.EditValue as QuickConnectItem;
                if (quickConnectItem != null)
                {
                    ProtocolsHelper.SetProtocolIndexInComboBox(imageComboBoxEditProtocol, quickConnectItem.Protocol);
                    popupContainerEditCreds.EditValue = quickConnectItem.CredentialsId;
                    // The place is used as an index into the display items, in the order added in
                    // LocalizeControls: 0 full screen, 1 window, 2 tab view. A negative value such
                    // as -1 becomes 0.
                    int displayIndex = (int)quickConnectItem.ConnectionPlace;
                    if (displayIndex < 0)
                        displayIndex = 0;
                    comboBoxEditDisplay.SelectedIndex = displayIndex;
                }
            }
            EnableDisableConnectButton();
        }
        #endregion

        private void LookUpEditAccounts_Closed(object sender, ClosedEventArgs e)
        {
            // Speichern der Popup-Size
            ProfileAccessor.Profile.CyberarkAccounts = lookUpEditAccounts.GetPopupEditForm().Size;
        }

        private void LookUpEditAccounts_Popup(object sender, EventArgs e)
        {
            // setzen der Popup-Size
            if (ProfileAccessor.Profile.CyberarkAccounts.Width > 0 && ProfileAccessor.Profile.CyberarkAccounts.Height > 0)
                lookUpEditAccounts.GetPopupEditForm().Size = ProfileAccessor.Profile.CyberarkAccounts;
        }

        private void LookUpEditComponents_Closed(object sender, ClosedEventArgs e)
        {
            // Speichern der Popup-Size
            ProfileAccessor.Profile.CyberarkComponents = lookUpEditComponents.GetPopupEditForm().Size;
        }

        private void LookUpEditComponents_Popup(object sender, EventArgs e)
        {
            // setzen der Popup-Size
            if (ProfileAccessor.Profile.CyberarkComponents.Width > 0 && ProfileAccessor.Profile.CyberarkComponents.Height > 0)
                lookUpEditComponents.GetPopupEditForm().Size = ProfileAccessor.Profile.CyberarkComponents;
        }

        private void Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the glyph (refresh) button reloads; the combo button just opens the list.
            // Refresh always asks the API, even when caching is on.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                // If this fails, FillAccountsList below rebinds whatever list was already cached.
                LoadAccountsListFromApi();
                // Refresh display
                FillAccountsList();
            }
        }

        /// <summary>
        /// The token is shared through CyberArkCacheAccessor. A logon is attempted only when it is
        /// empty, and the method returns false if it is still empty afterwards, so every caller
        /// stops there.
        /// </summary>
        private bool InitCyberarkHelper()
        {
            if (m_CyberarkApi == null)
            {
                m_CyberarkApi = new CyberArkSync(this);
            }
            if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
            {
                m_CyberarkApi.LogonCyberArk();
            }
            if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
            {
                // still null, logon failed
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// load the accounts into the control
        /// </summary>
        private void FillAccountsList()
        {
            // Binds the shared cached list as it stands, including null if nothing was loaded.
            lookUpEditAccounts.Properties.DataSource = CyberArkCacheAccessor.Accounts;
        }

        /// <summary>
        /// load the account list into the the cached data
        /// </summary>
        private void LoadAccountsList()
        {
            // With caching on, the stored list is used and the API is not contacted at load.
            // Without caching, every load queries the API.
            if (CyberArkConfigDataAccessor.CyberArkAccessSettings.CacheAccountsList)
            {
                CyberArkCacheAccessor.Accounts = CyberArkConfigDataAccessor.CyberArkAccountList;
            }
            else
            {
                LoadAccountsListFromApi();
            }
        }

        /// <summary>
        /// load the account list from the gui-api.
        /// </summary>
        private void LoadAccountsListFromApi()
        {
            if (InitCyberarkHelper() == false)
                return;

            List<AccountValue> accounts = m_CyberarkApi.GetAccounts(CyberArkConfigDataAccessor.CyberArkAccessSettings.AccountsFilter);
            // A null result shows an error message and keeps the previously cached accounts. Any
            // non-null list, even an empty one, replaces the cache.
            if (accounts == null)
            {
                MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Properties.Resources.NoAccountsFound);
                return;
            }
            else
            {
                CyberArkCacheAccessor.Accounts = accounts;
                if (CyberArkConfigDataAccessor.CyberArkAccessSettings.CacheAccountsList)
                {
                    // store them in our cache
                    CyberArkConfigDataAccessor.CyberArkAccountList = accounts;
                }
            }
        }

        private void QuickConnectControl_Load(object sender, EventArgs e)
        {
            // The cache is filled first, then bound to the lookup.
            LoadAccountsList();
            FillAccountsList();
        }

        #region localizeControls
        /// <summary>
        /// Localize the text of the controls
        /// </summary>
        private void LocalizeControls()
        {
            this.Text = Properties.Resources.Cyberark_PAM_QuickConnect;
            labelControlDestination.Text = Properties.Resources.QuickConnectDialog_LabelDestination;
            labelControlProtocol.Text = Resources.QuickConnectDialog_LabelProtocol;
            labelControlAccounts.Text = Properties.Resources.Properties_Account;
            labelControlCredentials.Text = Properties.Resources.Properties_Credentials;
            labelDisplay.Text = Resources.QuickConnectDialog_LabelDisplay;
            labelControlConnectionComponent.Text = Properties.Resources.Properties_ConnectionComponent;
            labelControlPuttyCmdLine.Text = Properties.Resources.Properties_PuttyCmdLine;
            simpleButtonFullConnProps.Text = Resources.QuickConnectDialog_ButtonUseConnectionDialog;
            simpleButtonConnect.Text = Resources.QuickConnectDialog_ButtonConnect;
            checkEditCloseAfterConnect.Text = Resources.QuickConnectDialog_CloseAfterConnect;

            // protocol
            ProtocolsHelper.SetProtocolsImageComboBoxItems(imageComboBoxEditProtocol, false);
            // The first protocol is the default; FillServerList may overwrite it from history or
            // from the default connection.
            imageComboBoxEditProtocol.SelectedIndex = 0;

            // Display Fullscreen
            comboBoxEditDisplay.Properties.Items.Clear();
            // The order of these three items sets the index to place mapping used in
            // LookUpEditServername_EditValueChanged, FillServerList and GetConnParams.
            comboBoxEditDisplay.Properties.Items.Add(Resources.QuickConnect_Display_Fullscreen);   // 0
            comboBoxEditDisplay.Properties.Items.Add(Resources.QuickConnect_Display_Window);       // 1
            comboBoxEditDisplay.Properties.Items.Add(Resources.QuickConnect_Display_TabView);      // 2
            foreach (string puttyCmdLine in CyberArkConfigDataAccessor.CyberArkEnvSettings.PuttyCommandLines)
            {
                comboBoxEditPuttyCmdLine.Properties.Items.Add(puttyCmdLine);
            }

            // The columns are looked up by the field names given in the designer; a missing column
            // is skipped.
            if (lookUpEditComponents.Properties.Columns["ID"] != null)
                lookUpEditComponents.Properties.Columns["ID"].Caption = Properties.Resources.Properties_Column_ID;
            if (lookUpEditComponents.Properties.Columns["DisplayName"] != null)
                lookUpEditComponents.Properties.Columns["DisplayName"].Caption = Properties.Resources.Properties_Column_DisplayName;
            // With the extended account API, the component list stays empty until an account is
            // chosen.
            lookUpEditComponents.Properties.DataSource = null;
            if (CyberArkConfigDataAccessor.CyberArkEnvSettings.UseExtendedAccountAPI == false)
            {
                lookUpEditComponents.Properties.DataSource = CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsForUse;

            }

        }
        #endregion

        /// <summary>
        /// Load the data if quick connect is called
        /// </summary>
        public void LoadData()
        {
            FillServerList();
        }

        /// <summary>
        /// help topic for quick connect dialog
        /// </summary>
        private void QuickConnectControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.HelpTopicIdQuickConnectPAM);
        }

        /// <summary>
        /// Liefert die Anzahl der Elemente in der HisotryList
        /// </summary>
        private int FillServerList()
        {
            List<QuickConnectItem> qciList = null;
            // History is offered only when saving it is enabled; otherwise the data source is null
            // and the defaults path below runs.
            if (ConfigDataAccessor.QuickConnectSettings.SaveQuickConnectHistory)
                qciList = ConfigDataAccessor.InternalSettings.QuickConnectItems;

            lookUpEditServername.Properties.DataSource = qciList;
            // nothing to do.
            if (qciList == null || qciList.Count == 0)
            {
                // With no history, protocol and display come from the default connection's
                // settings.
                ConnectionParameter connParams = new ConnectionParameter(CloudAdminDataAccess.GlobalIds.ID_DEFAULT_CONNECTION);
                ProtocolsHelper.SetProtocolIndexInComboBox(imageComboBoxEditProtocol, connParams.ConnectionProperties.Protocol);
                if (connParams.DisplayProperties != null)
                {
                    int displayIndex = (int)connParams.DisplayProperties.ConnectionPlace;
                    if (displayIndex < 0)
                        displayIndex = 0;
                    comboBoxEditDisplay.SelectedIndex = displayIndex;
                }
                return 0;
            }
            else
            {
                // The first history entry is preselected. The handler is then called with
                // ChangingEventArgs carrying that entry, which fills protocol, credential and
                // display from it.
                lookUpEditServername.EditValue = qciList[0];
                ChangingEventArgs changingEventArgs = new ChangingEventArgs(String.Empty, qciList[0]);
                // call within selectedvaluechanged for correct set controls data
                LookUpEditServername_EditValueChanged(null, changingEventArgs);
            }

            // LoadData ignores this count.
            return qciList.Count;
        }

        /// <summary>
        /// enables disables the connect button
        /// </summary>
        private void EnableDisableConnectButton()
        {
            // Either a selected history entry or any typed text enables Connect.
            simpleButtonConnect.Enabled = lookUpEditServername.EditValue != null || !String.IsNullOrEmpty(lookUpEditServername.Text);
        }


        /// <summary>
        /// Resets all QuickConnect history lists
        /// </summary>
        public void ResetHistory()
        {
            // Resets the fields and unbinds the history list; the items stored in the settings are
            // not changed here.
            imageComboBoxEditProtocol.SelectedIndex = 0;
            comboBoxEditDisplay.SelectedIndex = 0;
            lookUpEditServername.Text = String.Empty;
            lookUpEditServername.Properties.DataSource = null;
        }

        #region Buttons
        /// <summary>
        /// Sets the settings for close after connect
        /// </summary>
        private void checkEditCloseAfterConnect_CheckedChanged(object sender, EventArgs e)
        {
            // The settings object is read, changed and assigned back through the accessor, and the
            // stored flag is the inverse of the check box.
            CloudAdminCommon.DataObjects.InternalSettings internalSettings = ConfigDataAccessor.InternalSettings;
            internalSettings.QuickConnectCloseAfterConnect = !checkEditCloseAfterConnect.Checked;
            ConfigDataAccessor.InternalSettings = internalSettings;
        }

        /// <summary>
        /// Connect with current parameters
        /// </summary>
        private void simpleButtonConnect_Click(object sender, EventArgs e)
        {
            // Entering several names separated by spaces opens one connection per name. Example:
            // "srv1 srv2" gives two connections that share the same protocol, credential, account
            // and display.
            string[] servers = lookUpEditServername.Text.Trim().Split(new char[] { ' ' });
            foreach (string serverStr in servers)
            {
                ConnectionParameter connParams = GetConnParams(serverStr);
                ConnectionManagerAccessor.ConnectionManager.Connect(connParams);
            }
            // The quick connect closes only after every name has been passed to the connection
            // manager.
            if (checkEditCloseAfterConnect.Checked)
            {
                DesktopAccessor.DesktopInterface.CloseQuickConnect();
            }
        }

        /// <summary>
        /// Opens the dialog of edit connection parameters
        /// </summary>
        private void simpleButtonFullConnProps_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Saves the dock panel layout when the control is closed
        /// </summary>
        public void DockControlClosing()
        {
            DockPanel dockPanel = MyDockPanel;
            // Only when the control is hosted in a dock panel is its layout written to the
            // profile, which is then saved.
            if (dockPanel != null)
            {
                ProfileAccessor.Profile.CyberarkQuickConnectWindow = WindowsFormPropertiesHelper.SaveDockPanelProperties(dockPanel);
                ProfileAccessor.SaveProfile();
            }
        }

        private void PerformConnect()
        {
            // Same path as clicking Connect, but without the enabled check that the key handlers
            // do.
            simpleButtonConnect_Click(null, null);
        }
    

        /// <summary>
        /// Enter in the server name connects, unless the history list is open (Enter then picks
        /// the entry).
        /// </summary>
        private void LookUpEditServername_KeyDown(object sender, KeyEventArgs e)
        {
            // While the history list is open, Enter is left to the list so that it picks the
            // entry.
            if (!this.lookUpEditServername.IsPopupOpen && e.KeyCode == Keys.Enter)
            {
                if (this.simpleButtonConnect.Enabled)
                {
                    this.simpleButtonConnect_Click(null, null);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// The connection of one entered server, from the default connection: protocol and display
        /// as chosen, the credential, and the CyberArk properties of the panel, which the plug-in reads when it
        /// connects.
        /// </summary>
        private ConnectionParameter GetConnParams(string servername)
        {
            // Each server name starts again from the default connection, so values set for one
            // name do not carry over to the next in the loop.
            m_ConnParams = new ConnectionParameter(CloudAdminDataAccess.GlobalIds.ID_DEFAULT_CONNECTION);
            // A credential is taken only from an IBaseItem value; anything else gives Guid.Empty.
            // Credentials are assigned only when the lookup returns an item of the credential node
            // type.
            Guid credId = this.popupContainerEditCreds.EditValue is CloudAdminAPI.Interfaces.IBaseItem cred ? cred.ItemId : Guid.Empty;
            var credItem = DataAccessor.BaseItemGet(credId);
            if (credItem != null && credItem.NodeTypeId == CloudAdminAPI.BaseIds.NodeTypeIds.Credential)
            {
                m_ConnParams.CredentialsParameter = StandardItemHelper.GetCredentials(credId);
                if (m_ConnParams.ConnectionCredentialsProperties == null) { m_ConnParams.ConnectionCredentialsProperties = new AssignedCredentialsProperties(); }
                m_ConnParams.ConnectionCredentialsProperties.CredentialsId = credId;
            }
            // The item is marked as a quick connect, and its text is the entered server name.
            m_ConnParams.BaseItem.ItemId = CloudAdminDataAccess.GlobalIds.ID_FOR_QUICKCONNECT;
            m_ConnParams.BaseItem.Text = servername;
            m_ConnParams.BaseItem.ImageId = CloudAdminAPI.BaseIds.ImageIds.Connection;
            if (m_ConnParams.ConnectionProperties == null) { m_ConnParams.ConnectionProperties = new ConnectionProperties(); }
            // Needs a selected protocol item; with none, the cast gives null and reading Value
            // throws. LocalizeControls selects index 0 for this reason.
            CloudAdminAPI.DataObjects.ConnectionProtocols protocol = ((CloudAdminAPI.Interfaces.IConnectionProtocol)((ImageComboBoxItem)this.imageComboBoxEditProtocol.SelectedItem).Value).Protocol;
            m_ConnParams.ConnectionProperties.Destination = servername;
            m_ConnParams.Protocol = protocol;
            m_ConnParams.ConnectionProperties.Protocol = protocol;
            if (m_ConnParams.DisplayProperties == null) { m_ConnParams.DisplayProperties = new DisplayProperties(); }
            // With nothing selected (index -1) the place is Window; otherwise the index is cast
            // directly, for example 2 gives the tab view entry.
            CloudAdminAPI.DataObjects.ConnectionPlace place = this.comboBoxEditDisplay.SelectedIndex < 0 ? CloudAdminAPI.DataObjects.ConnectionPlace.Window : (CloudAdminAPI.DataObjects.ConnectionPlace)this.comboBoxEditDisplay.SelectedIndex;
            m_ConnParams.ConnPlace = place;
            m_ConnParams.DisplayProperties.ConnectionPlace = place;
            // AccountId is the selected account id or empty. ConnectionComponent prefers the
            // selected component ID and falls back to the typed text. SSHConnectParams is the
            // command-line text as entered.
            m_ConnParams.Properties.Add(new CyberArkConnectionProperties()
            {
                AccountId = this.lookUpEditAccounts.EditValue as string ?? string.Empty,
                AccountName = this.lookUpEditAccounts.Text,
                ConnectionComponent = this.lookUpEditComponents.EditValue as string ?? this.lookUpEditComponents.Text,
                SSHConnectParams = this.comboBoxEditPuttyCmdLine.Text
            });
            m_ConnParams.QuickConnect = true;
            return m_ConnParams;
        }
}

}
