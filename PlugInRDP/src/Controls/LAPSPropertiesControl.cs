/*
 * Edits a LAPS settings object through the designer-built controls. Setting Properties clones the
 * incoming object, or starts from a new one, and pushes its fields into the editors. Reading
 * Properties, or any focus loss on a control present at construction, copies the editor state back
 * into a separate working object. CustomizeControls recomputes which editors are enabled from the
 * read-only flag, the activate checkbox, the version index and the decryption checkbox, and the
 * change handlers call it so enabling follows user edits.
 */
using System;
using CloudAdminAPI.Interfaces;
using System.ComponentModel;
using System.Windows.Forms;
using PlugInRDP.DataObjects;

namespace PlugInRDP.Controls
{
    public partial class LAPSPropertiesControl : UserControl, IPropertiesControl
    { 
        /// <summary>
        /// Working object filled by GetProperties; created on first use and reused afterwards, so
        /// every read of Properties returns the same instance.
        /// </summary>
        private PlugInRDP.DataObjects.RDPLAPSProperties m_Properties = null;
        /// <summary>
        /// Clone of the last value given to the Properties setter; the editors are loaded from it,
        /// and GetProperties never writes to it.
        /// </summary>
        private PlugInRDP.DataObjects.RDPLAPSProperties m_OrgProperties = null;
        private bool m_ReadOnly = false;
        private CloudAdminCommon.Helper.PopupEditTreeListHelper popupCredHelper;

        public LAPSPropertiesControl()
        {
            InitializeComponent();
            LocalizeControls();
            // Created after InitializeComponent because it wraps popupContainerEditCreds, which
            // must already exist.
            popupCredHelper = new CloudAdminCommon.Helper.PopupEditTreeListHelper(popupContainerEditCreds);
            // Called after the designer has added every control, so the whole tree present at this
            // point gets the handler.
            RegisterFocusLostHandlers(this.Controls);
        }

        /// <summary>
        /// Recurses into children before attaching to the parent, so editors nested inside
        /// tablePanel1 are covered too; controls added later are not.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += new EventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// Ignores the sender; any focus loss rebuilds the whole working object from all editors.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        private void LocalizeControls()
        {
            this.checkEditActivateLAPS.Text = PlugInRDP.Properties.Resources.Properties_LAPS_ActivateLAPS;
            this.checkEditUseWindowsIdentity.Text = PlugInRDP.Properties.Resources.Properties_LAPS_UseWindowsIdentity;
            this.checkEditUseDomainFromCred.Text = PlugInRDP.Properties.Resources.Properties_LAPS_UseDomainParameter;
            this.checkEditUseDCFromCred.Text = PlugInRDP.Properties.Resources.Properties_LAPS_UseDCParameter;
            this.labelLocalAdminLAPS.Text = PlugInRDP.Properties.Resources.Properties_LAPS_LocalAdminLAPS;
            this.labelLAPSConfiguration.Text = PlugInRDP.Properties.Resources.Properties_LAPS_Caption;
            this.labelControlLAPSVersion.Text = PlugInRDP.Properties.Resources.Properties_LAPS_Version;
            this.checkEditUseDecyrptionCred.Text = PlugInRDP.Properties.Resources.Properties_LAPS_UseDecryptionCredentials;

            // The item order matters because the selected index is stored directly as Version, and
            // CustomizeControls treats any index above 0 as enabling the domain, domain-controller
            // and decryption options.
            comboBoxEditLAPSVersion.Properties.Items.Clear();
            this.comboBoxEditLAPSVersion.Properties.Items.Add(PlugInRDP.Properties.Resources.Properties_LAPS_Version_1);
            this.comboBoxEditLAPSVersion.Properties.Items.Add(PlugInRDP.Properties.Resources.Properties_LAPS_Version_2_AD);
            this.comboBoxEditLAPSVersion.Properties.Items.Add(PlugInRDP.Properties.Resources.Properties_LAPS_Version_2_AAD);
        }

