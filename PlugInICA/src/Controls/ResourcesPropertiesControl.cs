/*
 * Edits an ICAResourcesProperties object through an audio quality combo box and four device
 * redirection check boxes. The Properties setter stores a clone and pushes its values into the
 * editors. The getter, and the loss of focus on any nested control, copy the editor values back
 * into that same clone. Properties must be set before either of those happens, because
 * GetProperties writes into m_Properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PlugInICA.DataObjects;
using PlugInICA.Properties;
using CloudAdminAPI.Interfaces;

namespace PlugInICA.Controls {
    public partial class ResourcesPropertiesControl : UserControl, IPropertiesControl {

        /// <summary>
        /// Private copy being edited; the getter hands out this instance itself, so callers see
        /// edits only by reading Properties.
        /// </summary>
        private ICAResourcesProperties m_Properties;

        public ResourcesPropertiesControl() {
            InitializeComponent();
            LocalizeControls();

            RegisterFocusLostHandlers(Controls);

        }

        #region Event Handlers


        /// <summary>
        /// Walks the tree depth first, so labels and the table panel also trigger a write-back when
        /// they lose focus.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls) {

            foreach (Control ctrl in controls) {

                RegisterFocusLostHandlers(ctrl.Controls);

                ctrl.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e) {
            GetProperties();
        }

        #endregion

        #region Methods
        private void LocalizeControls() {
            labelRedirectDevices.Text = Resources.Properties_Redirection_Caption;
            labelRemoteAudioSettings.Text = Resources.Properties_RemoteAudio_Caption;
            labelAudio.Text = Resources.Properties_RemoteAudioPlayback;

            checkEditComPort.Text = Resources.Properties_COMPort;
            checkEditLptPort.Text = Resources.Properties_LPTPort;
            checkEditPrinter.Text = Resources.Properties_Printer;
            checkEditDiskDrives.Text = Resources.Properties_DiskDrives;

            // Removes the '&' mnemonic markers so the screen reader name is plain text.
            comboBoxEditAudio.Properties.AccessibleName = Resources.Properties_RemoteAudioPlayback.Replace("&", String.Empty);
            // Item order must match ICARemoteAudioTypes (None=0 … High=3), since the combo index
            // is cast directly to and from the enum, e.g. Medium is index 2.
            comboBoxEditAudio.Properties.Items.Clear();
            comboBoxEditAudio.Properties.Items.Add(Resources.RemoteAudio_None);
            comboBoxEditAudio.Properties.Items.Add(Resources.RemoteAudio_Low);
            comboBoxEditAudio.Properties.Items.Add(Resources.RemoteAudio_Medium);
            comboBoxEditAudio.Properties.Items.Add(Resources.RemoteAudio_High);
        }
        #endregion

        #region IPropertiesControl Member

        public object Properties {
            get {
                GetProperties();
                return m_Properties;
            }
            // Null or any other type resets the editors to the defaults of a new
            // ICAResourcesProperties.
            set {
                if (value is ICAResourcesProperties)
                    m_Properties = (ICAResourcesProperties)((ICAResourcesProperties)value).Clone();
                else
                    m_Properties = new ICAResourcesProperties();
                SetProperties();
            }
        }

        private void SetProperties() {
            // Casts the enum to its position in the combo list.
            comboBoxEditAudio.SelectedIndex = (int)m_Properties.Audio;
            checkEditComPort.Checked = m_Properties.COMPort;
            checkEditLptPort.Checked = m_Properties.LPTPort;
            checkEditDiskDrives.Checked = m_Properties.LocalDrives;
            checkEditPrinter.Checked = m_Properties.Printer;
        }

        private void GetProperties() {
            // Reverses the cast; an index of -1 (nothing selected) would be stored as -1.
            m_Properties.Audio = (ICARemoteAudioTypes)comboBoxEditAudio.SelectedIndex;
            m_Properties.COMPort = checkEditComPort.Checked;
            m_Properties.LPTPort = checkEditLptPort.Checked;
            m_Properties.LocalDrives = checkEditDiskDrives.Checked;
            m_Properties.Printer = checkEditPrinter.Checked;
        }
        #endregion

        #region IPropertiesControl Member


        /// <summary>
        /// Write-only; only the editors and the audio label are disabled, and the section headings
        /// stay enabled.
        /// </summary>
        public bool ReadOnly {
            set {
                labelAudio.Enabled = !value;
                comboBoxEditAudio.Enabled = !value;
                checkEditComPort.Enabled = !value;
                checkEditLptPort.Enabled = !value;
                checkEditDiskDrives.Enabled = !value;
                checkEditPrinter.Enabled = !value;

            }
        }
        #endregion


    }
}
