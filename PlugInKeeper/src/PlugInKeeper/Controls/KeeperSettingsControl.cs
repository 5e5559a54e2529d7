/*
 * Presents a settings panel with one editable value, the path of a local JSON config file, and a
 * button that initializes a config store at that path from a one-time access token. The host hands
 * settings in through Properties, which clones them and fills an empty path with a default before
 * showing it. Edits flow back into a separate m_Properties object whenever any child control loses
 * focus or Properties is read. ReadOnly only toggles whether the path can be edited.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Dialogs;
using PlugInKeeper.DataObjects;
using SecretsManager;
using System;
using System.Windows.Forms;

namespace PlugInKeeper.Controls
{
    public partial class KeeperSettingsControl : System.Windows.Forms.UserControl, IPropertiesControl
    {
        /// <summary>
        /// Working copy returned to the host; created lazily and reused, so repeated reads of
        /// Properties return the same instance.
        /// </summary>
        private KeeperSettings m_Properties;
        /// <summary>
        /// Clone of the last settings passed in; the default-path fill in SetProperties changes
        /// this clone, not the caller's object.
        /// </summary>
        private KeeperSettings m_OrgProperties;
        private Boolean m_ReadOnly;

        public KeeperSettingsControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the resource strings replace the designer's fixed
            // label texts.
            LocalizeControls();

            // Wires every control, nested ones included, so leaving any field copies the current
            // path into m_Properties.
            RegisterFocusLostHandlers(this.Controls);

            this.buttonEditPathConfigFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditPathConfigFile_ButtonClick);
        }

        /// <summary>
        /// Recurses depth-first; a control with no children just yields an empty collection and
        /// ends the recursion.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);          // Register controls on other controls eg. group
                control.LostFocus += new EventHandler(this.ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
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

                CustomizeControls();
            }
        }

        /// <summary>
        /// localize panel controls
        /// </summary>
        private void LocalizeControls()
        {
            this.labelGeneral.Text = global::PlugInKeeper.Properties.Resources.Properties_General_Caption;

            this.labelPath.Text = global::PlugInKeeper.Properties.Resources.Properties_PathBwExe;

        }

        /// <summary>
        /// gets or sets the Properties
        /// </summary>
        public object Properties
        {
            get
            {
                // Refreshes m_Properties from the text box first, so a path picked in the file
                // dialog but not yet blurred is still returned.
                GetProperties();

                return m_Properties;
            }
            set
            {
                // Always create a new copy!!!
                if (value is KeeperSettings)
                {
                    m_OrgProperties = (KeeperSettings)((KeeperSettings)value).Clone();
                }
                else
                {
                    m_OrgProperties = new KeeperSettings();
                }
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// shows the properties in the controls
        /// </summary>
        /// <param name="props">the properties to show</param>
        private void SetProperties(KeeperSettings props)
        {
            if (string.IsNullOrEmpty(props.Path))
            {
                // An empty path becomes the user's Personal folder plus a fixed JSON file name.
                props.Path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\rocketremotedesktop-config.json";
            }
            this.buttonEditPathConfigFile.Text = props.Path;
            CustomizeControls();
        }

        /// <summary>
        /// stores the properties in the internal member
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new KeeperSettings();
            }
            m_Properties.Path = this.buttonEditPathConfigFile.Text;
        }

        private void ButtonEditPathConfigFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (DevExpress.XtraEditors.XtraOpenFileDialog FileDialog = new DevExpress.XtraEditors.XtraOpenFileDialog())
            {
                FileDialog.RestoreDirectory = true;
                // Shows and accepts only files ending in .json.
                FileDialog.Filter = "*.json|*.json";

                if (FileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only changes the text; m_Properties picks it up on the next focus loss or
                    // read of Properties.
                    this.buttonEditPathConfigFile.Text = FileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// An async void handler, so the catch below keeps any failure from escaping onto the UI
        /// thread.
        /// </summary>
        private async void simpleButtonInitConfigStore_Click(object sender, EventArgs e)
        {
            using (PasswordDialog oneTimeToken = new PasswordDialog(false))
            {
                oneTimeToken.CustomTitle = "Keeper Initialization";
                oneTimeToken.CustomPWLabel = "One Time Access Token";
                if (oneTimeToken.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Uses the path as currently typed, whether or not it has reached
                        // m_Properties yet.
                        var storage = new LocalConfigStorage(this.buttonEditPathConfigFile.Text);
                        SecretsManagerClient.InitializeStorage(storage, oneTimeToken.Password);

                        // Fetching secrets right after storing the token surfaces a bad token or
                        // unusable path here as an exception, reported as a warning.
                        await SecretsManagerClient.GetSecrets(new SecretsManagerOptions(storage, null, false, null));

                        DevExpress.XtraEditors.XtraMessageBox.Show(this, global::PlugInKeeper.Properties.Resources.InitializeSuccessful, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, global::PlugInKeeper.Properties.Resources.InitializeFailed + Environment.NewLine + ex.Message, "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// reset editing controls
        /// </summary>
        private void CustomizeControls()
        {
            this.labelPath.Enabled = !m_ReadOnly;
            this.buttonEditPathConfigFile.ReadOnly = m_ReadOnly;
            // The designer adds exactly one editor button, so index 0 is the browse button.
            this.buttonEditPathConfigFile.Properties.Buttons[0].Enabled = !m_ReadOnly;
        }
    }
}
