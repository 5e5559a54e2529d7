/*
 * A settings page that edits one path and keeps two copies of the settings. One is the clone
 * passed in through the Properties setter and shown in the editor. The other is a separate object
 * refreshed from the editor whenever any child control loses focus or Properties is read. The
 * ReadOnly setter and SetProperties both reapply CustomizeControls, so the label, editor and
 * browse button always follow the current mode. The browse button opens a file dialog limited to
 * bw.exe and writes the chosen path into the editor.
 */
using CloudAdminAPI.Interfaces;
using PlugInBitwarden.DataObjects;
using System;
using System.Windows.Forms;

namespace PlugInBitwarden.Controls
{
    /// <summary>
    /// The environment settings page of the Bitwarden plug-in: the path of the vault's
    /// command-line client that BitwardenSync starts.
    /// </summary>
    public partial class BitwardenSettingsControl : System.Windows.Forms.UserControl, IPropertiesControl
    {
        /// <summary>
        /// Built lazily by GetProperties from the editor text. This is the object the getter hands
        /// out, and it is separate from m_OrgProperties.
        /// </summary>
        private BitwardenSettings m_Properties;
        /// <summary>
        /// A private clone of what was last assigned, so edits never reach the caller's object.
        /// </summary>
        private BitwardenSettings m_OrgProperties;
        /// <summary>
        /// False until ReadOnly is set, so the page starts out editable.
        /// </summary>
        private Boolean m_ReadOnly;

        public BitwardenSettingsControl()
        {
            InitializeComponent();
            LocalizeControls();

            // Because the handler is registered on every nested control, leaving any field
            // captures its text without an explicit save step.
            RegisterFocusLostHandlers(this.Controls);

            this.buttonEditPathBwExe.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditPathBwExe_ButtonClick);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Recurses before subscribing so children at every depth are covered; containers
                // such as the table panel also get the handler.
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += new EventHandler(this.ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // The sender and arguments are ignored; every focus loss copies the whole editor
            // state.
            GetProperties();
        }

        /// <summary>
        /// sets readonly mode
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;

                // Applies the mode immediately, so ReadOnly can be set before or after Properties.
                CustomizeControls();
            }
        }

        /// <summary>
        /// localize panel controls
        /// </summary>
        private void LocalizeControls()
        {
            this.labelGeneral.Text = global::PlugInBitwarden.Properties.Resources.Properties_General_Caption;

            this.labelPath.Text = global::PlugInBitwarden.Properties.Resources.Properties_PathBwExe;
        }

        /// <summary>
        /// gets or sets the Properties
        /// </summary>
        public object Properties
        {
            get
            {
                // Reads the editor first, so a value that was typed but has not yet lost focus is
                // still returned.
                GetProperties();

                return m_Properties;
            }
            set
            {
                // Always create a new copy!!!
                if (value is BitwardenSettings)
                {
                    m_OrgProperties = (BitwardenSettings)((BitwardenSettings)value).Clone();
                }
                else
                {
                    // Null, or any other type, falls back to default settings instead of failing.
                    m_OrgProperties = new BitwardenSettings();
                }
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// shows the properties in the controls
        /// </summary>
        /// <param name="props">the properties to show</param>
        private void SetProperties(BitwardenSettings props)
        {
            this.buttonEditPathBwExe.Text = props.Path;
            CustomizeControls();
        }

        /// <summary>
        /// stores the properties in the internal member
        /// </summary>
        private void GetProperties()
        {
            // The same instance is reused across calls, so a caller holding an earlier result sees
            // later edits.
            if (m_Properties == null)
            {
                m_Properties = new BitwardenSettings();
            }
            m_Properties.Path = this.buttonEditPathBwExe.Text;
        }

        private void ButtonEditPathBwExe_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (DevExpress.XtraEditors.XtraOpenFileDialog FileDialog = new DevExpress.XtraEditors.XtraOpenFileDialog())
            {
                FileDialog.RestoreDirectory = true;
                FileDialog.Filter = "bw.exe|bw.exe";

                // Cancelling leaves the current path unchanged. A new path reaches m_Properties
                // only on the next focus loss or Properties read.
                if (FileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.buttonEditPathBwExe.Text = FileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// reset editing controls
        /// </summary>
        private void CustomizeControls()
        {
            this.labelPath.Enabled = !m_ReadOnly;
            this.buttonEditPathBwExe.ReadOnly = m_ReadOnly;
            // Buttons[0] is the single button the designer adds. Disabling it blocks the file
            // dialog in read-only mode.
            this.buttonEditPathBwExe.Properties.Buttons[0].Enabled = !m_ReadOnly;
        }
    }
}
