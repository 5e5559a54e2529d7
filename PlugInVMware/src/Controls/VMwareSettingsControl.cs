/*
 * Lets a user view and edit VMware console settings: which embedded browser to use, whether to
 * ignore certificate warnings, and whether to use the HTML5 client. Assigning Properties stores
 * the incoming settings and copies them into the editors. Reading Properties copies the editor
 * state into a second settings object and returns that object. ReadOnly only switches the editors'
 * Enabled state.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminResources;
using CommonUIHelper.KeyValue;
using PlugInVMware.DataObjects;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Layout;
using CommonUIHelper;

namespace PlugInVMware.Controls
{
    /// <summary>
    /// Control for editing the VMware specific settings of the plugin.
    /// </summary>
    public partial class VMwareSettingsControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Returned by the Properties getter. It is created on the first read and reused
        /// afterwards, so every read returns the same instance, never the one that was assigned.
        /// </summary>
        private VMwareSettings m_Properties;
        /// <summary>
        /// Last settings assigned through Properties. The editors are filled from it, but the
        /// getter never writes edits back into it.
        /// </summary>
        private VMwareSettings m_OrgProperties;
        private bool m_ReadOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="VMwareSettingsControl"/> class.
        /// </summary>
        public VMwareSettingsControl()
        {
            InitializeComponent();
            LocalizeControls();
        }

        private void LocalizeControls()
        {
            this.labelConsoleSettings.Text = global::PlugInVMware.Properties.Resources.VMwareSettings_Console;
            this.labelBrowser.Text = global::PlugInVMware.Properties.Resources.VMwareSettings_Browser;
            this.checkEditUseHTML5.Text = global::PlugInVMware.Properties.Resources.VMwareSettings_UseHTML5;
            this.checkEditIgnoreCertificateWarnings.Text = global::PlugInVMware.Properties.Resources.VMwareSettings_IgnoreCertWarnings;
            // The "&" marks a keyboard mnemonic in label text, so it is removed from the
            // accessible name that screen readers announce.
            this.comboBoxEditBrowser.Properties.AccessibleName = global::PlugInVMware.Properties.Resources.VMwareSettings_Browser.Replace("&", string.Empty);

            // Clearing first leaves exactly three items, keyed 1, 2 and 3. SetValues and
            // ReadValues convert between these keys and the browser enum.
            this.comboBoxEditBrowser.Properties.Items.Clear();
            this.comboBoxEditBrowser.Properties.Items.Add(new KeyValueIntString(1, CloudAdminResources.Resources.Properties_Browser_GeckoFx));
            this.comboBoxEditBrowser.Properties.Items.Add(new KeyValueIntString(2, CloudAdminResources.Resources.Properties_Browser_Chromium));
            this.comboBoxEditBrowser.Properties.Items.Add(new KeyValueIntString(3, CloudAdminResources.Resources.Properties_Browser_Edge));
        }

        /// <summary>
        /// Gets or sets the VMware settings. These are the user values you have to read and present to the user.
        /// </summary>
        /// <value>The VMware settings.</value>
        public object Properties
        {
            get
            {
                ReadValues();
                return m_Properties;
            }
            set
            {
                // Null, or an object that is not VMwareSettings, falls back to default settings,
                // so SetValues always gets a non-null argument.
                m_OrgProperties = value as VMwareSettings ?? new VMwareSettings();
                SetValues(m_OrgProperties);
            }
        }

        /// <summary>
        /// Gets sets if data could be modified.
        /// </summary>
        /// <value><c>true</c> if read only; otherwise, <c>false</c>.</value>
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                this.comboBoxEditBrowser.Enabled = !m_ReadOnly;
                this.labelBrowser.Enabled = !m_ReadOnly;
                this.checkEditIgnoreCertificateWarnings.Enabled = !m_ReadOnly;
                this.checkEditUseHTML5.Enabled = !m_ReadOnly;
            }
        }

        private void SetValues(VMwareSettings props)
        {
            // The enum is passed as its integer value, the same numbering as the item keys, so the
            // value 2 corresponds to the Chromium entry.
            KeyValueComboHelper.SetComboEditIndexKeyString(this.comboBoxEditBrowser, (int)props.Browser);
            this.checkEditIgnoreCertificateWarnings.Checked = props.IgnoreCertificates;
            this.checkEditUseHTML5.Checked = props.UseHTMLClient;
        }

        private void ReadValues()
        {
            if (m_Properties == null)
            {
                m_Properties = new VMwareSettings();

            }

            // A combo item must be selected here. Its Key is cast straight back to the enum, the
            // reverse of the conversion in SetValues.
            m_Properties.Browser = (CloudAdminCommon.DataObjects.BrowserTypes)((KeyValueIntString)this.comboBoxEditBrowser.SelectedItem).Key;
            m_Properties.IgnoreCertificates = this.checkEditIgnoreCertificateWarnings.Checked;
            m_Properties.UseHTMLClient = this.checkEditUseHTML5.Checked;
        }

    }
}
