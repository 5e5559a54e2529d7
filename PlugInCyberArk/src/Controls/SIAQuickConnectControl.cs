/*
 * Runs a docked quick-connect panel for CyberArk SIA connections, where the user picks protocol,
 * display, access mode, target type, target user, domain and network and types one or more server
 * names. The constructor localizes the designer layout, hooks the server look-up editor, fills it
 * from the saved quick-connect history, preselects the first entry and then sets which fields are
 * enabled. On connect the server text is split into names, GetConnParams turns each into a
 * ConnectionParameter built from the current control values, and the connection manager opens it.
 * The popup size and dock layout go into the shared profile, and the close-after-connect flag goes
 * into the internal settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using CloudAdminDataAccess;
using PlugInCyberArk.Helper;
using PlugInCyberArk.Properties;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace PlugInCyberArk.Controls
{
    public partial class SIAQuickConnectControl : UserControl, IDockControlClose
    {
        #region Fields

        /// <summary>
        /// Matches the "Z" item value of radioGroupAccessTargetBy; CustomizeControls and
        /// FillServerList compare and assign against it.
        /// </summary>
        private const string ACCESS_TARGET_BY_ZERO_STANDING = "Z";
        /// <summary>
        /// Matches the "O" item value of radioGroupTargetType, which FillServerList sets as the
        /// default target type.
        /// </summary>
        private const string ON_PREMISES_TARGET = "O";

        /// <summary>
        /// Rebuilt by every GetConnParams call, so after a multi-server connect it holds only the
        /// parameters of the last server.
        /// </summary>
        private ConnectionParameter m_ConnParams;
        private QuickConnectSettings m_QCSettings;
        private CyberArkSync m_CyberarkApi;
        private IConnectionPanel m_ConnectionPanel;

        #endregion

        #region Methods

        //-----------------------------------------------------------------------------
        ///	<summary>
        ///		Constructor.
        ///	</summary>
        //-----------------------------------------------------------------------------
        public SIAQuickConnectControl()
        {
            InitializeComponent();
            LocalizeControls();
            // The constructor's steps run in order: LocalizeControls fills the display combo
            // before FillServerList sets its SelectedIndex, and CustomizeControls runs after
            // FillServerList has given both radio groups a value.
            m_QCSettings = ConfigDataAccessor.QuickConnectSettings;

            // Add handlers for the server look-up editor.
            lookUpEditServername.KeyDown += LookUpEditServername_KeyDown;
            // Attached before LoadData, so the EditValue set in FillServerList also raises this
            // handler.
            lookUpEditServername.EditValueChanged += LookUpEditServername_EditValueChanged;
            // Overrides the AutoComplete search mode set in the designer with the configured one.
            lookUpEditServername.Properties.SearchMode = ConfigDataAccessor.QuickConnectSettings.SearchMode;
            lookUpEditServername.Popup += LookUpEditServername_Popup;
            lookUpEditServername.Closed += LookUpEditServername_Closed;

            // The checkbox assignment below differs from the default unchecked state when the
            // setting is false; the CheckedChanged handler then writes back the inverse of
            // Checked, which is the same value just read.
            LoadData();

            // The checkbox defines, if the FindPanel is closed
            // after successfull connecting => therefore the check
            // box is the reverse value.
            checkEditCloseAfterConnect.Checked = !ConfigDataAccessor.InternalSettings.QuickConnectCloseAfterConnect;

            // F1 on the control opens the quick-connect help topic.
            HelpRequested += QuickConnectControl_HelpRequested;
            Load += QuickConnectControl_Load;

            //
            // Customize enabling and disabling of controls.
            //
            CustomizeControls();

            //
            // Enable / disable connect button. This method depends
            // on e.g. comboxBoxServernameText which has to be
            // initialized before.
            //
            EnableDisableConnectButton();
        }

        //-----------------------------------------------------------------------------
        ///	<summary>
        ///		Stores the size of the popup when it is closed.
        ///	</summary>
        //-----------------------------------------------------------------------------
        private void LookUpEditServername_Closed(object sender, ClosedEventArgs e)
        {
            // Only the in-memory profile is changed here; in this class,
            // ProfileAccessor.SaveProfile in DockControlClosing is what writes it out.
            Profile profile = ProfileAccessor.Profile;
            profile.QuickConnectServer = lookUpEditServername.GetPopupEditForm().Size;
        }

        //-----------------------------------------------------------------------------
        ///	<summary>
        ///		Restores the stored size of the popup.
        ///	</summary>
        //-----------------------------------------------------------------------------
        private void LookUpEditServername_Popup(object sender, EventArgs e)
        {
            Profile profile = ProfileAccessor.Profile;
            // A zero width or height means no size has been stored yet, so the popup keeps its
            // default size.
            if (profile.QuickConnectServer.Width > 0 &&
                profile.QuickConnectServer.Height > 0)
            {
                lookUpEditServername.GetPopupEditForm().Size = profile.QuickConnectServer;
            }
        }

        private void LookUpEditServername_EditValueChanged(object sender, EventArgs e)
        {
            // A negative ItemIndex with the popup open means the typed text matches no history
            // entry. The popup is cancelled and protocol and display stay unchanged, so the text
            // can still serve as a free server name because AcceptEditorTextAsNewValue is set.
            if (lookUpEditServername.ItemIndex < 0 && lookUpEditServername.IsPopupOpen)
            {
                lookUpEditServername.CancelPopup();
                EnableDisableConnectButton();
                return;
            }

            // Protocol and display are copied only when the arguments are ChangingEventArgs
            // carrying a QuickConnectItem; FillServerList builds such arguments around the first
            // history item.
            ChangingEventArgs ce = e as ChangingEventArgs;
            if (ce != null)
            {
                QuickConnectItem item = ce.NewValue as QuickConnectItem;
                if (item != null)
                {
                    ProtocolsHelper.SetProtocolIndexInComboBox(imageComboBoxEditProtocol, item.Protocol);       
                    // The ConnectionPlace value is used directly as an index into the display
                    // combo, whose order is Fullscreen, Window, TabView. A negative value such as
                    // -1 is clamped to 0, which selects Fullscreen.
                    int displayIndex = (int)item.ConnectionPlace;
                    if (displayIndex < 0)
                    {
                        displayIndex = 0;
                    }
                    comboBoxEditDisplay.SelectedIndex = displayIndex;
                }
            }

            EnableDisableConnectButton();
        }

        private void QuickConnectControl_Load(object sender, EventArgs e)
        {
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        ///		Sets the localized texts of the controls.
        /// </summary>
        //-----------------------------------------------------------------------------
        private void LocalizeControls()
        {
            // Resource texts replace the fixed captions set in InitializeComponent.
            this.Text = Resources.Cyberark_SIA_QuickConnect;
            this.labelControlDestination.Text = Resources.QuickConnectDialog_LabelDestination;
            this.labelControlProtocol.Text = CloudAdminResources.Resources.QuickConnectDialog_LabelProtocol;
            this.labelDisplay.Text = CloudAdminResources.Resources.QuickConnectDialog_LabelDisplay;
            this.simpleButtonConnect.Text = CloudAdminResources.Resources.QuickConnectDialog_ButtonConnect;
            this.checkEditCloseAfterConnect.Text = CloudAdminResources.Resources.QuickConnectDialog_CloseAfterConnect;
            this.labelControlTargetUser.Text = Resources.Properties_SIA_TargetUser;
            this.labelControlAccessTargetBy.Text = Resources.Properties_SIA_TargetBy;
            this.labelControlTargetType.Text = Resources.Properties_SIA_TargetType;
            this.labelControlDomain.Text = Resources.Properties_SIA_Domain;
            this.labelControlNetwork.Text = Resources.Properties_SIA_Network;
            // Only RDP and SSH are offered. Index 0 is selected so that GetConnParams always finds
            // a SelectedItem to cast.
            ProtocolsHelper.SetProtocolsImageComboBoxItems_RDP_SSH(imageComboBoxEditProtocol);
            imageComboBoxEditProtocol.SelectedIndex = 0;

            // Fill combobox for connection using full-screen or in a window
            comboBoxEditDisplay.Properties.Items.Clear();
            // The item order must stay aligned with ConnectionPlace, because both EditValueChanged
            // and GetConnParams convert between this index and the enum by a plain cast. Clearing
            // the list first keeps repeated calls from adding duplicates.
            comboBoxEditDisplay.Properties.Items.Add(CloudAdminResources.Resources.QuickConnect_Display_Fullscreen);
            comboBoxEditDisplay.Properties.Items.Add(CloudAdminResources.Resources.QuickConnect_Display_Window);
            comboBoxEditDisplay.Properties.Items.Add(CloudAdminResources.Resources.QuickConnect_Display_TabView);
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        ///		Initializes the data.
        /// </summary>
        //-----------------------------------------------------------------------------
        public void LoadData()
        {
            // Public so the list can be refilled later; each call also resets both radio groups to
            // their defaults.
            FillServerList();
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        ///		Event handler for help.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        //-----------------------------------------------------------------------------
        private void QuickConnectControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpFileCaller.OpenHelpTopic(HelpTopicIds.QuickConnect);
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Fills the combobox with servers, if any are available.
        /// </summary>
        /// <returns>The number of available servers.</returns>
        //-----------------------------------------------------------------------------
        private int FillServerList()
        {
            // Look-Up Editor mit der Quick-Connect-Liste initialisieren.
            List<QuickConnectItem> serverList = null;
            // History appears only when saving it is switched on; otherwise the data source is
            // null and the empty-list branch runs.
            if (CloudAdminCommon.Access.ConfigDataAccessor.QuickConnectSettings.SaveQuickConnectHistory)
            {
                serverList = CloudAdminCommon.Access.ConfigDataAccessor.InternalSettings.QuickConnectItems;              
            }

            // Both radio groups are set before CustomizeControls runs in the constructor, so its
            // null checks pass and the Zero Standing Privileges layout applies.
            radioGroupAccessTargetBy.EditValue = ACCESS_TARGET_BY_ZERO_STANDING;
            radioGroupTargetType.EditValue = ON_PREMISES_TARGET;
         
            this.lookUpEditServername.Properties.DataSource = serverList;

            // With no history, the protocol and display come from the default connection, and 0 is
            // returned.
            if (serverList == null || serverList.Count == 0)
            {
                ConnectionParameter cParams = new ConnectionParameter(GlobalIds.ID_DEFAULT_CONNECTION);

                // Protokoll aktualisieren.
                ProtocolsHelper.SetProtocolIndexInComboBox(this.imageComboBoxEditProtocol, cParams.ConnectionProperties.Protocol);

                // Anzeige aktualisieren
                if (cParams.DisplayProperties != null)
                {
                    int displayIndex = (int)cParams.DisplayProperties.ConnectionPlace;
                    if (displayIndex < 0)
                    {
                        displayIndex = 0;
                    }

                    this.comboBoxEditDisplay.SelectedIndex = displayIndex;
                }
                return 0;
            }
            // The first history entry is preselected. For example, with three saved items item 0
            // is shown, its protocol and display are applied through the handler call, and 3 is
            // returned.
            this.lookUpEditServername.EditValue = serverList[0];
            ChangingEventArgs e =
                new ChangingEventArgs(string.Empty, serverList[0]);
            LookUpEditServername_EditValueChanged(null, e);
            return serverList.Count;
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Disables the connect button if no text is entered or a selection was not done.
        /// </summary>
        //-----------------------------------------------------------------------------
        private void EnableDisableConnectButton()
        {
            // Enabled when a list entry is selected or any text is typed. Text such as "srv01"
            // that matches no entry still enables the button.
            simpleButtonConnect.Enabled = (lookUpEditServername.EditValue != null ||
                                    !string.IsNullOrEmpty(lookUpEditServername.Text));
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// The server-history would be reseted.
        /// </summary>
        //-----------------------------------------------------------------------------
        public void ResetHistory()
        {
            // Only the controls are reset here; the QuickConnectItems stored in the internal
            // settings are not touched.
            this.imageComboBoxEditProtocol.SelectedIndex = 0;
            this.comboBoxEditDisplay.SelectedIndex = 0;
            this.lookUpEditServername.Text = string.Empty;
            this.lookUpEditServername.Properties.DataSource = null;
        }

        //-----------------------------------------------------------------------------
        ///	<summary>
        /// Internal settings will saved automatical, if
        /// <^var>checkBoxCloseAfterConnect</^var> changed.
        ///	</summary>
        //-----------------------------------------------------------------------------
        private void checkEditCloseAfterConnect_CheckedChanged(object sender, EventArgs e)
        {
            // The settings object is assigned back through the accessor rather than only modified
            // in place.
            InternalSettings iSettings = CloudAdminCommon.Access.ConfigDataAccessor.InternalSettings;
            iSettings.QuickConnectCloseAfterConnect = !checkEditCloseAfterConnect.Checked;
            CloudAdminCommon.Access.ConfigDataAccessor.InternalSettings = iSettings; 
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Connect button was clicked. Start connecting to the entered server.
        /// </summary>
        //-----------------------------------------------------------------------------
        private void simpleButtonConnect_Click(object sender, EventArgs e)
        {
            //
            // Split the the items (maybe multiple servers are selected), by blanks
            // This could be the case, if the user enters servers via clipboard-
            // strg + v.
            //
            string[] items = lookUpEditServername.Text.Trim().Split(' ');
            // Each space-separated name gets its own connection. For example, "srvA srvB" gives
            // two Connect calls that share the same protocol, display and SIA values.
            foreach (string item in items)
            {
                ConnectionParameter cParams = GetConnParams(item);
                ConnectionManagerAccessor.ConnectionManager.Connect(cParams);
            }

            // If the close flag is set, close this find panel.
            if (checkEditCloseAfterConnect.Checked)
            {
                // The panel closes only after every Connect call has returned.
                DesktopAccessor.DesktopInterface.CloseQuickConnect();
            }
        }

        //-----------------------------------------------------------------------------
        ///	<summary>
        ///		Saves the dock panel properties when the control is closed.
        ///	</summary>
        //-----------------------------------------------------------------------------
        public void DockControlClosing()
        {
            // Null when the control is not hosted in a DockPanel; nothing is saved then.
            DockPanel panel = this.MyDockPanel;
            if (panel != null)
            {
                // SaveProfile also writes out the popup size stored by
                // LookUpEditServername_Closed.
                ProfileAccessor.Profile.CyberarkSIAQuickConnectWindow = WindowsFormPropertiesHelper.SaveDockPanelProperties(panel);
                ProfileAccessor.SaveProfile();
            }
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Customize enabling and disabling of controls.
        /// </summary>
        //-----------------------------------------------------------------------------
        private void CustomizeControls()
        {
            // Flags.
            if(radioGroupAccessTargetBy.EditValue == null)
            {
                // Nothing changes while either radio group still has no value, for example before
                // FillServerList has run.
                return;
            }

            if (radioGroupTargetType.EditValue == null)
            {
                return;
            }

            string accessTargetBy = (string)radioGroupAccessTargetBy.EditValue;
            
            // Zero Standing Privileges ("Z") enables only the target type. Vaulted Credentials
            // ("V") reverses this: target user, domain and network are enabled and target type is
            // disabled.
            if (accessTargetBy == ACCESS_TARGET_BY_ZERO_STANDING)
            {
                // TargetUser control.
                labelControlTargetUser.Enabled = false;
                lookUpEditTargetUser.Enabled = false;

                // Target type control.
                radioGroupTargetType.Enabled = true;
                labelControlTargetType.Enabled = true;

                // Domain control.
                labelControlDomain.Enabled = false;
                textEditDomain.Enabled = false;

                // Network control.
                labelControlNetwork.Enabled = false;
                textEditNetwork.Enabled = false;
            }
            else
            {
                // TargetUser control.
                labelControlTargetUser.Enabled = true;
                lookUpEditTargetUser.Enabled = true;

                // Target type control.
                radioGroupTargetType.Enabled = false;
                labelControlTargetType.Enabled = false;

                // Domain control.
                labelControlDomain.Enabled = true;
                textEditDomain.Enabled = true;

                // Network control.
                labelControlNetwork.Enabled = true;
                textEditNetwork.Enabled = true;
            }
        }

        /// <summary>
        /// Switching the access mode re-applies the enabled states.
        /// </summary>
        private void radioGroupAccessTargetBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// CustomizeControls reads only the access mode, so a change of target type leaves the
        /// enabled states as they are.
        /// </summary>
        private void radioGroupTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Starts connecting as if the connect button was clicked.
        /// </summary>
        //-----------------------------------------------------------------------------
        private void PerformConnect()
        {
            // Calls the click handler directly without checking whether the connect button is
            // enabled.
            simpleButtonConnect_Click(null, null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Plain get/set over m_ConnectionPanel.
        /// </summary>
        public IConnectionPanel ConnectionPanel
        {
            get { return this.m_ConnectionPanel; }
            set { this.m_ConnectionPanel = value; }
        }

        private DockPanel MyDockPanel
        {
            get
            {
                // Walks up the parent chain and stops at the first DockPanel or at the top-level
                // control.
                Control control = this;
                while (control.Parent != null && !(control is DockPanel))
                {
                    control = control.Parent;
                }
                // When the walk ends at a top-level control that is not a DockPanel, the cast
                // yields null.
                DockPanel panel = control as DockPanel;
                if (panel == null)
                {
                    return null;
                }
                return panel;
            }
        }

        #endregion
    

        /// <summary>
        /// Enter in the server name connects, unless the history list is open (Enter then picks
        /// the entry).
        /// </summary>
        private void LookUpEditServername_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter connects only while the history popup is closed; with the popup open it falls
            // through to the editor to pick the entry.
            if (!this.lookUpEditServername.IsPopupOpen && e.KeyCode == Keys.Enter)
            {
                if (this.simpleButtonConnect.Enabled)
                {
                    this.simpleButtonConnect_Click(null, null);
                }
                // Set even when the button is disabled, so Enter in this editor is marked handled
                // either way.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The connection of one entered server, from the default connection: protocol and display
        /// as chosen, and the CyberArk properties of the panel, which the plug-in reads when it
        /// connects.
        /// </summary>
        private ConnectionParameter GetConnParams(string servername)
        {
            // Every call starts from a fresh copy of the default connection's parameters and
            // overwrites m_ConnParams.
            m_ConnParams = new ConnectionParameter(CloudAdminDataAccess.GlobalIds.ID_DEFAULT_CONNECTION);
            // The quick-connect item id marks this as an ad-hoc connection rather than a stored
            // one.
            m_ConnParams.BaseItem.ItemId = CloudAdminDataAccess.GlobalIds.ID_FOR_QUICKCONNECT;
            m_ConnParams.BaseItem.Text = servername;
            m_ConnParams.BaseItem.ImageId = CloudAdminAPI.BaseIds.ImageIds.Connection;
            // The null guards here and for DisplayProperties ensure the assignments below have an
            // object to write into.
            if (m_ConnParams.ConnectionProperties == null) { m_ConnParams.ConnectionProperties = new ConnectionProperties(); }
            // The selected image-combo item's Value is cast to IConnectionProtocol; this relies on
            // an item being selected, which LocalizeControls ensures with index 0.
            CloudAdminAPI.DataObjects.ConnectionProtocols protocol = ((CloudAdminAPI.Interfaces.IConnectionProtocol)((ImageComboBoxItem)this.imageComboBoxEditProtocol.SelectedItem).Value).Protocol;
            m_ConnParams.ConnectionProperties.Destination = servername;
            // The protocol is set both on the parameter and on its ConnectionProperties.
            m_ConnParams.Protocol = protocol;
            m_ConnParams.ConnectionProperties.Protocol = protocol;
            if (m_ConnParams.DisplayProperties == null) { m_ConnParams.DisplayProperties = new DisplayProperties(); }
            // No selection (-1) falls back to Window. Any other index is cast straight to
            // ConnectionPlace, mirroring the cast in LookUpEditServername_EditValueChanged.
            CloudAdminAPI.DataObjects.ConnectionPlace place = this.comboBoxEditDisplay.SelectedIndex < 0 ? CloudAdminAPI.DataObjects.ConnectionPlace.Window : (CloudAdminAPI.DataObjects.ConnectionPlace)this.comboBoxEditDisplay.SelectedIndex;
            m_ConnParams.ConnPlace = place;
            m_ConnParams.DisplayProperties.ConnectionPlace = place;
            // ToString gives the radio item values, "Z"/"V" and "O"/"C". Target user, domain and
            // network are read even while disabled, so their text goes along in either access
            // mode.
            m_ConnParams.Properties.Add(new global::PlugInCyberArk.DataObjects.CyberArkSIAConnectionProperties()
            {
                AccessTargetBy = this.radioGroupAccessTargetBy.EditValue.ToString(),
                AccessType = this.radioGroupTargetType.EditValue.ToString(),
                TargetUser = this.lookUpEditTargetUser.Text,
                TargetDomain = this.textEditDomain.Text,
                Network = this.textEditNetwork.Text
            });
            // Marks the parameter as a quick connect before it is passed to
            // ConnectionManager.Connect.
            m_ConnParams.QuickConnect = true;
            return m_ConnParams;
        }
}
}
