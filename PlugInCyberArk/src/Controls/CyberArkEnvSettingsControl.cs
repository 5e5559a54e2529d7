/*
 * Shows a CyberArk environment settings object in DevExpress editors and reads the edits back.
 * Setting Properties clones the incoming settings, or makes defaults, and SetProperties pushes
 * every value into the controls. Getting Properties runs GetProperties, which copies the control
 * values into m_Properties, a separate instance that is reused on every read. AllComponents holds
 * the connector list shown in the checked list box, and the refresh button replaces it with a list
 * fetched after a logon. CustomizeControls sets the enabled states from m_ReadOnly and two check
 * boxes, and runs after each load and on check-box changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CommonUIHelper.KeyValue;
using PlugInCyberArk.DataObjects;
using PlugInCyberArk.Helper;



namespace PlugInCyberArk.Controls
{
    using System.Linq;
    using CloudAdminAPI.Interfaces;

    /// <summary>
    /// UserControl for setting the CyberArk Environmentsetting.
    /// </summary>
    public partial class CyberArkEnvSettingsControl : UserControl, IPropertiesControl
    {
        #region private member

        /// <summary>
        /// Controllike load user settings and configrations
        /// </summary>
        private CyberArkEnvSettings m_Properties;

        /// <summary>
        /// Controllike load user settings and configrations
        /// </summary>
        private CyberArkEnvSettings m_OrgProperties;


        /// <summary>
        /// Read only by CustomizeControls, so a new value takes effect on the next load or
        /// check-box change, not at once.
        /// </summary>
        private bool m_ReadOnly;


        #endregion private member

        /// <summary>
        /// Same list reference as the loaded ConnectorsAll until a refresh replaces it;
        /// GetProperties writes it back to ConnectorsAll.
        /// </summary>
        private List<PSMConnector> AllComponents;

        /// <summary>
        /// Constructor of CyberArkEnvSetting User Control.
        /// </summary>
        public CyberArkEnvSettingsControl()
        {
            // InitializeComponent must run first, because LocalizeControls relabels and fills the
            // controls it creates.
            this.InitializeComponent();
            this.LocalizeControls();
        }

        /// <summary>
        /// Gets or sets the read only.
        /// </summary>
        /// <value>The read only.</value>
        public bool ReadOnly
        {
            // Only stores the flag; set it before Properties so that the load's CustomizeControls
            // call uses it.
            set { this.m_ReadOnly = value; }
        }

        /// <summary>
        /// Localize the Controls.
        /// </summary>
        private void LocalizeControls()
        {
            // Resource strings replace the captions set in the designer.
            labelHost.Text = global::PlugInCyberArk.Properties.Resources.Properties_Host;
            labelLogonMethod.Text = global::PlugInCyberArk.Properties.Resources.Properties_AuthType;
            checkEditUseUndocumentedAPIConnComp.Text =  global::PlugInCyberArk.Properties.Resources.Properties_UseExtendedAccountAPI;
            labelGeneral.Text = global::PlugInCyberArk.Properties.Resources.Properties_General_Caption;
            labelControlSSHOptions.Text = global::PlugInCyberArk.Properties.Resources.Properties_SSHOptions_Caption;
            labelControlConnectionOptions.Text = global::PlugInCyberArk.Properties.Resources.Properties_ConnectionOptions_Caption;
            checkEditUseIPInsteadOfDnsName.Text = global::PlugInCyberArk.Properties.Resources.Properties_UseIPInsteadOfDnsName;
            checkEditUseSSHCacheKey.Text = global::PlugInCyberArk.Properties.Resources.Properties_UseSSHCacheKey;
            checkEditCloudBased.Text = global::PlugInCyberArk.Properties.Resources.Properties_UseCloudBased;

            // GetProperties casts the selected item to KeyValueIntString, so the items added here
            // must be of that type.
            CyberarkUiHelper.SetAuthMethodsCombo(comboBoxEditLogonMethod);
        }

        #region IPropertiesControl Members

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public object Properties
        {
            set
            {
                // A null value or any other type fails this test and falls back to a new default
                // settings object.
                if (value is CyberArkEnvSettings)
                {
                    // The control keeps a clone rather than the caller's instance, and edits are
                    // read into m_Properties, not into this copy.
                    this.m_OrgProperties = (CyberArkEnvSettings)((CyberArkEnvSettings)value).Clone();
                }
                else
                {
                    this.m_OrgProperties = new CyberArkEnvSettings();
                }
                SetProperties(this.m_OrgProperties);
            }
            get
            {
                // After the first read, every read returns the same instance, refreshed from the
                // current control values.
                this.GetProperties();
                return this.m_Properties;
            }
        }

        /// <summary>
        /// Sets the properties of the usercontrol.
        /// </summary>
        /// <param name="props">The properties.</param>
        private void SetProperties(CyberArkEnvSettings props)
        {
            // Selects the combo entry by the enum's integer value.
            KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditLogonMethod, (int)props.LogonMethod);
            this.textEditTenantId.Text = props.TenantId;
            this.textEditUrl.Text = props.Url;
            this.checkEditCloudBased.Checked = props.CloudBased;
            this.checkEditUseUndocumentedAPIConnComp.Checked = props.UseExtendedAccountAPI;
            this.checkEditUseSSHCacheKey.Checked = props.UseSSHCacheKey;
            this.checkEditUseIPInsteadOfDnsName.Checked = props.ResolveIPForPSMPAddress;

            this.textEditPassphrase.Text = props.Passphrase;
            // Fill Components list
            checkedListBoxControl1.DataSource = props.ConnectorsAll;
           

            // The refresh button may later replace this list, and GetProperties writes whichever
            // list is current.
            this.AllComponents = props.ConnectorsAll;
            
            // Items are looked up by index, so list box order must match ConnectorsAll. With three
            // connectors and only the second in ConnectorsForUse, only index 1 is checked. Both
            // lists must be non-null.
            for (int i = 0; i < props.ConnectorsAll.Count; i++)
            {
                var connector = (PSMConnector)checkedListBoxControl1.GetItem(i);
                if (props.ConnectorsForUse.Contains(connector))
                {
                    checkedListBoxControl1.SetItemChecked(i, true);
                }
            }


            // PuttyCommandLines must be non-null; each entry becomes one line of the memo.
            memoEditSSHCommandLines.Lines = props.PuttyCommandLines.ToArray();
            

            // Runs after the check boxes are set, so the enabled states match the loaded values.
            CustomizeControls();
        }

        /// <summary>
        /// Gets the Properties from the usercontrol.
        /// </summary>
        private void GetProperties()
        {
            if (this.m_Properties == null)
            {
                this.m_Properties = new CyberArkEnvSettings();
            }

            this.m_Properties.Url = this.textEditUrl.Text;
            // If no item is selected, SelectedItem is null and reading Key throws.
            this.m_Properties.LogonMethod = (CyberArkAuthTypes) ((KeyValueIntString) comboBoxEditLogonMethod.SelectedItem).Key;
            this.m_Properties.CloudBased = this.checkEditCloudBased.Checked;
            this.m_Properties.TenantId = this.textEditTenantId.Text;
            this.m_Properties.UseExtendedAccountAPI = this.checkEditUseUndocumentedAPIConnComp.Checked;
            this.m_Properties.UseSSHCacheKey = this.checkEditUseSSHCacheKey.Checked;

            this.m_Properties.Passphrase = this.textEditPassphrase.Text;
            this.m_Properties.ResolveIPForPSMPAddress = this.checkEditUseIPInsteadOfDnsName.Checked;

            // After a refresh this is the fetched list, not the one that was loaded.
            this.m_Properties.ConnectorsAll = this.AllComponents;
            this.m_Properties.PuttyCommandLines = this.memoEditSSHCommandLines.Lines;

            if (this.m_Properties.ConnectorsForUse == null)
            {
                this.m_Properties.ConnectorsForUse = new List<PSMConnector>();
            }

            // Clearing first means unchecked connectors drop out. The list is then rebuilt from
            // the checked items, and the Contains guard keeps duplicates out.
            this.m_Properties.ConnectorsForUse.Clear();

            
            foreach (PSMConnector connector in this.checkedListBoxControl1.CheckedItems)
            {
                if (!this.m_Properties.ConnectorsForUse.Contains(connector))
                {
                    this.m_Properties.ConnectorsForUse.Add(connector);
                }
            }
        }

        private void checkEditCloudBased_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditUseSSHCacheKey_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }
         
        private void simpleButtonRefreshComponents_Click(object sender, EventArgs e)
        {
            // Copies the current edits into m_Properties before the sync object is created from
            // this control.
            GetProperties();

            var api = new CyberArkSync(this);

            // Logs on only when no token is cached yet.
            if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
            {
                api.LogonCyberArk();
            }

            // If the logon left no token, the refresh stops here without changing the list.
            if (string.IsNullOrEmpty(CyberArkCacheAccessor.Token))
            {
                return;
            }

            // Liste holen

            this.AllComponents = api.GetPSMConnectors();


            // A null result shows an error and leaves the list box bound to its previous data
            // source.
            if (this.AllComponents == null)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, global::PlugInCyberArk.Properties.Resources.NoConnectionComponentsFound);
                return;
            }

            // Rebinding replaces the displayed items; this method puts no check marks on the new
            // items.
            checkedListBoxControl1.DataSource = this.AllComponents;
        }
        #endregion

        private void popupContainerEditCredentials_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditUseUndocumentedAPIConnComp_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Customizes the Controls based on the user options and rights.
        /// </summary>
        private void CustomizeControls()
        {
            // Read-only mode disables every control handled here. The tenant-ID pair also needs
            // cloud-based checked, and the component list and refresh button need the
            // undocumented-API box unchecked. Example: not read-only, cloud unchecked and API
            // checked leaves the tenant fields, component list and refresh button disabled, and
            // the rest enabled.
            this.checkEditCloudBased.Enabled = !this.m_ReadOnly;
            this.labelControlTenantId.Enabled = !this.m_ReadOnly && this.checkEditCloudBased.Checked;
            this.textEditTenantId.Enabled = !this.m_ReadOnly && this.checkEditCloudBased.Checked;
            this.checkEditUseIPInsteadOfDnsName.Enabled = !this.m_ReadOnly;
            this.labelHost.Enabled = !this.m_ReadOnly;
            this.textEditUrl.Enabled = !this.m_ReadOnly;
            this.labelControlSSHCommandLines.Enabled = !this.m_ReadOnly;
            this.memoEditSSHCommandLines.Enabled = !this.m_ReadOnly;
            this.labelLogonMethod.Enabled = !this.m_ReadOnly;
            this.comboBoxEditLogonMethod.Enabled = !this.m_ReadOnly;
            this.labelControlPassphrase.Enabled = !this.m_ReadOnly;
            this.textEditPassphrase.Enabled = !this.m_ReadOnly;
            this.checkEditUseUndocumentedAPIConnComp.Enabled = !this.m_ReadOnly;
            this.textEditPassphrase.Enabled = !this.m_ReadOnly;
            this.labelControlConnectionComponents.Enabled = !this.m_ReadOnly && !checkEditUseUndocumentedAPIConnComp.Checked;
            this.checkedListBoxControl1.Enabled = !this.m_ReadOnly && !checkEditUseUndocumentedAPIConnComp.Checked;
            this.simpleButtonRefreshComponents.Enabled = !this.m_ReadOnly && !checkEditUseUndocumentedAPIConnComp.Checked;
        }
    }
}
