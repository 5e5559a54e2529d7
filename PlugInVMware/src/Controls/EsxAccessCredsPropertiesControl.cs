/*
 * A user control that edits an EsxAccessProperties object: the Properties setter loads a value
 * into the check box and the credential popup, and the getter, or any control losing focus, reads
 * the controls back into one cached instance. Loading first fills the popup's credential list
 * through a PopupEditTreeListHelper and then selects the stored id. Whenever the check box or the
 * ReadOnly flag changes, one handler recomputes which credential controls are enabled, so that
 * "use sync credentials" and read-only mode both lock the credential picker.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using PlugInVMware.DataObjects;
using PlugInVMware.Properties;

using System;
using System.Windows.Forms;

namespace PlugInVMware.Controls
{
    public partial class EsxAccessCredsPropertiesControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Kept so that the CheckedChanged handler can combine it with the check box state; there
        /// is no getter.
        /// </summary>
        private bool m_ReadOnly;
        /// <summary>
        /// Built lazily by GetProperties and reused afterwards, so every read of Properties returns
        /// this same instance, never the object passed to the setter.
        /// </summary>
        private EsxAccessProperties m_Properties;
        /// <summary>
        /// Holds the object last passed to the Properties setter.
        /// </summary>
        private EsxAccessProperties m_OrgProperties;

        private PopupEditTreeListHelper popupCredHelper;

        public EsxAccessCredsPropertiesControl()
        {
            // Must run first, because LocalizeControls and the helper both use the controls it
            // creates.
            InitializeComponent();
            LocalizeControls();

            popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);
            // Runs after InitializeComponent so that every nested control already exists and
            // receives the handler.
            RegisterFocusLostHandlers(this.Controls);
        }

        #region Focus Lost

        /// <summary>
        /// Walks the control tree depth-first, so controls inside the table panel get the handler
        /// as well as the panel itself.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control item in controls)
            {
                RegisterFocusLostHandlers(item.Controls);
                // Register the 'LostFocus' event handler 
                item.LostFocus += new EventHandler(ValueChanged);

            }
        }

        /// <summary>
        /// Its result is discarded: the call only refreshes the cached m_Properties.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        #endregion Focus Lost

        private void LocalizeControls()
        {
            this.labelGeneral.Text = Resources.Properties_Caption_AssignCreds;
            this.labelCredentials.Text = Resources.Properties_Credentials;

            this.checkEditUseSyncCredentials.Text = Resources.Properties_UseSyncCreds;

            // Removes '&' mnemonic markers, so a caption such as "&Credentials" gives the
            // accessible name "Credentials".
            this.popupContainerEditCreds.Properties.AccessibleName = Resources.Properties_Credentials.Replace("&", string.Empty);
        }

        #region Property Control Interface

        private EsxAccessProperties GetProperties()
        {
            // Created on first use, which lets a focus-lost event before any value is set still
            // produce a valid object.
            if (m_Properties == null)
                m_Properties = new EsxAccessProperties();

            m_Properties.UseSyncCreds = checkEditUseSyncCredentials.Checked;

            // Only an IBaseItem selection yields an id; null or any other edit value stores
            // Guid.Empty.
            if (this.popupContainerEditCreds.EditValue != null && this.popupContainerEditCreds.EditValue is IBaseItem)
                m_Properties.CredId = ((IBaseItem)this.popupContainerEditCreds.EditValue).ItemId;
            else
                m_Properties.CredId = Guid.Empty;

            return m_Properties;
        }

        private void SetProperties(EsxAccessProperties props)
        {
            // The list is loaded before the id is assigned, so the popup has items to match
            // against.
            popupCredHelper.LoadCredentials();

            this.popupContainerEditCreds.EditValue = props.CredId;
          
            this.checkEditUseSyncCredentials.Checked = props.UseSyncCreds;

            // Called directly so the enabled state is refreshed even when setting Checked raises
            // no change event.
            checkEditUseSyncCredentials_CheckedChanged(null, null);
        }

        public object Properties
        {
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                // A null value or one of another type is replaced by a default
                // EsxAccessProperties, so SetProperties always receives an object.
                if (value != null && value is EsxAccessProperties)
                    m_OrgProperties = (EsxAccessProperties)value;
                else
                    m_OrgProperties = new EsxAccessProperties();

                SetProperties(m_OrgProperties);
            }
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                this.popupContainerEditCreds.Enabled = !m_ReadOnly;
                this.checkEditUseSyncCredentials.Enabled = !m_ReadOnly;

                // Overrides the Enabled value just set on the popup, so it stays disabled while
                // sync credentials are selected even when ReadOnly is false.
                checkEditUseSyncCredentials_CheckedChanged(null, null);
            }
        }

        #endregion Property Control Interface

        private void checkEditUseSyncCredentials_CheckedChanged(object sender, EventArgs e)
        {
            bool bUseSyncCreds = checkEditUseSyncCredentials.Checked;

            // The picker is enabled only when both flags are false: for example, ReadOnly false
            // and the box checked leaves the label and the popup disabled.
            this.labelCredentials.Enabled = !bUseSyncCreds && !m_ReadOnly;
            this.popupContainerEditCreds.Enabled = !bUseSyncCreds && !m_ReadOnly;
        }
    }
}
