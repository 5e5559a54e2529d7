/*
 * Edits the access settings page. SetProperties fills the credential popup, the filter text and
 * the cache check box from a CyberArkAccessSettings object, and reading Properties copies those
 * editor values back into one kept instance. The popup helper is built after InitializeComponent,
 * so the editor exists before any value is set. ReadOnly only switches Enabled on the editors, and
 * every SetProperties applies it again.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using PlugInCyberArk.DataObjects;

namespace PlugInCyberArk.Controls
{
    /// <summary>
    /// The access settings of the environment: the credential that logs on to the vault, the
    /// accounts filter and whether the accounts list is cached.
    /// </summary>
    public partial class CyberArkAccessSettingsControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Created on the first read by GetProperties and reused afterwards, so every read of
        /// Properties returns this same instance with all its fields overwritten from the editors;
        /// the object passed to the setter is never stored here.
        /// </summary>
        private CyberArkAccessSettings m_Properties = null;
        private bool m_ReadOnly;
        private PopupEditTreeListHelper popupCredHelper;

        public CyberArkAccessSettingsControl()
        {
            InitializeComponent();
            LocalizeControls();

            // SetProperties uses this helper to fill the credential list and to select the stored
            // credential.
            popupCredHelper = new PopupEditTreeListHelper(this.popupContainerEditCreds);
        }

        private void LocalizeControls()
        {
            labelGeneral.Text = global::PlugInCyberArk.Properties.Resources.Properties_General_Caption;
            labelCredentials.Text = global::PlugInCyberArk.Properties.Resources.Properties_Credentials;
            labelFilter.Text = global::PlugInCyberArk.Properties.Resources.Properties_AccountsFilterConnSync;
            checkEditCacheAccounts.Text = global::PlugInCyberArk.Properties.Resources.Properties_CacheAccounts;
        }

        /// <summary>
        /// Reading runs GetProperties first, so the returned object always shows the current editor
        /// values.
        /// </summary>
        public object Properties
        {
            get
            {
                GetProperties();
                return this.m_Properties;
            }

            set
            {
                // A null value or one of another type falls back to default settings instead of
                // failing.
                SetProperties(value as CyberArkAccessSettings ?? new CyberArkAccessSettings());
            }
        }

        private void SetProperties(CyberArkAccessSettings props)
        {
            // The credentials are loaded before the stored CredentialsId is focused, so the list
            // is filled when the selection is made.
            popupCredHelper.LoadCredentials();
            popupCredHelper.SetFocusedNode(props.CredentialsId);
            this.textEditFilter.Text = props.AccountsFilter;
            this.checkEditCacheAccounts.Checked = props.CacheAccountsList;
            CustomizeControls();
        }

        private void GetProperties()
        {
            if (this.m_Properties == null)
            {
                this.m_Properties = new CyberArkAccessSettings();
            }

            // Only an IBaseItem edit value carries an id; an empty or any other value stores
            // Guid.Empty, so having no selection reads back as no credential.
            if (this.popupContainerEditCreds.EditValue is IBaseItem)
            {
                this.m_Properties.CredentialsId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            } else
            {
                this.m_Properties.CredentialsId = Guid.Empty;
            }
            this.m_Properties.AccountsFilter = this.textEditFilter.Text;
            this.m_Properties.CacheAccountsList = this.checkEditCacheAccounts.Checked;
        }

        private void CustomizeControls()
        {
            this.labelCredentials.Enabled = !m_ReadOnly;
            this.popupContainerEditCreds.Enabled = !m_ReadOnly;
            this.labelFilter.Enabled = !m_ReadOnly;
            this.textEditFilter.Enabled = !m_ReadOnly;
            this.checkEditCacheAccounts.Enabled = !m_ReadOnly;
        }

        public bool ReadOnly
        {
            set
            {
                this.m_ReadOnly = value;
                CustomizeControls();
            }
        }
    }
}
