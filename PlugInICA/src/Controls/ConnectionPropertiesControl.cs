/*
 * Lets a user edit a private copy of an ICA connection's settings: port, encryption, color depth,
 * smart sizing, session reliability and compression. Assigning Properties clones the given object,
 * or creates a default one, and pushes its values into the editors through SetProperties. Reading
 * Properties, or any nested control losing focus, pulls every editor value back into that same
 * copy through GetProperties. Combo box positions are cast straight to and from the enum values,
 * so the item order built in LocalizeControls must follow the enum order.
 */
using CloudAdminAPI.Interfaces;
using PlugInICA.DataObjects;
using PlugInICA.Properties;
using System;
using System.Windows.Forms;

namespace PlugInICA.Controls
{
    public class ConnectionPropertiesControl : UserControl, IPropertiesControl
    {
        /// <summary>
        /// Working copy owned by this control; the Properties getter returns this same instance, so
        /// later focus changes keep writing into it.
        /// </summary>
        private ICAConnectionProperties m_Properties;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditSmartSizing;
        private DevExpress.XtraEditors.LabelControl labelAdvanced;
        private DevExpress.XtraEditors.LabelControl labelColorDepth;
        private DevExpress.XtraEditors.LabelControl labelAppearance;
        private DevExpress.XtraEditors.LabelControl labelEncryption;
        private DevExpress.XtraEditors.LabelControl labelPort;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        /// <summary>
        /// Hidden in InitializeComponent; these sit in column 0 beside a matching editor row, each
        /// tagged "MultiEdit:" plus a setting name.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEditCompression;
        private DevExpress.XtraEditors.CheckEdit checkEditSessionReliability;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditColorDepth;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncryption;
        private DevExpress.XtraEditors.TextEdit textEditPort;

        public ConnectionPropertiesControl()
        {
            this.InitializeComponent();

            LocalizeControls();
            // Runs after InitializeComponent, so only controls that exist at construction time get
            // the handler.
            RegisterFocusLostHandlers(Controls);
        }

