/*
 * A user control that shows the connection settings of an RDP connection and lets the user edit
 * them. Assigning Properties stores a clone of the incoming object, or a new default one, and
 * writes its values into the editors through SetProperties. Reading Properties, and any control
 * losing focus, runs GetProperties, which copies every editor back into one reused m_Properties
 * instance. ReadOnly and the two credential checkboxes all go through CustomizeControls, which
 * keeps Restricted Admin and Remote Credential Guard from both being editable once one is checked.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CommonUIHelper.KeyValue;
using PlugInRDP.DataObjects;
using PlugInRDP.Properties;

namespace PlugInRDP.Controls
{
    public partial class ConnectionPropertiesControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Created on the first GetProperties call and reused after that, so every read of
        /// Properties returns the same instance with its fields overwritten.
        /// </summary>
        private RDPConnectionProperties m_Properties;
        /// <summary>
        /// Holds what Clone returned for the assigned object, so the editors are filled from that
        /// result rather than from the caller's reference.
        /// </summary>
        private RDPConnectionProperties m_OrgProperties;
        private bool m_ReadOnly = false;


        /// <summary>
        /// InitializeComponent must run first because it creates the controls. The combo items must
        /// exist before SetProperties selects an entry by key.
        /// </summary>
        public ConnectionPropertiesControl()
        {
            InitializeComponent();

            LocalizeControls();

            RegisterFocusLostHandlers(Controls);
        }

        
        /// <summary>
        /// Walks the control tree depth first and hooks every control, including panels and labels.
        /// Running it a second time would add a second handler to each control.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control item in controls)
            {
                RegisterFocusLostHandlers(item.Controls);
                item.LostFocus += new EventHandler(ValueChanged);
            }
        }

        void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        /// <summary>
        /// The designer captions are placeholders; each caption is replaced here with its resource
        /// string.
        /// </summary>
        private void LocalizeControls()
        {
			labelGeneral.Text = Resources.Properties_Connection_General;
			labelAuthentication.Text = Resources.Properties_Connection_ServerAuth;

			labelPort.Text = Resources.Properties_Connection_Port;
            checkEditConsole.Text = Resources.Properties_Connection_ConnectToConsole;
            checkEditReconnect.Text = Resources.Properties_Connection_ReconnectIfDropped;
            checkEditCompression.Text = Resources.Properties_Connection_Compression;
            checkEditUseMultimon.Text = Resources.Properties_Connection_UseMultiMonitor;
            checkEditDisableCredSSP.Text = Resources.Properties_Connection_DisableCredSspSupport;
            checkEditRestrictedAdmin.Text = Resources.Properties_Connection_RestrictedAdmin;
            checkEditRemoteCredGuard.Text = Resources.Properties_Connection_RemoteCredentialGuard;
            checkEditUsePluginDlls.Text = Resources.Properties_Connection_UsePluginDlls;


			labelClientProtocolSpec.Text = Resources.Properties_Connection_ClientProtocolSpec;
			labelLoadBalancerInfo.Text = Resources.Properties_Connection_LoadBalancerInfo;

			// Strips the mnemonic marker for screen readers, so "&Mode" becomes "Mode".
			comboBoxEditClientProtocolSpec.Properties.AccessibleName = Resources.Properties_Connection_ClientProtocolSpec.Replace("&", String.Empty);
			comboBoxEditClientProtocolSpec.Properties.Items.Clear();
			// The keys are added as 0, 2, 1, so list position and key differ: the second entry has
			// key 2. Reading and writing must therefore go by key and never by index.
			comboBoxEditClientProtocolSpec.Properties.Items.Add(new KeyValueIntString(0, Resources.Properties_Connection_ClientCacheMode_FullMode));
			comboBoxEditClientProtocolSpec.Properties.Items.Add(new KeyValueIntString(2, Resources.Properties_Connection_ClientCacheMode_SmallCacheMode));
			comboBoxEditClientProtocolSpec.Properties.Items.Add(new KeyValueIntString(1, Resources.Properties_Connection_ClientCacheMode_ThinClientMode));


			labelAuthenticationVerification.Text = Resources.Properties_Connection_Authentication;
			comboBoxEditAuthentication.Properties.AccessibleName = Resources.Properties_Connection_Authentication.Replace("&", String.Empty);
			comboBoxEditAuthentication.Properties.Items.Clear();
			comboBoxEditAuthentication.Properties.Items.Add(new KeyValueIntString(0, Resources.Properties_Connection_Authentication_NoAuth));
			comboBoxEditAuthentication.Properties.Items.Add(new KeyValueIntString(1, Resources.Properties_Connection_Authentication_RequireAuth));
			comboBoxEditAuthentication.Properties.Items.Add(new KeyValueIntString(2, Resources.Properties_Connection_Authentication_AttemptAuth));
        }

        /// <summary>
        /// The getter syncs from the editors first, so it reflects edits made since the last focus
        /// change.
        /// </summary>
        public object Properties
        {
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                if (value != null && value is RDPConnectionProperties)
                {
                    m_OrgProperties = (RDPConnectionProperties)((RDPConnectionProperties)value).Clone();
                }
                else
                {
                    // A null value or an object of another type resets the editors to the defaults
                    // of a new RDPConnectionProperties.
                    m_OrgProperties = new RDPConnectionProperties();
                }

                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Write only. Each assignment reapplies the enabled and read-only state to every editor.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        /// <summary>
        /// Checkboxes are disabled while the text and combo editors switch to ReadOnly. A checked
        /// Restricted Admin disables Remote Credential Guard and the other way round; if both load
        /// as checked, both end up disabled. Nothing is unchecked here.
        /// </summary>
        private void CustomizeControls()
        {
            checkEditCompression.Enabled = !m_ReadOnly;
            checkEditConsole.Enabled = !m_ReadOnly;
            checkEditDisableCredSSP.Enabled = !m_ReadOnly;
            checkEditRestrictedAdmin.Enabled = !m_ReadOnly && !checkEditRemoteCredGuard.Checked;
            checkEditRemoteCredGuard.Enabled = !m_ReadOnly && !checkEditRestrictedAdmin.Checked;
            checkEditReconnect.Enabled = !m_ReadOnly;
            checkEditUsePluginDlls.Enabled = !m_ReadOnly;
            checkEditUseMultimon.Enabled = !m_ReadOnly;
            comboBoxEditClientProtocolSpec.ReadOnly = m_ReadOnly;
        	comboBoxEditAuthentication.ReadOnly = m_ReadOnly;
			textEditPort.ReadOnly = m_ReadOnly;
			textEditLoadBalancerInfo.ReadOnly = m_ReadOnly;

			labelAuthenticationVerification.Enabled = !m_ReadOnly; 
			labelPort.Enabled = !m_ReadOnly;
			labelClientProtocolSpec.Enabled = !m_ReadOnly;
			labelLoadBalancerInfo.Enabled = !m_ReadOnly;
        }

        /// <summary>
        /// Setting either credential checkbox raises its CheckedChanged handler, so the exclusion
        /// state is recomputed while the values load.
        /// </summary>
        private void SetProperties(RDPConnectionProperties props)
        {
            checkEditCompression.Checked = props.Compression;
            checkEditConsole.Checked = props.ConnectToConsole;
            checkEditDisableCredSSP.Checked = props.DisableCredSSP;
            checkEditRestrictedAdmin.Checked = props.RestrictedAdmin;
            checkEditRemoteCredGuard.Checked = props.RemoteCredentialGuard;
            textEditPort.Text = props.Port.ToString();
            checkEditReconnect.Checked = props.ReconnectIfConnectionDroped;
            checkEditUseMultimon.Checked = props.UseMultiMonitor;
            checkEditUsePluginDlls.Checked = props.PluginsEnabled;
            textEditLoadBalancerInfo.Text = props.LoadBalancerInfo;

            // The enum is turned into its integer so the helper can pick the combo item whose key
            // matches.
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditClientProtocolSpec, Convert.ToInt32(props.ClientProtocolSpec));
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditAuthentication, Convert.ToInt32(props.Authentication));
        }

        private void checkEditRestrictedAdmin_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditRemoteCredGuard_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Copies the editors into m_Properties without comparing them to m_OrgProperties; it only
        /// overwrites fields.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new RDPConnectionProperties();
            }

            m_Properties.Compression = checkEditCompression.Checked;
            m_Properties.ConnectToConsole = checkEditConsole.Checked;
            m_Properties.DisableCredSSP = checkEditDisableCredSSP.Checked;
            m_Properties.RestrictedAdmin = checkEditRestrictedAdmin.Checked;
            m_Properties.RemoteCredentialGuard = checkEditRemoteCredGuard.Checked;
            // The numeric mask allows at most five digits, so the value can exceed the valid port
            // range (99999 passes). Text that is no number, such as a cleared field, gives 0, the
            // value the mask keeps after a delete; this also runs on every LostFocus.
            int.TryParse(textEditPort.Text, out m_Properties.Port);
            m_Properties.ReconnectIfConnectionDroped = checkEditReconnect.Checked;
            m_Properties.PluginsEnabled = checkEditUsePluginDlls.Checked;
            m_Properties.UseMultiMonitor = checkEditUseMultimon.Checked;
            m_Properties.LoadBalancerInfo = textEditLoadBalancerInfo.Text;

            // Each combo must have a selected item here, because SelectedItem is cast to
            // KeyValueIntString and its Key is read directly. The integer key then becomes the
            // enum value, so 2 selected in the cache combo gives ClientSpec value 2.
            m_Properties.ClientProtocolSpec = (RDPConnectionProperties.ClientSpec)((KeyValueIntString)comboBoxEditClientProtocolSpec.SelectedItem).Key;
			m_Properties.Authentication = (RDPConnectionProperties.AuthenticationLevel)((KeyValueIntString)comboBoxEditAuthentication.SelectedItem).Key;
        }
	}
}
