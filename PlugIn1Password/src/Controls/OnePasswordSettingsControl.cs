/*
 * Edits a OnePasswordSettings object through DevExpress editors and exposes it through
 * IPropertiesControl. Setting Properties clones the incoming settings, or creates defaults, and
 * writes them into the editors. Reading Properties copies the editors back into a separate object,
 * which is also refreshed whenever any child control loses focus. ReadOnly locks or unlocks every
 * editable field. The version combo box must be filled before settings are shown, because its
 * selected index is cast directly to the version enum.
 */
using DevExpress.XtraEditors.Controls;
using PlugIn1Password.DataObjects;
using PlugIn1Password.Properties;
using System;
using System.Windows.Forms;

namespace PlugIn1Password.Controls
{
    public partial class OnePasswordSettingsControl : UserControl, CloudAdminAPI.Interfaces.IPropertiesControl
    {
        /// <summary>
        /// Returned by the Properties getter; created on first read and then updated in place, so a
        /// caller holding it sees later edits.
        /// </summary>
        private OnePasswordSettings m_Properties;
        /// <summary>
        /// Clone of the last assigned settings, so edits in the editors never change the caller's
        /// object.
        /// </summary>
        private OnePasswordSettings m_OrgProperties;
        private bool m_ReadOnly;

        public OnePasswordSettingsControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent and precede any SetProperties call, since it fills
            // the combo items that SetProperties indexes into.
            LocalizeControls();

            RegisterFocusLostHandlers(Controls);

            buttonEditPathOpExe.ButtonClick += ButtonEditPathOpExe_ButtonClick;
        }

        /// <summary>
        /// Recurses depth first, so controls nested inside the table panel also refresh the
        /// settings when they lose focus.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Handler für verschachtelte Controls, falls diese existieren (z. B. in Panels)
                RegisterFocusLostHandlers(control.Controls);

                // Füge FocusLost-Event hinzu
                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        #region Methods
        private void LocalizeControls()
        {
            labelGeneral.Text = Resources.Properties_General_Caption;
            labelSubDomain.Text = Resources.Properties_SubDomain;
            labelPathOpExe.Text = Resources.Properties_PathToOpExe;

            labelControlCliVersion.Text = Resources.Properties_CliVersion;
            checkEditSyncOnlyLogins.Text = Resources.Properties_SyncOnlyLogins;

            // Removes the '&' mnemonic marker so the accessible name is plain text.
            comboBoxEditCliVersion.Properties.AccessibleName = Resources.Properties_CliVersion.Replace("&", string.Empty);

            comboBoxEditCliVersion.Properties.Items.Clear();
            // Item order must match the enum values: index 0 is Version1x, index 1 is Version2x.
            comboBoxEditCliVersion.Properties.Items.Add("1.x");
            comboBoxEditCliVersion.Properties.Items.Add("2.x");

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
                // Null or any other type falls back to default settings instead of throwing.
                if (value is OnePasswordSettings settings)
                {
                    m_OrgProperties = (OnePasswordSettings)settings.Clone();
                }
                else
                {
                    m_OrgProperties = new OnePasswordSettings();
                }

                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(OnePasswordSettings props)
        {
            textEditSubDomain.Text = props.SubDomain;
            buttonEditPathOpExe.Text = props.OpPath;
            comboBoxEditCliVersion.SelectedIndex = (int)props.Version;
            checkEditSyncOnlyLogins.Checked = props.SyncOnlyLogins;
            CustomizeControls();
        }

        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new OnePasswordSettings();
            }

            m_Properties.SubDomain = textEditSubDomain.Text;
            m_Properties.OpPath = buttonEditPathOpExe.Text;
            m_Properties.Version = (OnePasswordCliVersion)comboBoxEditCliVersion.SelectedIndex;
            m_Properties.SyncOnlyLogins = checkEditSyncOnlyLogins.Checked;
        }

        private void ButtonEditPathOpExe_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var fileDialog = new DevExpress.XtraEditors.XtraOpenFileDialog())
            {
                fileDialog.RestoreDirectory = true;
                // Limits the choice to files named op.exe; cancelling the dialog leaves the
                // current path unchanged.
                fileDialog.Filter = "op.exe|op.exe";

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    buttonEditPathOpExe.Text = fileDialog.FileName;
                }
            }
        }

        private void CustomizeControls()
        {
            labelSubDomain.Enabled = !m_ReadOnly;
            textEditSubDomain.ReadOnly = m_ReadOnly;
            labelPathOpExe.Enabled = !m_ReadOnly;
            labelControlCliVersion.Enabled = !m_ReadOnly;
            buttonEditPathOpExe.ReadOnly = m_ReadOnly;
            comboBoxEditCliVersion.ReadOnly = m_ReadOnly;
            // Button 0 is the only button the designer adds; disabling it blocks the browse dialog
            // while read-only.
            buttonEditPathOpExe.Properties.Buttons[0].Enabled = !m_ReadOnly;
            checkEditSyncOnlyLogins.Enabled = !m_ReadOnly;
        }
        #endregion Methods
    }
}