        /// <summary>
        /// Recurses depth first, so controls inside tablePanel1 are hooked as well as the panel
        /// itself.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// Copies all editor values, not just the sender's, into m_Properties.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        private void LocalizeControls()
        {
            labelAppearance.Text = global::PlugInICA.Properties.Resources.Properties_Appearance_Caption;
            labelGeneral.Text = global::PlugInICA.Properties.Resources.Properties_General_Caption;
            labelAdvanced.Text = global::PlugInICA.Properties.Resources.Properties_Advanced_Caption;

            labelPort.Text = Resources.Properties_Port;
            labelEncryption.Text = Resources.Properties_Encryption;
            labelColorDepth.Text = Resources.Properties_ColorDepth;

            checkEditSmartSizing.Text = Resources.Properties_SmartSizing;
            checkEditSessionReliability.Text = Resources.Properties_SessionReliability;
            checkEditCompression.Text = Resources.Properties_Compression;

            // Strips the WinForms mnemonic marker, so a caption like "&Encryption" gives the
            // accessible name "Encryption".
            comboBoxEditEncryption.Properties.AccessibleName = Resources.Properties_Encryption.Replace("&", string.Empty);
            comboBoxEditEncryption.Properties.Items.Clear();
            // Added in index order 0 to 4; GetProperties casts the selected index to
            // ICAEncryptionTypes, so reordering these changes which encryption is stored.
            comboBoxEditEncryption.Properties.Items.Add(global::PlugInICA.Properties.Resources.Encryption_Basic);
            comboBoxEditEncryption.Properties.Items.Add(global::PlugInICA.Properties.Resources.Encryption_128BitLogon);
            comboBoxEditEncryption.Properties.Items.Add(global::PlugInICA.Properties.Resources.Encryption_40Bit);
            comboBoxEditEncryption.Properties.Items.Add(global::PlugInICA.Properties.Resources.Encryption_56Bit);
            comboBoxEditEncryption.Properties.Items.Add(global::PlugInICA.Properties.Resources.Encryption_128Bit);

            comboBoxEditColorDepth.Properties.AccessibleName = Resources.Properties_ColorDepth.Replace("&", string.Empty);
            comboBoxEditColorDepth.Properties.Items.Clear();
            // Index order matters here as well: position 2 is read back as the ICAColorDepthTypes
            // value 2.
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInICA.Properties.Resources.ColorDepth_16);
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInICA.Properties.Resources.ColorDepth_256);
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInICA.Properties.Resources.ColorDepth_16Bit);
            comboBoxEditColorDepth.Properties.Items.Add(global::PlugInICA.Properties.Resources.ColorDepth_24Bit);
        }

        public object Properties
        {
            get { GetProperties(); return m_Properties; }
            set
            {
                // Null or any other type falls through to a new default object instead of
                // throwing.
                if (value is ICAConnectionProperties)
                    m_Properties = (ICAConnectionProperties)((ICAConnectionProperties)value).Clone();
                else
                    m_Properties = new ICAConnectionProperties();

                SetProperties();
            }
        }

        private void SetProperties()
        {
            // The enum's numeric value selects the combo item by position.
            comboBoxEditColorDepth.SelectedIndex = (int)m_Properties.ColorDepth;
            comboBoxEditEncryption.SelectedIndex = (int)m_Properties.Encryption;
            textEditPort.Text = m_Properties.Port;

            checkEditSmartSizing.Checked = m_Properties.SmartSizing;
            checkEditSessionReliability.Checked = m_Properties.SessionReliability;
            checkEditCompression.Checked = m_Properties.Compression;
        }

        private void GetProperties()
        {
            // If no item is selected, SelectedIndex is -1 and that value is cast as it stands.
            m_Properties.ColorDepth = (ICAColorDepthTypes)comboBoxEditColorDepth.SelectedIndex;
            m_Properties.Encryption = (ICAEncryptionTypes)comboBoxEditEncryption.SelectedIndex;
            // Port stays a string; the editor's "#####" numeric mask limits input to at most five
            // digits.
            m_Properties.Port = textEditPort.Text;

            m_Properties.SmartSizing = checkEditSmartSizing.Checked;
            m_Properties.SessionReliability = checkEditSessionReliability.Checked;
            m_Properties.Compression = checkEditCompression.Checked;
        }

        /// <summary>
        /// Write-only; section header labels are left as they are.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                labelPort.Enabled = !value;
                labelEncryption.Enabled = !value;
                labelColorDepth.Enabled = !value;

                comboBoxEditColorDepth.Enabled = !value;
                comboBoxEditEncryption.Enabled = !value;

                // The port box uses ReadOnly rather than Enabled, so its text can still be
                // selected and copied.
                textEditPort.ReadOnly = value;

                checkEditSmartSizing.Enabled = !value;
                checkEditSessionReliability.Enabled = !value;
                checkEditCompression.Enabled = !value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-column table with 24-pixel outer columns; rows 0, 3 and 6 are 33-pixel
        /// section headers and the rest are 26-pixel editor rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.comboBoxEditColorDepth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditEncryption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCompression = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSessionReliability = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSmartSizing = new DevExpress.XtraEditors.CheckEdit();
            this.labelAdvanced = new DevExpress.XtraEditors.LabelControl();
            this.labelColorDepth = new DevExpress.XtraEditors.LabelControl();
            this.labelAppearance = new DevExpress.XtraEditors.LabelControl();
            this.labelEncryption = new DevExpress.XtraEditors.LabelControl();
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditColorDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncryption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSessionReliability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSmartSizing.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 21.04F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 83.96F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.comboBoxEditColorDepth);
            this.tablePanel1.Controls.Add(this.comboBoxEditEncryption);
            this.tablePanel1.Controls.Add(this.textEditPort);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEditCompression);
            this.tablePanel1.Controls.Add(this.checkEditSessionReliability);
            this.tablePanel1.Controls.Add(this.checkEditSmartSizing);
            this.tablePanel1.Controls.Add(this.labelAdvanced);
            this.tablePanel1.Controls.Add(this.labelColorDepth);
            this.tablePanel1.Controls.Add(this.labelAppearance);
            this.tablePanel1.Controls.Add(this.labelEncryption);
            this.tablePanel1.Controls.Add(this.labelPort);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(577, 359);
            this.tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditColorDepth
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditColorDepth, 2);
            this.comboBoxEditColorDepth.Location = new System.Drawing.Point(133, 121);
            this.comboBoxEditColorDepth.Name = "comboBoxEditColorDepth";
            this.comboBoxEditColorDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditColorDepth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditColorDepth, 4);
            this.comboBoxEditColorDepth.Size = new System.Drawing.Size(417, 20);
            this.comboBoxEditColorDepth.TabIndex = 10;
            // 
            // comboBoxEditEncryption
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditEncryption, 2);
            this.comboBoxEditEncryption.Location = new System.Drawing.Point(133, 62);
            this.comboBoxEditEncryption.Name = "comboBoxEditEncryption";
            this.comboBoxEditEncryption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEncryption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditEncryption, 2);
            this.comboBoxEditEncryption.Size = new System.Drawing.Size(417, 20);
            this.comboBoxEditEncryption.TabIndex = 6;
            // 
            // textEditPort
            // 
            this.tablePanel1.SetColumn(this.textEditPort, 2);
            this.textEditPort.Location = new System.Drawing.Point(133, 36);
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Properties.BeepOnError = false;
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditPort.Properties.MaskSettings.Set("mask", "#####");
            this.textEditPort.Properties.MaskSettings.Set("hideInsignificantZeros", false);
            this.textEditPort.Properties.MaskSettings.Set("valueAfterDelete", DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete.Null);
            this.tablePanel1.SetRow(this.textEditPort, 1);
            this.textEditPort.Size = new System.Drawing.Size(417, 20);
            this.textEditPort.TabIndex = 3;
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(3, 232);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 8);
            this.checkEdit9.Size = new System.Drawing.Size(18, 20);
            this.checkEdit9.TabIndex = 16;
            this.checkEdit9.Tag = "MultiEdit:IcaCompression";
            this.checkEdit9.Visible = false;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 206);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 7);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 14;
            this.checkEdit8.Tag = "MultiEdit:IcaSessionReliability";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 147);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 5);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 11;
            this.checkEdit7.Tag = "MultiEdit:IcaFontSizing";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 121);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 4);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 8;
            this.checkEdit6.Tag = "MultiEdit:IcaColorDepth";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 62);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 2);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 4;
            this.checkEdit5.Tag = "MultiEdit:IcaEncryption";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 36);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 1);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 1;
            this.checkEdit4.Tag = "MultiEdit:IcaPort";
            this.checkEdit4.Visible = false;
            // 
            // checkEditCompression
            // 
            this.tablePanel1.SetColumn(this.checkEditCompression, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditCompression, 2);
            this.checkEditCompression.Location = new System.Drawing.Point(27, 232);
            this.checkEditCompression.Name = "checkEditCompression";
            this.checkEditCompression.Properties.Caption = "Compression";
            this.tablePanel1.SetRow(this.checkEditCompression, 8);
            this.checkEditCompression.Size = new System.Drawing.Size(523, 20);
            this.checkEditCompression.TabIndex = 17;
            // 
            // checkEditSessionReliability
            // 
            this.tablePanel1.SetColumn(this.checkEditSessionReliability, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSessionReliability, 2);
            this.checkEditSessionReliability.Location = new System.Drawing.Point(27, 206);
            this.checkEditSessionReliability.Name = "checkEditSessionReliability";
            this.checkEditSessionReliability.Properties.Caption = "Session Reliability";
            this.tablePanel1.SetRow(this.checkEditSessionReliability, 7);
            this.checkEditSessionReliability.Size = new System.Drawing.Size(523, 20);
            this.checkEditSessionReliability.TabIndex = 15;
            // 
            // checkEditSmartSizing
            // 
            this.tablePanel1.SetColumn(this.checkEditSmartSizing, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSmartSizing, 2);
            this.checkEditSmartSizing.Location = new System.Drawing.Point(27, 147);
            this.checkEditSmartSizing.Name = "checkEditSmartSizing";
            this.checkEditSmartSizing.Properties.Caption = "Smart Sizing";
            this.tablePanel1.SetRow(this.checkEditSmartSizing, 5);
            this.checkEditSmartSizing.Size = new System.Drawing.Size(523, 20);
            this.checkEditSmartSizing.TabIndex = 12;
            // 
            // labelAdvanced
            // 
            this.labelAdvanced.Appearance.FontSizeDelta = 1;
            this.labelAdvanced.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelAdvanced.Appearance.Options.UseFont = true;
            this.labelAdvanced.Appearance.Options.UseForeColor = true;
            this.labelAdvanced.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelAdvanced, 0);
            this.tablePanel1.SetColumnSpan(this.labelAdvanced, 3);
            this.labelAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdvanced.Location = new System.Drawing.Point(3, 173);
            this.labelAdvanced.Name = "labelAdvanced";
            this.tablePanel1.SetRow(this.labelAdvanced, 6);
            this.labelAdvanced.Size = new System.Drawing.Size(547, 27);
            this.labelAdvanced.TabIndex = 13;
            this.labelAdvanced.Text = "Advanced";
            // 
            // labelColorDepth
            // 
            this.labelColorDepth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelColorDepth, 1);
            this.labelColorDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColorDepth.Location = new System.Drawing.Point(27, 121);
            this.labelColorDepth.Name = "labelColorDepth";
            this.tablePanel1.SetRow(this.labelColorDepth, 4);
            this.labelColorDepth.Size = new System.Drawing.Size(100, 20);
            this.labelColorDepth.TabIndex = 9;
            this.labelColorDepth.Text = "Color Depth";
            // 
            // labelAppearance
            // 
            this.labelAppearance.Appearance.FontSizeDelta = 1;
            this.labelAppearance.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelAppearance.Appearance.Options.UseFont = true;
            this.labelAppearance.Appearance.Options.UseForeColor = true;
            this.labelAppearance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelAppearance, 0);
            this.tablePanel1.SetColumnSpan(this.labelAppearance, 3);
            this.labelAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAppearance.Location = new System.Drawing.Point(3, 88);
            this.labelAppearance.Name = "labelAppearance";
            this.tablePanel1.SetRow(this.labelAppearance, 3);
            this.labelAppearance.Size = new System.Drawing.Size(547, 27);
            this.labelAppearance.TabIndex = 7;
            this.labelAppearance.Text = "Appearance";
            // 
            // labelEncryption
            // 
            this.labelEncryption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelEncryption, 1);
            this.labelEncryption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEncryption.Location = new System.Drawing.Point(27, 62);
            this.labelEncryption.Name = "labelEncryption";
            this.tablePanel1.SetRow(this.labelEncryption, 2);
            this.labelEncryption.Size = new System.Drawing.Size(100, 20);
            this.labelEncryption.TabIndex = 5;
            this.labelEncryption.Text = "Encryption";
            // 
            // labelPort
            // 
            this.labelPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelPort, 1);
            this.labelPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPort.Location = new System.Drawing.Point(27, 36);
            this.labelPort.Name = "labelPort";
            this.tablePanel1.SetRow(this.labelPort, 1);
            this.labelPort.Size = new System.Drawing.Size(100, 20);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port";
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.labelGeneral.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 3);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(547, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // ConnectionPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ConnectionPropertiesControl";
            this.Size = new System.Drawing.Size(577, 359);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditColorDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncryption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSessionReliability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSmartSizing.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
