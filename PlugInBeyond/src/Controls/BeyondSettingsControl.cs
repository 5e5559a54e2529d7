/*
 * Edits a BeyondSettings object through the Properties member of CloudAdminAPI's
 * IPropertiesControl. Setting Properties clones the incoming value, or makes a default object if
 * the value is not a BeyondSettings, then writes its fields into the editors and applies the
 * read-only state. Reading Properties, or any child control losing focus, rebuilds m_Properties
 * from a fresh clone of that original plus the editor contents. Any BeyondSettings member without
 * an editor therefore carries over unchanged from the original. ReadOnly and Properties can be set
 * in either order, since both end in CustomizeControls.
 */
using PlugInBeyond.DataObjects;
using PlugInBeyond.Properties;
using System;
using System.Windows.Forms;


namespace PlugInBeyond.Controls
{
    public partial class BeyondSettingsControl : UserControl, CloudAdminAPI.Interfaces.IPropertiesControl
    {
        /// <summary>
        /// Holds the values read back from the editors. It is a fresh copy of m_OrgProperties made
        /// on each read.
        /// </summary>
        private BeyondSettings m_Properties;
        /// <summary>
        /// The clone taken when Properties is set; the shown code only replaces it there, and every
        /// read starts from it.
        /// </summary>
        private BeyondSettings m_OrgProperties;

        /// <summary>
        /// Only written through ReadOnly and only read by CustomizeControls.
        /// </summary>
        private bool m_ReadOnly;


        public BeyondSettingsControl()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates the controls and sets the texts
            // this replaces with resource strings.
            LocalizeControls();

            // Hooks every control, nested ones included, so leaving any editor refreshes
            // m_Properties.
            RegisterFocusLostHandlers(Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach ( Control element in controls)
            {
                // Recursing first reaches the editors inside tablePanel1, which are not direct
                // children of this control.
                RegisterFocusLostHandlers(element.Controls);
                element.LostFocus += new EventHandler(ValueChanged);
            }
        }

        /// <summary>
        /// The sender is ignored; all editors are read back each time.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }


        public bool ReadOnly
        {
            set { m_ReadOnly = value; CustomizeControls(); }
        }

        private void LocalizeControls()
        {
            labelGeneral.Text = Resources.Properties_General_Caption;
            labelBaseUrl.Text = Resources.Properties_BaseUrl;
            labelApiKey.Text = Resources.Properties_ApiKey;
            labelControlReadLimit.Text = Resources.Properties_ReadLimit;
            labelControlDuration.Text = Resources.Properties_SessionDuration;
            checkEditSyncApps.Text = Resources.Properties_SyncRdpApps;
            checkEditUseCaching.Text = Resources.Properties_UseCaching;
            labelControlPlatformIdsSSH.Text = Resources.Properties_PlatformIdsSSH;
        }

        #region IPropertyControl Member

        public object Properties
        {
            get
            {
                GetProperties();
                return m_Properties;
            }

            set
            {
                // A null or a value of another type gives default settings rather than an
                // exception.
                if (value is BeyondSettings)
                    m_OrgProperties = (BeyondSettings)((BeyondSettings)value).Clone();
                else
                    m_OrgProperties = new BeyondSettings();

                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(BeyondSettings props)
        {
            textEditBaseUrl.Text = props.BaseUrl;
            textEditApiKey.Text = props.ApiKey;
            textEditSessionDuration.Text = props.SessionDuration.ToString();
            textEditReadLimit.Text = props.ReadLimit.ToString();
            checkEditSyncApps.Checked = props.SyncRdpApps;
            checkEditUseCaching.Checked = props.UseCaching;
            textEditPlatformIdsSSH.Text = props.PlatformIdsSSH;

            CustomizeControls();
        }

        private void GetProperties()
        {
            // m_OrgProperties is still null if a focus loss comes before Properties is set;
            // defaults are used then.
            m_Properties = m_OrgProperties != null
                ? (BeyondSettings)m_OrgProperties.Clone()
                : new BeyondSettings();

            m_Properties.BaseUrl = textEditBaseUrl.Text;
            m_Properties.ApiKey = textEditApiKey.Text;
            m_Properties.SyncRdpApps = checkEditSyncApps.Checked;
            m_Properties.UseCaching = checkEditUseCaching.Checked;
            m_Properties.PlatformIdsSSH = textEditPlatformIdsSSH.Text;

            // If the text is empty or not a number (including one beyond Int32), the loaded
            // value is kept. The result is then raised to at least 1, so "0" becomes 1.
            try
            {
                m_Properties.SessionDuration = Convert.ToInt32(textEditSessionDuration.Text);
            }
            catch (Exception)
            {
            }
            if( m_Properties.SessionDuration < 1)
            {
                m_Properties.SessionDuration = 1;
            }

            try
            {
                m_Properties.ReadLimit = Convert.ToInt32(textEditReadLimit.Text);
            }
            catch (Exception)
            {
            }
            // Same rule as the session duration: for example "-5" parses to -5 and is raised to 1,
            // while "abc" keeps the loaded value.
            if( m_Properties.ReadLimit < 1)
            {
                m_Properties.ReadLimit = 1;
            }
        }

        private void CustomizeControls()
        {
            // Labels are switched through Enabled, while the editors use ReadOnly, so their
            // contents still show.
            labelBaseUrl.Enabled = !m_ReadOnly;
            textEditBaseUrl.ReadOnly = m_ReadOnly;
            labelApiKey.Enabled = !m_ReadOnly;
            textEditApiKey.ReadOnly = m_ReadOnly;
            labelControlDuration.Enabled = !m_ReadOnly;
            labelControlReadLimit.Enabled = !m_ReadOnly;
            textEditSessionDuration.ReadOnly = m_ReadOnly;
            textEditReadLimit.ReadOnly = m_ReadOnly;
            checkEditSyncApps.ReadOnly = m_ReadOnly;
            checkEditUseCaching.ReadOnly = m_ReadOnly;
            textEditPlatformIdsSSH.ReadOnly = m_ReadOnly;
        }

        #endregion

    }
}