        #region IPropertiesControl Members
        public object Properties
        {
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Any other value, including null, resets the editor to a default object.
                if (value is PlugInRDP.DataObjects.RDPLAPSProperties)
                    m_OrgProperties = (PlugInRDP.DataObjects.RDPLAPSProperties)((PlugInRDP.DataObjects.RDPLAPSProperties)value).Clone();
                else
                    m_OrgProperties = new PlugInRDP.DataObjects.RDPLAPSProperties();

                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(PlugInRDP.DataObjects.RDPLAPSProperties props)
        {
            // Loads the credential list before EditValue is assigned below.
            popupCredHelper.LoadCredentials();

            this.checkEditActivateLAPS.Checked = props.ActivateLAPS;
            this.checkEditUseWindowsIdentity.Checked = props.UseWindowsIdentity;
            this.textEditLocalAdminLAPS.Text = props.LocalAdminLAPS;
            // Version is used directly as an item index, e.g. 2 selects the third item added in
            // LocalizeControls.
            this.comboBoxEditLAPSVersion.SelectedIndex = props.Version;
            this.checkEditUseDomainFromCred.Checked = props.UseDomainParameter;
            this.checkEditUseDCFromCred.Checked = props.UseDomainControllerParameter;
            // Derived rather than stored: any non-empty Guid checks the box.
            this.checkEditUseDecyrptionCred.Checked = !Guid.Empty.Equals(props.DecryptCredentialsId);

            this.popupContainerEditCreds.EditValue = props.DecryptCredentialsId;

            // Runs last so enabling reflects every value just loaded.
            CustomizeControls();
        }

        private void GetProperties()
        {
            if (m_Properties == null)
                m_Properties = new PlugInRDP.DataObjects.RDPLAPSProperties();

            m_Properties.ActivateLAPS = this.checkEditActivateLAPS.Checked;
            m_Properties.UseWindowsIdentity = this.checkEditUseWindowsIdentity.Checked;
            m_Properties.LocalAdminLAPS = this.textEditLocalAdminLAPS.Text;
            m_Properties.Version = this.comboBoxEditLAPSVersion.SelectedIndex;
            m_Properties.UseDomainParameter = this.checkEditUseDomainFromCred.Checked;
            m_Properties.UseDomainControllerParameter = this.checkEditUseDCFromCred.Checked;

            // Three cases: unchecked clears the id, a selected IBaseItem supplies its ItemId, and
            // anything else, such as null or a raw Guid, also yields Guid.Empty.
            if (!this.checkEditUseDecyrptionCred.Checked)
            {
                m_Properties.DecryptCredentialsId = Guid.Empty;
            }
            else if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
            {
                m_Properties.DecryptCredentialsId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            }
            else
            {
                m_Properties.DecryptCredentialsId = Guid.Empty;
            }
        }

        /// <summary>
        /// Write-only; the new flag takes effect at once through CustomizeControls.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }
        #endregion

        /// <summary>
        /// Every dependent editor needs LAPS activated and not read-only. The domain,
        /// domain-controller and decryption options also need a version index above 0, so index 0
        /// or -1 (nothing selected) disables them, and the popup additionally needs the decryption
        /// box checked.
        /// </summary>
        private void CustomizeControls()
        {
            checkEditActivateLAPS.Enabled = !m_ReadOnly;

            checkEditUseWindowsIdentity.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly;

            labelLocalAdminLAPS.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly;
            textEditLocalAdminLAPS.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly;

            labelControlLAPSVersion.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly;
            comboBoxEditLAPSVersion.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly;
            checkEditUseDomainFromCred.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly && comboBoxEditLAPSVersion.SelectedIndex > 0;
            checkEditUseDCFromCred.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly && comboBoxEditLAPSVersion.SelectedIndex > 0;

            checkEditUseDecyrptionCred.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly && comboBoxEditLAPSVersion.SelectedIndex > 0;
            popupContainerEditCreds.Enabled = checkEditActivateLAPS.Checked && !m_ReadOnly && comboBoxEditLAPSVersion.SelectedIndex > 0 && checkEditUseDecyrptionCred.Checked;
        }

        /// <summary>
        /// Checking this box unchecks the domain-controller box; that change fires the other
        /// handler, which finds the condition false and stops.
        /// </summary>
        private void checkEditUseDomainFromCred_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditUseDCFromCred.Checked && checkEditUseDomainFromCred.Checked)
                checkEditUseDCFromCred.Checked = false;
        }

        /// <summary>
        /// Mirror of the domain handler, keeping the two parameter options mutually exclusive.
        /// </summary>
        private void checkEditUseDCFromCred_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditUseDCFromCred.Checked && checkEditUseDomainFromCred.Checked)
                checkEditUseDomainFromCred.Checked = false;
        }

        private void comboBoxEditLAPSVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditUseDecyrptionCred_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditActivateLAPS_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }
    }
}
