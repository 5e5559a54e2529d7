/*
 * Edits a CyberArk connection: the account, the connection component, an optional SSH command line
 * and an HTML5-gateway flag. Setting Properties clones the incoming object, makes sure a CyberArk
 * session token exists, loads and binds the account list, then pushes the stored values into the
 * editors. Reading Properties, or any nested control losing focus, copies the editor values back
 * into m_Properties. When the extended account API is enabled, choosing an account fetches that
 * account's own connection components and picks one, instead of using the globally configured
 * list.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PlugInCyberArk.DataObjects;
using CloudAdminAPI.Access;
using PlugInCyberArk.Helper;
using CloudAdminCommon.Access;
using CloudAdminResources;
using CloudAdminCommon;
using DevExpress.XtraGrid.Columns;

namespace PlugInCyberArk.Controls
{
    public partial class CyberArkConnectionControl : UserControl, CloudAdminAPI.Interfaces.IPropertiesControl, CloudAdminAPI.Interfaces.IPropertiesItemAccessSave, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess, CloudAdminAPI.Interfaces.IPropertiesControlMultiEditMode, CloudAdminAPI.Interfaces.IPropertiesControlMultiEditItemId
    {
        /// <summary>
        /// Working copy filled from the editors by GetProperties; created lazily on first read, not
        /// copied from m_OrgProperties.
        /// </summary>
        CyberArkConnectionProperties m_Properties;
        /// <summary>
        /// Clone of the object handed to the Properties setter; only used to fill the editors.
        /// </summary>
        CyberArkConnectionProperties m_OrgProperties;
        CloudAdminAPI.Interfaces.IBaseItem m_BaseItem;
        bool m_ReadOnly;
        bool m_MultiEdit;
        /// <summary>
        /// Id used to look up the base item in multi-edit mode; must be set before Properties,
        /// because InitCyberarkHelper reads it then.
        /// </summary>
        Guid m_MultiEditItemId;
        CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave m_SaveOperator;
        /// <summary>
        /// Created once on first InitCyberarkHelper and reused for logon and all account queries.
        /// </summary>
        CyberArkSync m_CyberarkApi = null;

        public CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                this.m_SaveOperator = value;
            }
        }

        public CyberArkConnectionControl()
        {
            InitializeComponent();
            LocalizeControls();
                        
            // Buttons[1] is the glyph button added in InitializeComponent after the drop-down
            // button; the handler reacts only to the glyph kind.
            this.lookUpEditAccounts.Properties.ButtonClick += Properties_ButtonClick;
            this.lookUpEditAccounts.Properties.Buttons[1].ImageOptions.SvgImage = CloudAdminResources.SvgImages.Refresh;
            this.lookUpEditAccounts.Properties.Buttons[1].ToolTip = CloudAdminResources.Resources.ButtonRefreshTooltip;

            // Popup and Closed restore and store the drop-down size in the user profile, so a
            // resized list opens at the same size next time.
            this.lookUpEditAccounts.Popup += LookUpEditAccounts_Popup;            
            this.lookUpEditAccounts.Closed += LookUpEditAccounts_Closed;

            this.lookUpEditComponents.Popup += LookUpEditComponents_Popup;
            this.lookUpEditComponents.Closed += LookUpEditComponents_Closed;

            // Hooks every nested control, so leaving any field refreshes m_Properties without
            // waiting for the Properties getter.
            this.RegisterFocusLostHandlers(this.Controls);
        }

        public bool MultiEdit
        {
            set
            {
                this.m_MultiEdit = value;
            }
        }

        public Guid MultiEditItemId 
        {
            set 
            {
                this.m_MultiEditItemId = value;
            }
        }

        private void LookUpEditAccounts_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            ProfileAccessor.Profile.CyberarkAccounts = this.lookUpEditAccounts.GetPopupEditForm().Size;
        }

        private void LookUpEditAccounts_Popup(object sender, EventArgs e)
        {
            // A size with zero width or height, as in a profile never saved, leaves the editor's
            // default popup size.
            if (ProfileAccessor.Profile.CyberarkAccounts.Width > 0 && ProfileAccessor.Profile.CyberarkAccounts.Height > 0)
                this.lookUpEditAccounts.GetPopupEditForm().Size = ProfileAccessor.Profile.CyberarkAccounts;
        }

        private void LookUpEditComponents_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            ProfileAccessor.Profile.CyberarkComponents = this.lookUpEditComponents.GetPopupEditForm().Size;
        }

        private void LookUpEditComponents_Popup(object sender, EventArgs e)
        {
            if (ProfileAccessor.Profile.CyberarkComponents.Width > 0 && ProfileAccessor.Profile.CyberarkComponents.Height > 0)
                this.lookUpEditComponents.GetPopupEditForm().Size = ProfileAccessor.Profile.CyberarkComponents;
        }

        void Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                // Refresh reloads from the API even when a cached list is configured, then
                // rebinds; if nothing comes back, the previous list stays bound.
                this.LoadAccountsListFromApi();
                this.FillAccountsList();
            }
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                // Recurses before hooking the control itself, so containers such as the table
                // panel and their children all get the handler.
                this.RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += new EventHandler(ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }
        
        private void LocalizeControls()
        {
            this.labelGeneral.Text = global::PlugInCyberArk.Properties.Resources.Properties_General_Caption;
            this.labelAccount.Text = global::PlugInCyberArk.Properties.Resources.Properties_Account;            
            this.labelConnectionComponent.Text = global::PlugInCyberArk.Properties.Resources.Properties_ConnectionComponent;
            this.labelControlPuttyCmdLine.Text = global::PlugInCyberArk.Properties.Resources.Properties_PuttyCmdLine;
            this.checkEditHTML5Gateway.Text = global::PlugInCyberArk.Properties.Resources.Properties_UseHTML5Gateway;

            // Columns are looked up by field name; the null checks keep a renamed or removed
            // designer column from throwing.
            if (this.lookUpEditComponents.Properties.Columns["ID"] != null)
                this.lookUpEditComponents.Properties.Columns["ID"].Caption = global::PlugInCyberArk.Properties.Resources.Properties_Column_ID;
            if (this.lookUpEditComponents.Properties.Columns["DisplayName"] != null)
                this.lookUpEditComponents.Properties.Columns["DisplayName"].Caption = global::PlugInCyberArk.Properties.Resources.Properties_Column_DisplayName;

            // Fill ComboBox with PuttyCommandLines
            this.comboBoxEditPuttyCmdLine.Properties.Items.Clear();
            // Items are cleared first, so the list holds exactly the configured command lines; the
            // combo still accepts free text.
            foreach(string puttyCmdLine in CyberArkConfigDataAccessor.CyberArkEnvSettings.PuttyCommandLines)
            {
                this.comboBoxEditPuttyCmdLine.Properties.Items.Add(puttyCmdLine);
            }

        }
        
        #region IPropertiesControl Members

        public object Properties
        {
            get
            {
                this.GetProperties();

                return this.m_Properties;
            }
            set
            {
                if (value is CyberArkConnectionProperties)
                {
                    // Cloning keeps later edits from touching the caller's object; any other type
                    // or null starts from empty defaults.
                    this.m_OrgProperties = (CyberArkConnectionProperties)((CyberArkConnectionProperties)value).Clone();
                }
                else
                    this.m_OrgProperties = new CyberArkConnectionProperties();

                // Order matters: the helper must exist and hold a token before accounts load, and
                // the account list must be bound before SetProperties selects a value in it.
                this.InitCyberarkHelper();
                this.LoadAccountsList();
                this.FillAccountsList();
                this.SetProperties(this.m_OrgProperties);
            }
        }
        #endregion

        private bool InitCyberarkHelper()
        {
            //set BaseItem
            if(this.m_MultiEdit)
                this.m_BaseItem = CloudAdminCommon.Access.DataAccessor.BaseItemGet(m_MultiEditItemId);

            if (this.m_CyberarkApi == null)
                this.m_CyberarkApi = new CyberArkSync(this);

            // Logs on only when no token is cached; if logon leaves the token empty, false tells
            // callers to skip API work.
            if (String.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                this.m_CyberarkApi.LogonCyberArk();

            if (String.IsNullOrEmpty(CyberArkCacheAccessor.Token))
                return false;
            
            return true;
        }

        private void FillAccountsList()
        {
            this.lookUpEditAccounts.Properties.DataSource = CyberArkCacheAccessor.Accounts;
        }

        private void LoadAccountsList()
        {
            // With caching on, the list stored in configuration is used and the API is not
            // queried; it is only filled by LoadAccountsListFromApi.
            if (CyberArkConfigDataAccessor.CyberArkAccessSettings.CacheAccountsList)
            {
                CyberArkCacheAccessor.Accounts = CyberArkConfigDataAccessor.CyberArkAccountList;
            }
            else
            {
                this.LoadAccountsListFromApi();
            }
        }

        private void LoadAccountsListFromApi()
        {
            if (!this.InitCyberarkHelper())
                return;
                                    
            List<AccountValue> accounts = m_CyberarkApi.GetAccounts(
                    CyberArkConfigDataAccessor.CyberArkAccessSettings.AccountsFilter);

            // A null result keeps whatever list is already cached and only posts a warning.
            if (accounts == null)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, global::PlugInCyberArk.Properties.Resources.NoAccountsFound);
                return;
            }
            
            CyberArkCacheAccessor.Accounts = accounts;

            // Storing the list in configuration is what later lets LoadAccountsList skip the API
            // when caching is on.
            if (CyberArkConfigDataAccessor.CyberArkAccessSettings.CacheAccountsList)
                CyberArkConfigDataAccessor.CyberArkAccountList = accounts;
        }

        private void SetProperties(CyberArkConnectionProperties props)
        {
            // Cleared first so a list from the previous account does not linger; with the extended
            // API on, it is refilled per account by the EditValueChanged handler.
            this.lookUpEditComponents.Properties.DataSource = null;
            if (!CyberArkConfigDataAccessor.CyberArkEnvSettings.UseExtendedAccountAPI)
                // fill connector list with globally defined connectors
                this.lookUpEditComponents.Properties.DataSource = CyberArkConfigDataAccessor.CyberArkEnvSettings.ConnectorsForUse;
            
            this.lookUpEditAccounts.EditValue = props.AccountId;
            // Called directly so the account's component list is built even when the assigned
            // account id equals the editor's current value.
            this.lookUpEditAccounts_EditValueChanged(null, null);
            // Set after the handler, so the stored component overrides the default it may have
            // preselected.
            this.lookUpEditComponents.EditValue = props.ConnectionComponent;

            this.comboBoxEditPuttyCmdLine.EditValue = props.SSHConnectParams;

            this.checkEditHTML5Gateway.Checked = props.UseHTML5Gateway;
            this.CustomizeControls();
        }

        private void GetProperties()
        {
            if (this.m_Properties == null)
                this.m_Properties = new CyberArkConnectionProperties();
            
            // Null editor values do not overwrite, so an emptied account or component keeps its
            // last value; the SSH text and the flag are always copied.
            if (this.lookUpEditComponents.EditValue != null)
                this.m_Properties.ConnectionComponent = (string)this.lookUpEditComponents.EditValue;
            if (this.lookUpEditAccounts.EditValue != null)
                this.m_Properties.AccountId = (string)this.lookUpEditAccounts.EditValue;

            this.m_Properties.SSHConnectParams = (string)this.comboBoxEditPuttyCmdLine.EditValue;

            this.m_Properties.UseHTML5Gateway = this.checkEditHTML5Gateway.Checked;
        }

        private void CustomizeControls()
        {
            this.labelAccount.Enabled = !this.m_ReadOnly;
            this.labelConnectionComponent.Enabled = !this.m_ReadOnly;
            this.labelControlPuttyCmdLine.Enabled = !this.m_ReadOnly;            
            this.lookUpEditComponents.ReadOnly = this.m_ReadOnly;
            this.lookUpEditAccounts.ReadOnly = this.m_ReadOnly;
            this.comboBoxEditPuttyCmdLine.ReadOnly = this.m_ReadOnly;
            // CheckEdit is disabled rather than made read-only, in line with the labels.
            this.checkEditHTML5Gateway.Enabled = !this.m_ReadOnly;
        }

        private void checkBoxSetMasterPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.CustomizeControls();
        }

        #region IPropertiesControl Members

        public bool ReadOnly
        {
            set
            {
                // Applied at once; SetProperties applies it again after filling the editors.
                this.m_ReadOnly = value;
                this.CustomizeControls();
            }
        }

        #endregion

        #region INodeRolePropertiesBase Members

        public CloudAdminAPI.Interfaces.IBaseItem BaseItem
        {
            get
            {
                return m_BaseItem;
            }
            set
            {
                m_BaseItem = value;
            }
        }

        #endregion

        private void lookUpEditAccounts_EditValueChanged(object sender, EventArgs e)
        {
            // Without the extended API the global connector list set in SetProperties stays in
            // place.
            if (!CyberArkConfigDataAccessor.CyberArkEnvSettings.UseExtendedAccountAPI)
                return;
            
            // Get properties here to get selected account
            this.GetProperties();

            if (this.lookUpEditAccounts.EditValue == null)
                return; // no account selected --> no selection of connection component possible
            
            if (!this.InitCyberarkHelper())
                return;
            
            ExtendedAccountProps accProps = m_CyberarkApi.GetExtendedAccountProperties((string)this.lookUpEditAccounts.EditValue);
            // If no extended properties come back, the component list and selection stay as they
            // were.
            if (accProps != null)
            {
                // fill ConnectionComponentList with values which are currently available for selected Account                
                this.lookUpEditComponents.Properties.DataSource = accProps.ConnectionComponents;

                // preselect connection component (which is preselected in extended account properties)
                // first: set current selection in "Common" connection component list too
                if (String.IsNullOrEmpty(this.m_Properties.ConnectionComponent))
                {
                    this.lookUpEditComponents.EditValue = accProps.DefaultConnectionComponent;
                }
                else
                {
                    // if connection component was changed in Account set to first available connection
                    // component of this account
                    bool bfound = false;
                    foreach (PSMConnector conn in accProps.ConnectionComponents)
                    {
                        // Match by ID: current component X with the account offering X and Y keeps
                        // X; an account offering only Y falls back to its default.
                        if (conn.ID.Equals(m_Properties.ConnectionComponent))
                        {
                            bfound=true;
                            break;
                        }
                    }
                    if (bfound)
                    {
                        this.lookUpEditComponents.EditValue = m_Properties.ConnectionComponent;
                    } else {
                        this.lookUpEditComponents.EditValue = accProps.DefaultConnectionComponent;
                    } 
                }
            }
        }
    }
}
