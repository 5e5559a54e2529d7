/*
 * Provides a DevExpress settings panel that edits a TopicusSettings object: host and port, client
 * ID, client secret, sync interval and the no-authentication flag. A caller assigns Properties,
 * which clones the object, fills the editors and then applies the read-only state. Editor values
 * flow back into a separate m_Properties instance whenever any control loses focus and whenever
 * Properties is read. The constructor order matters: the designer controls must exist before the
 * captions and interval items are set, and the interval items must exist before a loaded value can
 * be matched to one of them.
 */
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Properties;
using CommonUIHelper.KeyValue;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PlugInTopicus.DataObjects;


namespace PlugInTopicus.Controls
{
    /// <summary>
    /// TopicusSettingsControl
    /// </summary>
    public class TopicusSettingsControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Collected data
        /// </summary>
        TopicusSettings m_Properties;

        /// <summary>
        /// Data from the caller
        /// </summary>
        TopicusSettings m_OrgProperties;

        /// <summary>
        /// Fields are read only
        /// </summary>
        bool m_ReadOnly;

        /// <summary>
        /// Constructor
        /// </summary>
        public TopicusSettingsControl()
        {
            // Creates every editor and the table layout; the two calls after it use these fields,
            // so it has to run first.
            InitializeComponent();
            // Runs after InitializeComponent, so the resource texts replace the designer captions.
            LocalizeControls();

            /***********************************************************************************
             * This control is "ValueChange aware"                                             *
             * Register a lost focus handler for every control in the control :-)              *
             ***********************************************************************************/
            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Walks the control tree only once, at construction, so any control added later gets no
        /// handler. Labels, the table panel and the hidden check boxes are hooked as well as the
        /// editors.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            // Recurses into child collections first, so controls inside tablePanel1 get the
            // handler as well as the top-level controls.
            foreach (Control ctrl in controls)
            {
                RegisterFocusLostHandlers(ctrl.Controls);
                // LostFocus copies the editor values into m_Properties, so the collected data
                // stays current without any further save step.
                ctrl.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// Ignores the sender, so each focus loss re-reads every editor, not only the one that was
        /// left.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        /// <summary>
        /// ReadOnly 
        /// </summary>
        public bool ReadOnly
        {
            // Write-only; the flag is kept in m_ReadOnly and read back only by CustomizeControls.
            set
            {
                m_ReadOnly = value;
                // Applies the flag to the editors at once, so it can be set before or after the
                // properties are loaded.
                CustomizeControls();
            }
        }

        /// <summary>
        /// Localize the controls
        /// </summary>
        private void LocalizeControls()
        {
            // The two header labels, labelGeneral and labelControlAutoSync, span three columns in
            // the layout.
            labelGeneral.Text = global::PlugInTopicus.Properties.Resources.Properties_General_Caption;
            labelHostIp.Text = global::PlugInTopicus.Properties.Resources.Properties_HostAndPort;
            labelClientId.Text = global::PlugInTopicus.Properties.Resources.Properties_ClientId;
            labelClientSecret.Text = global::PlugInTopicus.Properties.Resources.Properties_ClientSecret;
            
            labelControlAutoSync.Text = global::PlugInTopicus.Properties.Resources.Properties_AutoSyncCaption;
            labelControlSyncInterval.Text = global::PlugInTopicus.Properties.Resources.Properties_SyncInterval;
            checkEditDoNotAuthenticate.Text = global::PlugInTopicus.Properties.Resources.Properties_SyncNoAuth;
            
            // Clears the list first, so running this again does not duplicate the entries. Key 0
            // means no automatic sync; the other keys are minutes.
            comboBoxEditSyncInterval.Properties.Items.Clear();
            // Each KeyValueIntString pairs a stored key with its display text, and GetProperties
            // reads back only the key; picking the fourth entry, for example, stores 15.
            comboBoxEditSyncInterval.Properties.Items.Add(new KeyValueIntString(0, global::PlugInTopicus.Properties.Resources.Properties_IntervalNever));
            comboBoxEditSyncInterval.Properties.Items.Add(new KeyValueIntString(5, global::PlugInTopicus.Properties.Resources.Properties_IntervalFive));
            comboBoxEditSyncInterval.Properties.Items.Add(new KeyValueIntString(10, global::PlugInTopicus.Properties.Resources.Properties_IntervalTen));
            comboBoxEditSyncInterval.Properties.Items.Add(new KeyValueIntString(15, global::PlugInTopicus.Properties.Resources.Properties_IntervalFifteen));
            // The key is 30 even though the resource name reads differently. The stored value
            // comes from the key, not from the caption.
            comboBoxEditSyncInterval.Properties.Items.Add(new KeyValueIntString(30, global::PlugInTopicus.Properties.Resources.Properties_IntervalThirteen));
            
        }

        /// <summary>
        /// The getter never returns null, because GetProperties creates m_Properties on its first
        /// call.
        /// </summary>
        public object Properties
        {
            get
            {
                // Re-reads the editors on every get, so the caller always receives the current
                // screen state in the same m_Properties instance.
                GetProperties();
                return m_Properties;
            }
            set
            {
                // The as cast yields null for null and for any other type, which sends control to
                // the default branch.
                var settings = value as global::PlugInTopicus.DataObjects.TopicusSettings;
                if (settings != null)
                {
                    // Keeps a clone, so edits in the panel leave the caller's object as it was.
                    // Anything that is not TopicusSettings, including null, is replaced by a fresh
                    // default instance.
                    m_OrgProperties = (global::PlugInTopicus.DataObjects.TopicusSettings)((global::PlugInTopicus.DataObjects.TopicusSettings)value).Clone();
                }
                else
                {
                    m_OrgProperties = new global::PlugInTopicus.DataObjects.TopicusSettings();
                }

                // m_Properties is not reset here, so it keeps the values of the last read until
                // the next GetProperties overwrites them.
                SetProperties(m_OrgProperties);
            }
        }

        /// <summary>
        /// Writes only to the editors and leaves both settings objects untouched; changes reach
        /// m_Properties later, through a focus loss or a read of Properties.
        /// </summary>
        private void SetProperties(global::PlugInTopicus.DataObjects.TopicusSettings props)
        {
            textEditHostIp.Text = props.HostIp;
            textEditClientId.Text = props.ClientId;
            textEditClientSecret.Text = props.ClientSecret;

            // The interval is matched against the keys added in LocalizeControls (0, 5, 10, 15,
            // 30). A value outside that set may leave the combo without a selection, which
            // GetProperties cannot handle.
            CommonUIHelper.KeyValue.KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditSyncInterval, props.SyncInterval);
            // Setting Checked in code does not cause a focus loss, so m_Properties is not updated
            // at this point.
            checkEditDoNotAuthenticate.Checked = props.SyncDoNotAuth;
            
            // Re-applies the read-only state after loading, so new values never reopen editors
            // that should stay locked.
            CustomizeControls();
        }

        /// <summary>
        /// Copies every editor into m_Properties field by field. The text fields are taken as they
        /// stand, so an empty editor stores an empty string.
        /// </summary>
        private void GetProperties()
        {
            if (m_Properties == null)
            {
                // Created lazily on the first read and reused afterwards, so callers holding the
                // earlier result see later edits.
                m_Properties = new TopicusSettings();
            }

            m_Properties.HostIp = textEditHostIp.Text;
            m_Properties.ClientId = textEditClientId.Text;
            m_Properties.ClientSecret = textEditClientSecret.Text;

            // Reads the key of the selected KeyValueIntString. With no selection the loaded interval
            // is kept, or the current value when nothing was loaded yet.
            var selectedInterval = comboBoxEditSyncInterval.SelectedItem as KeyValueIntString;
            // With the 10 entry selected, for example, SyncInterval becomes 10.
            if (selectedInterval != null)
                m_Properties.SyncInterval = selectedInterval.Key;
            else if (m_OrgProperties != null)
                m_Properties.SyncInterval = m_OrgProperties.SyncInterval;
            // The check box is copied even when it is disabled, so a read-only panel still reports
            // the loaded flag.
            m_Properties.SyncDoNotAuth = checkEditDoNotAuthenticate.Checked;
        }

        /// <summary>
        /// Labels are greyed out while the text editors stay enabled but read-only, so their text
        /// can still be selected and copied.
        /// </summary>
        private void CustomizeControls()
        {
            labelHostIp.Enabled = !m_ReadOnly;
            textEditHostIp.ReadOnly = m_ReadOnly;

            labelClientId.Enabled = !m_ReadOnly;
            labelClientSecret.Enabled = !m_ReadOnly;
            textEditClientSecret.ReadOnly = m_ReadOnly;
            textEditClientId.ReadOnly = m_ReadOnly;

            labelControlAutoSync.Enabled = !m_ReadOnly;
            // The combo and the check box are disabled rather than made read-only, while the text
            // editors only become read-only.
            comboBoxEditSyncInterval.Enabled = !m_ReadOnly;
            
            checkEditDoNotAuthenticate.Enabled = !m_ReadOnly;
        }

        #region Component Designer generated code

        /// <summary>
        /// Dispose releases this container only when disposing is true and the field has been set.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table of four columns (24 px, two relative columns for labels and editors, and
        /// a 24 px right margin) and eight rows, with the two 33 px rows holding the section
        /// headers. The check boxes checkEdit1 to checkEdit5 sit in column 0, carry Tag strings and
        /// are hidden; this class never reads those tags or shows those boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new TablePanel();
            this.comboBoxEditSyncInterval = new ComboBoxEdit();
            this.labelControlSyncInterval = new LabelControl();
            this.checkEdit4 = new CheckEdit();
            this.labelControlAutoSync = new LabelControl();
            this.checkEdit3 = new CheckEdit();
            this.checkEdit2 = new CheckEdit();
            this.checkEdit1 = new CheckEdit();
            this.textEditClientSecret = new TextEdit();
            this.textEditClientId = new TextEdit();
            this.textEditHostIp = new TextEdit();
            this.labelClientSecret = new LabelControl();
            this.labelClientId = new LabelControl();
            this.labelHostIp = new LabelControl();
            this.labelGeneral = new LabelControl();
            this.checkEdit5 = new CheckEdit();
            this.checkEditDoNotAuthenticate = new CheckEdit();
            ((ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((ISupportInitialize)(this.comboBoxEditSyncInterval.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditClientSecret.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditClientId.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditHostIp.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditDoNotAuthenticate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 24F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 24.5F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 80.5F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditDoNotAuthenticate);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.comboBoxEditSyncInterval);
            this.tablePanel1.Controls.Add(this.labelControlSyncInterval);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.labelControlAutoSync);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.textEditClientSecret);
            this.tablePanel1.Controls.Add(this.textEditClientId);
            this.tablePanel1.Controls.Add(this.textEditHostIp);
            this.tablePanel1.Controls.Add(this.labelClientSecret);
            this.tablePanel1.Controls.Add(this.labelClientId);
            this.tablePanel1.Controls.Add(this.labelHostIp);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new Size(671, 310);
            this.tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditSyncInterval
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditSyncInterval, 2);
            this.comboBoxEditSyncInterval.Location = new Point(172, 147);
            this.comboBoxEditSyncInterval.Name = "comboBoxEditSyncInterval";
            this.comboBoxEditSyncInterval.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEditSyncInterval.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditSyncInterval, 5);
            this.comboBoxEditSyncInterval.Size = new Size(472, 20);
            this.comboBoxEditSyncInterval.TabIndex = 13;
            // 
            // labelControlSyncInterval
            // 
            this.tablePanel1.SetColumn(this.labelControlSyncInterval, 1);
            this.labelControlSyncInterval.Location = new Point(27, 150);
            this.labelControlSyncInterval.Name = "labelControlSyncInterval";
            this.tablePanel1.SetRow(this.labelControlSyncInterval, 5);
            this.labelControlSyncInterval.Size = new Size(38, 13);
            this.labelControlSyncInterval.TabIndex = 12;
            this.labelControlSyncInterval.Tag = "MultiEdit:TopicusInterval";
            this.labelControlSyncInterval.Text = "Interval";
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = DockStyle.Fill;
            this.checkEdit4.Location = new Point(3, 147);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 5);
            this.checkEdit4.Size = new Size(18, 20);
            this.checkEdit4.TabIndex = 11;
            this.checkEdit4.Tag = "MultiEdit:CyberArkHost";
            this.checkEdit4.Visible = false;
            // 
            // labelControlAutoSync
            // 
            this.labelControlAutoSync.Appearance.FontSizeDelta = 1;
            this.labelControlAutoSync.Appearance.ForeColor = SystemColors.HotTrack;
            this.labelControlAutoSync.Appearance.Options.UseFont = true;
            this.labelControlAutoSync.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelControlAutoSync, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlAutoSync, 3);
            this.labelControlAutoSync.Dock = DockStyle.Fill;
            this.labelControlAutoSync.Location = new Point(3, 114);
            this.labelControlAutoSync.Name = "labelControlAutoSync";
            this.tablePanel1.SetRow(this.labelControlAutoSync, 4);
            this.labelControlAutoSync.Size = new Size(641, 27);
            this.labelControlAutoSync.TabIndex = 10;
            this.labelControlAutoSync.Text = "Auto-Sync";
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = DockStyle.Fill;
            this.checkEdit3.Location = new Point(3, 88);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 3);
            this.checkEdit3.Size = new Size(18, 20);
            this.checkEdit3.TabIndex = 7;
            this.checkEdit3.Tag = "MultiEdit:TopicusClientSecret";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = DockStyle.Fill;
            this.checkEdit2.Location = new Point(3, 62);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 2);
            this.checkEdit2.Size = new Size(18, 20);
            this.checkEdit2.TabIndex = 4;
            this.checkEdit2.Tag = "MultiEdit:TopicusClientId";
            this.checkEdit2.Visible = false;
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = DockStyle.Fill;
            this.checkEdit1.Location = new Point(3, 36);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 1);
            this.checkEdit1.Size = new Size(18, 20);
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.Tag = "MultiEdit:CyberArkHost";
            this.checkEdit1.Visible = false;
            // 
            // textEditClientSecret
            // 
            this.tablePanel1.SetColumn(this.textEditClientSecret, 2);
            this.textEditClientSecret.Location = new Point(172, 88);
            this.textEditClientSecret.Name = "textEditClientSecret";
            this.tablePanel1.SetRow(this.textEditClientSecret, 3);
            this.textEditClientSecret.Size = new Size(472, 20);
            this.textEditClientSecret.TabIndex = 9;
            // 
            // textEditClientId
            // 
            this.tablePanel1.SetColumn(this.textEditClientId, 2);
            this.textEditClientId.Location = new Point(172, 62);
            this.textEditClientId.Name = "textEditClientId";
            this.tablePanel1.SetRow(this.textEditClientId, 2);
            this.textEditClientId.Size = new Size(472, 20);
            this.textEditClientId.TabIndex = 6;
            // 
            // textEditHostIp
            // 
            this.tablePanel1.SetColumn(this.textEditHostIp, 2);
            this.textEditHostIp.Location = new Point(172, 36);
            this.textEditHostIp.Name = "textEditHostIp";
            this.tablePanel1.SetRow(this.textEditHostIp, 1);
            this.textEditHostIp.Size = new Size(472, 20);
            this.textEditHostIp.TabIndex = 3;
            // 
            // labelClientSecret
            // 
            this.tablePanel1.SetColumn(this.labelClientSecret, 1);
            this.labelClientSecret.Location = new Point(27, 91);
            this.labelClientSecret.Name = "labelClientSecret";
            this.tablePanel1.SetRow(this.labelClientSecret, 3);
            this.labelClientSecret.Size = new Size(61, 13);
            this.labelClientSecret.TabIndex = 8;
            this.labelClientSecret.Text = "Client Secret";
            // 
            // labelClientId
            // 
            this.tablePanel1.SetColumn(this.labelClientId, 1);
            this.labelClientId.Location = new Point(27, 65);
            this.labelClientId.Name = "labelClientId";
            this.tablePanel1.SetRow(this.labelClientId, 2);
            this.labelClientId.Size = new Size(42, 13);
            this.labelClientId.TabIndex = 5;
            this.labelClientId.Text = "Client-ID";
            // 
            // labelHostIp
            // 
            this.tablePanel1.SetColumn(this.labelHostIp, 1);
            this.labelHostIp.Location = new Point(27, 39);
            this.labelHostIp.Name = "labelHostIp";
            this.tablePanel1.SetRow(this.labelHostIp, 1);
            this.labelHostIp.Size = new Size(64, 13);
            this.labelHostIp.TabIndex = 2;
            this.labelHostIp.Tag = "MultiEdit:TopicusHostIp";
            this.labelHostIp.Text = "Host-IP:Port:";
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 3);
            this.labelGeneral.Dock = DockStyle.Fill;
            this.labelGeneral.Location = new Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new Size(641, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = DockStyle.Fill;
            this.checkEdit5.Location = new Point(3, 173);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 6);
            this.checkEdit5.Size = new Size(18, 20);
            this.checkEdit5.TabIndex = 14;
            this.checkEdit5.Tag = "MultiEdit:CyberArkHost";
            this.checkEdit5.Visible = false;
            // 
            // checkEditDoNotAuthenticate
            // 
            this.tablePanel1.SetColumn(this.checkEditDoNotAuthenticate, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditDoNotAuthenticate, 2);
            this.checkEditDoNotAuthenticate.Location = new Point(27, 173);
            this.checkEditDoNotAuthenticate.Name = "checkEditDoNotAuthenticate";
            this.checkEditDoNotAuthenticate.Properties.Caption = "Use existing authenticaten on sync operation";
            this.tablePanel1.SetRow(this.checkEditDoNotAuthenticate, 6);
            this.checkEditDoNotAuthenticate.Size = new Size(617, 20);
            this.checkEditDoNotAuthenticate.TabIndex = 15;
            // 
            // TopicusSettingsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "TopicusSettingsControl";
            this.Size = new Size(671, 310);
            ((ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((ISupportInitialize)(this.comboBoxEditSyncInterval.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditClientSecret.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditClientId.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditHostIp.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditDoNotAuthenticate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TablePanel tablePanel1;
        private TextEdit textEditClientSecret;
        private TextEdit textEditClientId;
        private TextEdit textEditHostIp;
        private LabelControl labelClientSecret;
        private LabelControl labelClientId;
        private LabelControl labelHostIp;
        private LabelControl labelGeneral;
        /// <summary>
        /// These hidden boxes are children of tablePanel1, so RegisterFocusLostHandlers also
        /// attaches ValueChanged to them.
        /// </summary>
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit1;
        /// <summary>
        /// Its items come from LocalizeControls rather than the designer, and its text editor is
        /// disabled, so only list entries can be chosen.
        /// </summary>
        private ComboBoxEdit comboBoxEditSyncInterval;
        private LabelControl labelControlSyncInterval;
        private CheckEdit checkEdit4;
        private LabelControl labelControlAutoSync;
        /// <summary>
        /// Read into SyncDoNotAuth; its caption is replaced by a resource text in LocalizeControls.
        /// </summary>
        private CheckEdit checkEditDoNotAuthenticate;
        private CheckEdit checkEdit5;
    }
    
}
