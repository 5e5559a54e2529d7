/*
 * Lets the user edit a VNC experience settings object. The Properties setter clones the incoming
 * object, or creates a default one, into m_OrgProperties and copies its values into the editors
 * through SetProperties. The Properties getter and every LostFocus event read the editors back
 * into m_Properties through GetProperties. ReadOnly and the two compression checkboxes feed
 * CustomizeControls, which enables or locks the editors. Combo box positions are cast to and from
 * enum values, so the item order in LocalizeControls must follow the numeric order of each enum.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;

namespace PlugInVNC.Controls
{
    public partial class ExperiencePropertiesControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Working copy that GetProperties fills from the editors; it is created on first read and
        /// then reused, so every read of Properties returns this same instance, updated in place.
        /// </summary>
        private DataObjects.VNCExperienceProperties m_Properties;
        /// <summary>
        /// Clone of the last object given to the Properties setter; the editors are filled from it,
        /// and it is kept apart from m_Properties.
        /// </summary>
        private DataObjects.VNCExperienceProperties m_OrgProperties;

        /// <summary>
        /// Set only through the ReadOnly property; CustomizeControls reads it each time it runs.
        /// </summary>
        private bool m_ReadOnly = false;

        public ExperiencePropertiesControl()
        {
            // The designer controls must exist before LocalizeControls can replace their captions
            // and combo items.
            InitializeComponent();
            LocalizeControls();

            // The ellipsis buttons on the two key path editors open file pickers.
            buttonEditMSRC4KeyPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ButtonEditMSRC4KeyPath_ButtonClick);
            buttonEditSecureVNCKeyPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ButtonEditSecureVNCKeyPath_ButtonClick);
            
            // Runs after InitializeComponent, so the table panel and every editor inside it
            // already exist and all of them get the handler.
            RegisterFocusLostHandlers(this.Controls);
            
        }

        /// <summary>
        /// Register a LostFocus handler for all controls. If any of the controls lose focus then it is validated and treated as changed.
        /// </summary>
        /// <param name="controls"></param>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            // Goes depth first, so the children of a control are hooked up before the control
            // itself; a control without children just ends the recursion.
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);
                ctrl.LostFocus += new EventHandler(ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Any focus change writes the current editor values into m_Properties and also
            // reapplies the enable states through the two checkbox handlers.
            GetProperties();
        }

        /// <summary>
        /// Replaces the designer captions with resource strings and fills the three combo boxes
        /// with their items.
        /// </summary>
        private void LocalizeControls()
        {
            labelAppearance.Text = global::PlugInVNC.Properties.Resources.Properties_Appearance_Caption;
            labelCompressionAndQuality.Text = global::PlugInVNC.Properties.Resources.Properties_CompressQuality_Caption;
            labelEncryption.Text = global::PlugInVNC.Properties.Resources.Properties_Encryption_Caption;
            labelDSMPlugin.Text = global::PlugInVNC.Properties.Resources.Properties_DSM_Plugin;
            labelSecureVNCKeyPath.Text = global::PlugInVNC.Properties.Resources.Properties_SecureVNC_KeyPath;
            labelMSRC4KeyPath.Text = global::PlugInVNC.Properties.Resources.Properties_MSRC4_KeyPath;
            labelAutoSizeMode.Text = global::PlugInVNC.Properties.Resources.Properties_AutoSizeMode;
            checkEditViewOnly.Text = global::PlugInVNC.Properties.Resources.Properties_ViewOnly;
            checkEdit8BitColorMode.Text = global::PlugInVNC.Properties.Resources.Properties_8BitColorMode;
            checkEditCustomCompression.Text = global::PlugInVNC.Properties.Resources.Properties_CustomCompression;
            checkEditJpegQuality.Text = global::PlugInVNC.Properties.Resources.Properties_JpegCompression;
            labelColorDepth.Text = global::PlugInVNC.Properties.Resources.Properties_ColorDepth;

            // Drops the mnemonic ampersand from the accessible name; a caption such as Auto Si&ze
            // Mode becomes Auto Size Mode.
            comboBoxEditAutoSizeMode.Properties.AccessibleName = global::PlugInVNC.Properties.Resources.Properties_AutoSizeMode.Replace("&", String.Empty);
            // Clearing first means the list holds only the entries added below, however many items
            // it had before.
            comboBoxEditAutoSizeMode.Properties.Items.Clear();
            comboBoxEditAutoSizeMode.Properties.Items.Add(global::PlugInVNC.Properties.Resources.AutoSizeMode_FreeAutoSize);
            comboBoxEditAutoSizeMode.Properties.Items.Add(global::PlugInVNC.Properties.Resources.AutoSizeMode_AspectAutoSize);
            comboBoxEditAutoSizeMode.Properties.Items.Add(global::PlugInVNC.Properties.Resources.AutoSizeMode_NoAutoSize);

            comboBoxEditColorDepth.Properties.AccessibleName = global::PlugInVNC.Properties.Resources.Properties_ColorDepth.Replace("&", String.Empty);
            comboBoxEditColorDepth.Properties.Items.Clear();
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInVNC.Properties.Resources.ColorDepth_8);
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInVNC.Properties.Resources.ColorDepth_64);
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInVNC.Properties.Resources.ColorDepth_256);
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInVNC.Properties.Resources.ColorDepth_Full);

            comboBoxEditDSMPlugin.Properties.AccessibleName = global::PlugInVNC.Properties.Resources.Properties_DSM_Plugin.Replace("&", String.Empty);
            comboBoxEditDSMPlugin.Properties.Items.Clear();
            comboBoxEditDSMPlugin.Properties.Items.Add(global::PlugInVNC.Properties.Resources.DSMPlugin_None);
            comboBoxEditDSMPlugin.Properties.Items.Add(global::PlugInVNC.Properties.Resources.DSMPlugin_MSRC);
            comboBoxEditDSMPlugin.Properties.Items.Add(global::PlugInVNC.Properties.Resources.DSMPlugin_SecureVNC);
        }

        /// <summary>
        /// Gets or sets the VNC experience properties.
        /// </summary>
        public object Properties
        {
            get
            {
                // Refreshes the working copy from the editors, so the caller sees any edits not
                // yet committed by a focus change.
                GetProperties();
                return m_Properties;
            }
            set
            {
                // Make a copy of the VNC experience properties object so that the original one is not modified.
                if (value is DataObjects.VNCExperienceProperties)
                {
                    m_OrgProperties = (DataObjects.VNCExperienceProperties)(((DataObjects.VNCExperienceProperties)value).Clone());
                }
                else
                {
                    // A null value, or an object of any other type, falls through to a new object
                    // with default values.
                    m_OrgProperties = new DataObjects.VNCExperienceProperties();
                }
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Each combo box gets the enum value cast to an index, so position 0 shows enum value 0,
        /// and so on.
        /// </summary>
        private void SetProperties(DataObjects.VNCExperienceProperties props)
        {
            buttonEditSecureVNCKeyPath.Text = props.SecureVNCKeyPath;
            buttonEditMSRC4KeyPath.Text = props.MSRC4KeyPath;
            comboBoxEditDSMPlugin.SelectedIndex = (int)props.DSMPlugin;
            comboBoxEditAutoSizeMode.SelectedIndex = (int)props.AutoSizeMode;
            comboBoxEditColorDepth.SelectedIndex = (int)props.ColorDepth;
            
            checkEditViewOnly.Checked = props.ViewOnly;
            checkEdit8BitColorMode.Checked = props.ColorMode8Bit;
            
            checkEditCustomCompression.Checked = props.CustomCompression;
            // The trackbars use the 0 to 9 scale set in the designer.
            trackBarControlCustomCompression.Value = props.CustomCompressionValue;

            checkEditJpegQuality.Checked = props.CustomJpegQuality;
            trackBarControlJPEGQuality.Value = props.CustomJpegQualityValue;

            // A checkbox raises CheckedChanged only when its value actually changes, so this call
            // makes sure the enable states are applied even when neither compression checkbox
            // changed.
            CustomizeControls();
        }

        /// <summary>
        /// Copies every editor into m_Properties; a combo box with nothing selected has index -1,
        /// and that value is cast to the enum as is.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new DataObjects.VNCExperienceProperties();
            }

            m_Properties.SecureVNCKeyPath = buttonEditSecureVNCKeyPath.Text; 
            m_Properties.MSRC4KeyPath = buttonEditMSRC4KeyPath.Text; 
            m_Properties.DSMPlugin = (DataObjects.VNCDSMPlugin)comboBoxEditDSMPlugin.SelectedIndex;
            m_Properties.AutoSizeMode = (DataObjects.VNCAutoSizeTypes)comboBoxEditAutoSizeMode.SelectedIndex;
            
            m_Properties.ViewOnly = checkEditViewOnly.Checked;
            m_Properties.ColorMode8Bit = checkEdit8BitColorMode.Checked;
            m_Properties.ColorDepth = (DataObjects.VNCColorDepth)comboBoxEditColorDepth.SelectedIndex;

            m_Properties.CustomCompression = checkEditCustomCompression.Checked;
            // The handler ignores its arguments, so calling it with nulls only re-runs
            // CustomizeControls.
            checkEditCustomCompression_CheckedChanged(null, null);
            m_Properties.CustomCompressionValue = trackBarControlCustomCompression.Value;

            m_Properties.CustomJpegQuality = checkEditJpegQuality.Checked;
            checkEditJpegQuality_CheckedChanged(null, null);
            m_Properties.CustomJpegQualityValue = trackBarControlJPEGQuality.Value;

        }

        /// <summary>
        /// Sets the read-only state of the controls.
        /// </summary>
        public bool ReadOnly
        {
            // Write-only; the new state is applied to the editors at once, not just stored for
            // later.
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        /// <summary>
        /// Sets the control enable/readonly property.
        /// </summary>
        private void CustomizeControls()
        {
            // Labels are greyed out, while text and combo editors below are only made read-only,
            // so they stay enabled but cannot be changed.
            labelSecureVNCKeyPath.Enabled = !m_ReadOnly;
            labelAutoSizeMode.Enabled = !m_ReadOnly;
            labelColorDepth.Enabled = !m_ReadOnly;

            labelDSMPlugin.Enabled = !m_ReadOnly;
            labelSecureVNCKeyPath.Enabled = !m_ReadOnly;
            labelMSRC4KeyPath.Enabled = !m_ReadOnly;

            buttonEditSecureVNCKeyPath.ReadOnly = m_ReadOnly;
            buttonEditMSRC4KeyPath.ReadOnly = m_ReadOnly;
            comboBoxEditAutoSizeMode.ReadOnly = m_ReadOnly;
            comboBoxEditColorDepth.ReadOnly = m_ReadOnly;
            comboBoxEditDSMPlugin.ReadOnly = m_ReadOnly;


            // Read only properties
            checkEditViewOnly.Enabled = !m_ReadOnly;
            checkEdit8BitColorMode.Enabled = !m_ReadOnly;

            checkEditCustomCompression.Enabled = !m_ReadOnly;
            // A trackbar is enabled only when its checkbox is ticked and the control is not
            // read-only; for example, ticked with ReadOnly false gives enabled, but ReadOnly true
            // disables it whatever the checkbox says.
            trackBarControlCustomCompression.Enabled = checkEditCustomCompression.Checked && !m_ReadOnly;
            checkEditJpegQuality.Enabled = !m_ReadOnly;
            trackBarControlJPEGQuality.Enabled = checkEditJpegQuality.Checked && !m_ReadOnly;
        }

        private void ButtonEditSecureVNCKeyPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only a button of the Ellipsis kind opens the file picker; clicks on any other button
            // kind do nothing.
            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis:
                    using (DevExpress.XtraEditors.XtraOpenFileDialog dlg = new DevExpress.XtraEditors.XtraOpenFileDialog())
                    {
                        dlg.RestoreDirectory = true;
                        dlg.Filter = "SecureVNC client key files (*.pkey)|*.pkey|All files (*.*)|*.*";
                                       
                        // Cancelling the dialog, or getting an empty file name, leaves the current
                        // path unchanged.
                        if ((dlg.ShowDialog() == DialogResult.OK) && (dlg.FileName != string.Empty))
                        {
                            // The new path reaches m_Properties only on the next focus loss or the
                            // next read of Properties.
                            buttonEditSecureVNCKeyPath.Text = dlg.FileName;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Ticking or clearing the checkbox enables or disables its trackbar at once.
        /// </summary>
        private void checkEditCustomCompression_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        private void checkEditJpegQuality_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        /// <summary>
        /// Works the same way as the SecureVNC picker, but with a filter for key files.
        /// </summary>
        private void ButtonEditMSRC4KeyPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis:
                    using (DevExpress.XtraEditors.XtraOpenFileDialog dlg = new DevExpress.XtraEditors.XtraOpenFileDialog())
                    {
                        dlg.RestoreDirectory = true;
                        dlg.Filter = "MSRC4 key files (*.key)|*.key|All files (*.*)|*.*";
                                       
                        if ((dlg.ShowDialog() == DialogResult.OK) && (dlg.FileName != string.Empty))
                        {
                            buttonEditMSRC4KeyPath.Text = dlg.FileName;
                        }
                    }
                    break;
            }
        }       
    }
}
