/*
 * Edits a connection folder's CyberArk settings: the credential, two option flags, an SSH
 * passphrase and which connection components to use. Assigning Properties clones the incoming
 * object and pushes its values into the editors through SetProperties. Reading Properties, or any
 * child control losing focus, runs GetProperties, which copies the editor state into a separate
 * working object. The refresh button logs on when no token is cached, fetches the component list
 * and rebinds the checked list. CustomizeControls enables or disables editors from the read-only
 * flag and the extended-API checkbox, and it reruns whenever either changes.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminAPI.Access;
using CommonHelper;
using CloudAdminCommon.Helper;
using CloudAdminCommon.Interfaces;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace PlugInCyberArk.Controls
{
    public partial class ConnFolderControl : UserControl, IPropertiesControl, IPropertiesItemCreate, IPropertiesItemAccessSave, INodeRolePropertiesBaseItemAccess
    {
        /// <summary>
        /// Working object rebuilt from the editors by GetProperties and handed out by the
        /// Properties getter; it is created on first use and then reused.
        /// </summary>
        private CyberArkConnFolderProperties m_Properties = null;
        /// <summary>
        /// Clone of the value last assigned to Properties; SetProperties loads the editors from it.
        /// </summary>
        private CyberArkConnFolderProperties m_OrgProperties = null;

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private LabelControl labelCredentials;
        private LabelControl labelGeneral;
        private PopupContainerEdit popupContainerEditCreds;
        /// <summary>
        /// Wraps the credentials popup; SetProperties calls its LoadCredentials before assigning
        /// the edit value.
        /// </summary>
        private PopupEditTreeListHelper popupCredHelper;
        private SimpleButton simpleButtonRefresh;
        private LabelControl labelControlConnComponents;
        private CheckedListBoxControl checkedListBoxControl1;
        private CheckEdit checkEditReadExtendedAccount;
        private DateTime m_LastSynced = DateTime.MinValue;

        private CloudAdminAPI.Interfaces.IBaseItem m_BaseItem;
        private bool m_ReadOnly;
        private bool m_CreateItem;
        private CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave m_SaveOperator;
        private CheckEdit checkEditUseCacheKeyForSSH;
        private TextEdit textEditPassphrase;
        private LabelControl labelControlPassphrase;

        /// <summary>
        /// Component list last loaded or refreshed; GetProperties stores it as ConnectorsAll, so a
        /// refresh only reaches the properties on the next GetProperties.
        /// </summary>
        private List<PSMConnector> AllComponents;

        public CloudAdminAPI.Interfaces.ICustomPropertiesDialogSave SaveOperator
        {
            set
            {
                m_SaveOperator = value;
            }
        }

        public ConnFolderControl()
        {
            InitializeComponent();

            LocalizeControls();

            // Popuphelper für PopupOrGridControl
            popupCredHelper = new PopupEditTreeListHelper(this.popupContainerEditCreds);

            // Register Focus Handlers to all UserControls
            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Recurses into each control's children before hooking the control itself, so focus loss
        /// at any depth triggers GetProperties. It runs once from the constructor, so controls
        /// added later are not hooked.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control item in controls)
            {
                RegisterFocusLostHandlers(item.Controls);
                item.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, System.EventArgs e)
        {
            GetProperties();
        }

        private void LocalizeControls()
        {
            labelGeneral.Text = global::PlugInCyberArk.Properties.Resources.Properties_General_Caption;
            labelCredentials.Text = global::PlugInCyberArk.Properties.Resources.Properties_Credentials;
            checkEditReadExtendedAccount.Text = global::PlugInCyberArk.Properties.Resources.Properties_UseExtendedAccountAPI;
        }

        public object Properties
        {
            // Rebuilds from the editors on every read, so callers get the current UI state in the
            // same reused object.
            get
            {
                GetProperties();
                return this.m_Properties;
            }

            set
            {
                // A null or any other type falls back to a default object: extended API on, SSH
                // cache key off, empty strings and empty lists.
                if (value is CyberArkConnFolderProperties)
                {
                    this.m_OrgProperties = (CyberArkConnFolderProperties)((CyberArkConnFolderProperties)value).Clone();
                } else
                {
                    this.m_OrgProperties = new CyberArkConnFolderProperties();
                }

                SetProperties(this.m_OrgProperties);
            }
        }

        private void SetProperties(CyberArkConnFolderProperties props)
        {
            popupCredHelper.LoadCredentials();
            this.popupContainerEditCreds.EditValue = props.CredentialsId;
            this.checkEditReadExtendedAccount.Checked = props.UseExtendedAccountAPI;
            this.checkEditUseCacheKeyForSSH.Checked = props.UseSSHCacheKey;
            this.textEditPassphrase.Text = props.Passphrase;

            this.checkedListBoxControl1.DataSource = props.ConnectorsAll;
            this.AllComponents = props.ConnectorsAll;

            // Assumes the bound list keeps the order of ConnectorsAll, so GetItem(i) matches index
            // i. Both lists must be non-null. A connector is checked when ConnectorsForUse
            // contains it under PSMConnector's own equality.
            for (int i=0; i < props.ConnectorsAll.Count; i++)
            {
                PSMConnector connector = (PSMConnector)this.checkedListBoxControl1.GetItem(i);

                if (props.ConnectorsForUse.Contains(connector))
                {
                    this.checkedListBoxControl1.SetItemChecked(i, true);
                }
            }

            CustomizeControls();
        }

        private void GetProperties()
        {
            if (this.m_Properties == null)
            {
                this.m_Properties = new CyberArkConnFolderProperties();
            }

            this.m_Properties.UseExtendedAccountAPI = this.checkEditReadExtendedAccount.Checked;
            this.m_Properties.UseSSHCacheKey = this.checkEditUseCacheKeyForSSH.Checked;
            this.m_Properties.Passphrase = this.textEditPassphrase.Text;

            // Only an IBaseItem edit value yields an id; null or any other value stores
            // Guid.Empty.
            if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
            {
                this.m_Properties.CredentialsId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            } else
            {
                this.m_Properties.CredentialsId = Guid.Empty;
            }

            this.m_Properties.ConnectorsAll = this.AllComponents;

            if (this.m_Properties.ConnectorsForUse == null)
            {
                this.m_Properties.ConnectorsForUse = new List<PSMConnector>();
            }

            // The selection is rebuilt from scratch each time, so unchecked items drop out; the
            // Contains guard keeps an item from being added twice.
            this.m_Properties.ConnectorsForUse.Clear();

            foreach (PSMConnector item in this.checkedListBoxControl1.CheckedItems)
            {
                if (!this.m_Properties.ConnectorsForUse.Contains(item))
                {
                    this.m_Properties.ConnectorsForUse.Add(item);
                }
            }

        }

        /// <summary>
        /// The component label, list and refresh button also need the extended-API box unchecked.
        /// For example, with ReadOnly false and that box checked, the credential and passphrase
        /// editors are enabled but the component list is not.
        /// </summary>
        private void CustomizeControls()
        {
            this.labelCredentials.Enabled = !m_ReadOnly;
            this.labelControlPassphrase.Enabled = !m_ReadOnly;
            this.textEditPassphrase.Enabled = !m_ReadOnly;
            this.popupContainerEditCreds.Enabled = !m_ReadOnly;

            this.checkEditReadExtendedAccount.Enabled = !m_ReadOnly;
            this.checkEditUseCacheKeyForSSH.Enabled = !m_ReadOnly;

            this.labelControlConnComponents.Enabled = !m_ReadOnly && !this.checkEditReadExtendedAccount.Checked;
            this.checkedListBoxControl1.Enabled = !m_ReadOnly && !this.checkEditReadExtendedAccount.Checked;
            this.simpleButtonRefresh.Enabled = !m_ReadOnly && !this.checkEditReadExtendedAccount.Checked;
        }

        private void checkBoxSetMasterPassword_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        public bool ReadOnly
        {
            set
            {
                this.m_ReadOnly = value;
                CustomizeControls();
            }
        }

        public CloudAdminAPI.Interfaces.IBaseItem BaseItem { get => m_BaseItem; set => m_BaseItem = value; }

        private void simpleButtonRefresh_Click(object sender, EventArgs e)
        {
            // Captures the current edits first, so they survive the rebinding below.
            GetProperties();
            
            Guid credId = Guid.Empty;
        
            if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
            {
                credId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            }

            CyberArkSync sync = new CyberArkSync(this, credId);

            // Logs on only when no token is cached; the second check returns silently if logon
            // still left no token.
            if (String.IsNullOrEmpty(CyberArkCacheAccessor.Token))
            {
                sync.LogonCyberArk();
            }

            if (String.IsNullOrEmpty(CyberArkCacheAccessor.Token))
            {
                return;
            }

            List<PSMConnector> connectors = sync.GetPSMConnectors();

            // On a null result an error message is raised and the existing list and AllComponents
            // stay unchanged.
            if (connectors == null)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, global::PlugInCyberArk.Properties.Resources.NoConnectionComponentsFound);

                return;
            }

            this.AllComponents = connectors;

            // Unlike SetProperties, nothing here sets check marks from ConnectorsForUse after
            // rebinding.
            this.checkedListBoxControl1.DataSource = this.AllComponents;
        }

        private void checkEditReadExtendedAccount_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        public bool CreateItem
        {
            set
            {
                this.m_CreateItem = value;
            }
        }

        private void checkEditUseCacheKeyForSSH_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }
    }
}
