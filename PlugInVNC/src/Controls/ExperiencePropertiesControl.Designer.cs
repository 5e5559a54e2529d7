namespace PlugInVNC.Controls
{
    partial class ExperiencePropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.comboBoxEditColorDepth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.trackBarControlJPEGQuality = new DevExpress.XtraEditors.TrackBarControl();
            this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
            this.trackBarControlCustomCompression = new DevExpress.XtraEditors.TrackBarControl();
            this.checkEditJpegQuality = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCustomCompression = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8BitColorMode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditViewOnly = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditAutoSizeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonEditSecureVNCKeyPath = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditMSRC4KeyPath = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditDSMPlugin = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelCompressionAndQuality = new DevExpress.XtraEditors.LabelControl();
            this.labelColorDepth = new DevExpress.XtraEditors.LabelControl();
            this.labelAutoSizeMode = new DevExpress.XtraEditors.LabelControl();
            this.labelAppearance = new DevExpress.XtraEditors.LabelControl();
            this.labelSecureVNCKeyPath = new DevExpress.XtraEditors.LabelControl();
            this.labelMSRC4KeyPath = new DevExpress.XtraEditors.LabelControl();
            this.labelDSMPlugin = new DevExpress.XtraEditors.LabelControl();
            this.labelEncryption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditColorDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlJPEGQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlJPEGQuality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlCustomCompression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlCustomCompression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditJpegQuality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCompression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8BitColorMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViewOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAutoSizeMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSecureVNCKeyPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditMSRC4KeyPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDSMPlugin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 28.87F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 76.13F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.comboBoxEditColorDepth);
            this.tablePanel1.Controls.Add(this.trackBarControlJPEGQuality);
            this.tablePanel1.Controls.Add(this.checkEdit11);
            this.tablePanel1.Controls.Add(this.trackBarControlCustomCompression);
            this.tablePanel1.Controls.Add(this.checkEditJpegQuality);
            this.tablePanel1.Controls.Add(this.checkEditCustomCompression);
            this.tablePanel1.Controls.Add(this.checkEdit8BitColorMode);
            this.tablePanel1.Controls.Add(this.checkEditViewOnly);
            this.tablePanel1.Controls.Add(this.comboBoxEditAutoSizeMode);
            this.tablePanel1.Controls.Add(this.buttonEditSecureVNCKeyPath);
            this.tablePanel1.Controls.Add(this.buttonEditMSRC4KeyPath);
            this.tablePanel1.Controls.Add(this.comboBoxEditDSMPlugin);
            this.tablePanel1.Controls.Add(this.checkEdit10);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelCompressionAndQuality);
            this.tablePanel1.Controls.Add(this.labelColorDepth);
            this.tablePanel1.Controls.Add(this.labelAutoSizeMode);
            this.tablePanel1.Controls.Add(this.labelAppearance);
            this.tablePanel1.Controls.Add(this.labelSecureVNCKeyPath);
            this.tablePanel1.Controls.Add(this.labelMSRC4KeyPath);
            this.tablePanel1.Controls.Add(this.labelDSMPlugin);
            this.tablePanel1.Controls.Add(this.labelEncryption);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 44F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 44F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(898, 491);
            this.tablePanel1.TabIndex = 1;
            // 
            // comboBoxEditColorDepth
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditColorDepth, 2);
            this.comboBoxEditColorDepth.Location = new System.Drawing.Point(261, 225);
            this.comboBoxEditColorDepth.Name = "comboBoxEditColorDepth";
            this.comboBoxEditColorDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditColorDepth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditColorDepth, 8);
            this.comboBoxEditColorDepth.Size = new System.Drawing.Size(610, 20);
            this.comboBoxEditColorDepth.TabIndex = 29;
            // 
            // trackBarControlJPEGQuality
            // 
            this.tablePanel1.SetColumn(this.trackBarControlJPEGQuality, 1);
            this.tablePanel1.SetColumnSpan(this.trackBarControlJPEGQuality, 2);
            this.trackBarControlJPEGQuality.EditValue = null;
            this.trackBarControlJPEGQuality.Location = new System.Drawing.Point(27, 380);
            this.trackBarControlJPEGQuality.Name = "trackBarControlJPEGQuality";
            this.trackBarControlJPEGQuality.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlJPEGQuality.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlJPEGQuality.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
            new DevExpress.XtraEditors.Repository.TrackBarLabel("0", 0),
            new DevExpress.XtraEditors.Repository.TrackBarLabel("5", 5),
            new DevExpress.XtraEditors.Repository.TrackBarLabel("9", 9)});
            this.trackBarControlJPEGQuality.Properties.Maximum = 9;
            this.trackBarControlJPEGQuality.Properties.ShowLabels = true;
            this.tablePanel1.SetRow(this.trackBarControlJPEGQuality, 13);
            this.trackBarControlJPEGQuality.Size = new System.Drawing.Size(844, 38);
            this.trackBarControlJPEGQuality.TabIndex = 28;
            // 
            // checkEdit11
            // 
            this.tablePanel1.SetColumn(this.checkEdit11, 0);
            this.checkEdit11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit11.Location = new System.Drawing.Point(3, 380);
            this.checkEdit11.Name = "checkEdit11";
            this.checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit11.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit11, 13);
            this.checkEdit11.Size = new System.Drawing.Size(18, 38);
            this.checkEdit11.TabIndex = 27;
            this.checkEdit11.Tag = "MultiEdit:VncValueJpegQuality";
            this.checkEdit11.Visible = false;
            // 
            // trackBarControlCustomCompression
            // 
            this.tablePanel1.SetColumn(this.trackBarControlCustomCompression, 1);
            this.tablePanel1.SetColumnSpan(this.trackBarControlCustomCompression, 2);
            this.trackBarControlCustomCompression.EditValue = null;
            this.trackBarControlCustomCompression.Location = new System.Drawing.Point(27, 310);
            this.trackBarControlCustomCompression.Name = "trackBarControlCustomCompression";
            this.trackBarControlCustomCompression.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlCustomCompression.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlCustomCompression.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
            new DevExpress.XtraEditors.Repository.TrackBarLabel("0", 0),
            new DevExpress.XtraEditors.Repository.TrackBarLabel("5", 5),
            new DevExpress.XtraEditors.Repository.TrackBarLabel("9", 9)});
            this.trackBarControlCustomCompression.Properties.Maximum = 9;
            this.trackBarControlCustomCompression.Properties.ShowLabels = true;
            this.tablePanel1.SetRow(this.trackBarControlCustomCompression, 11);
            this.trackBarControlCustomCompression.Size = new System.Drawing.Size(844, 38);
            this.trackBarControlCustomCompression.TabIndex = 2;
            // 
            // checkEditJpegQuality
            // 
            this.tablePanel1.SetColumn(this.checkEditJpegQuality, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditJpegQuality, 2);
            this.checkEditJpegQuality.Location = new System.Drawing.Point(27, 354);
            this.checkEditJpegQuality.Name = "checkEditJpegQuality";
            this.checkEditJpegQuality.Properties.Caption = "JPEG quality";
            this.tablePanel1.SetRow(this.checkEditJpegQuality, 12);
            this.checkEditJpegQuality.Size = new System.Drawing.Size(844, 20);
            this.checkEditJpegQuality.TabIndex = 26;
            this.checkEditJpegQuality.CheckedChanged += new System.EventHandler(this.checkEditJpegQuality_CheckedChanged);
            // 
            // checkEditCustomCompression
            // 
            this.tablePanel1.SetColumn(this.checkEditCustomCompression, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditCustomCompression, 2);
            this.checkEditCustomCompression.Location = new System.Drawing.Point(27, 284);
            this.checkEditCustomCompression.Name = "checkEditCustomCompression";
            this.checkEditCustomCompression.Properties.Caption = "Custom compression";
            this.tablePanel1.SetRow(this.checkEditCustomCompression, 10);
            this.checkEditCustomCompression.Size = new System.Drawing.Size(844, 20);
            this.checkEditCustomCompression.TabIndex = 25;
            this.checkEditCustomCompression.CheckedChanged += new System.EventHandler(this.checkEditCustomCompression_CheckedChanged);
            // 
            // checkEdit8BitColorMode
            // 
            this.tablePanel1.SetColumn(this.checkEdit8BitColorMode, 1);
            this.tablePanel1.SetColumnSpan(this.checkEdit8BitColorMode, 2);
            this.checkEdit8BitColorMode.Location = new System.Drawing.Point(27, 199);
            this.checkEdit8BitColorMode.Name = "checkEdit8BitColorMode";
            this.checkEdit8BitColorMode.Properties.Caption = "8-bit color mode";
            this.tablePanel1.SetRow(this.checkEdit8BitColorMode, 7);
            this.checkEdit8BitColorMode.Size = new System.Drawing.Size(844, 20);
            this.checkEdit8BitColorMode.TabIndex = 24;
            // 
            // checkEditViewOnly
            // 
            this.tablePanel1.SetColumn(this.checkEditViewOnly, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditViewOnly, 2);
            this.checkEditViewOnly.Location = new System.Drawing.Point(27, 173);
            this.checkEditViewOnly.Name = "checkEditViewOnly";
            this.checkEditViewOnly.Properties.Caption = "View only";
            this.tablePanel1.SetRow(this.checkEditViewOnly, 6);
            this.checkEditViewOnly.Size = new System.Drawing.Size(844, 20);
            this.checkEditViewOnly.TabIndex = 23;
            // 
            // comboBoxEditAutoSizeMode
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditAutoSizeMode, 2);
            this.comboBoxEditAutoSizeMode.Location = new System.Drawing.Point(261, 147);
            this.comboBoxEditAutoSizeMode.Name = "comboBoxEditAutoSizeMode";
            this.comboBoxEditAutoSizeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAutoSizeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditAutoSizeMode, 5);
            this.comboBoxEditAutoSizeMode.Size = new System.Drawing.Size(610, 20);
            this.comboBoxEditAutoSizeMode.TabIndex = 22;
            // 
            // buttonEditSecureVNCKeyPath
            // 
            this.tablePanel1.SetColumn(this.buttonEditSecureVNCKeyPath, 2);
            this.buttonEditSecureVNCKeyPath.Location = new System.Drawing.Point(261, 88);
            this.buttonEditSecureVNCKeyPath.Name = "buttonEditSecureVNCKeyPath";
            this.buttonEditSecureVNCKeyPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditSecureVNCKeyPath, 3);
            this.buttonEditSecureVNCKeyPath.Size = new System.Drawing.Size(610, 20);
            this.buttonEditSecureVNCKeyPath.TabIndex = 21;
            // 
            // buttonEditMSRC4KeyPath
            // 
            this.tablePanel1.SetColumn(this.buttonEditMSRC4KeyPath, 2);
            this.buttonEditMSRC4KeyPath.Location = new System.Drawing.Point(261, 62);
            this.buttonEditMSRC4KeyPath.Name = "buttonEditMSRC4KeyPath";
            this.buttonEditMSRC4KeyPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditMSRC4KeyPath, 2);
            this.buttonEditMSRC4KeyPath.Size = new System.Drawing.Size(610, 20);
            this.buttonEditMSRC4KeyPath.TabIndex = 20;
            // 
            // comboBoxEditDSMPlugin
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDSMPlugin, 2);
            this.comboBoxEditDSMPlugin.Location = new System.Drawing.Point(261, 36);
            this.comboBoxEditDSMPlugin.Name = "comboBoxEditDSMPlugin";
            this.comboBoxEditDSMPlugin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDSMPlugin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDSMPlugin, 1);
            this.comboBoxEditDSMPlugin.Size = new System.Drawing.Size(610, 20);
            this.comboBoxEditDSMPlugin.TabIndex = 19;
            // 
            // checkEdit10
            // 
            this.tablePanel1.SetColumn(this.checkEdit10, 0);
            this.checkEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit10.Location = new System.Drawing.Point(3, 354);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit10.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit10.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit10, 12);
            this.checkEdit10.Size = new System.Drawing.Size(18, 20);
            this.checkEdit10.TabIndex = 17;
            this.checkEdit10.Tag = "MultiEdit:VncJpegQuality";
            this.checkEdit10.Visible = false;
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(3, 310);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 11);
            this.checkEdit9.Size = new System.Drawing.Size(18, 38);
            this.checkEdit9.TabIndex = 16;
            this.checkEdit9.Tag = "MultiEdit:VncValueCustomCompression";
            this.checkEdit9.Visible = false;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 284);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 10);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 15;
            this.checkEdit8.Tag = "MultiEdit:VncCustomCompression";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 225);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 8);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 14;
            this.checkEdit7.Tag = "MultiEdit:VncColorDepth";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 199);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 7);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 13;
            this.checkEdit6.Tag = "MultiEdit:Vnc8bitColorMode";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 173);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 6);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 12;
            this.checkEdit5.Tag = "MultiEdit:VncViewOnly";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 147);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 5);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 11;
            this.checkEdit4.Tag = "MultiEdit:VncAutoSizeMode";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 88);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 3);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 10;
            this.checkEdit3.Tag = "MultiEdit:VncSecureVNCKeyPath";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 62);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 2);
            this.checkEdit2.Size = new System.Drawing.Size(18, 20);
            this.checkEdit2.TabIndex = 9;
            this.checkEdit2.Tag = "MultiEdit:VncMSRC4KeyPath";
            this.checkEdit2.Visible = false;
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(3, 36);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 1);
            this.checkEdit1.Size = new System.Drawing.Size(18, 20);
            this.checkEdit1.TabIndex = 8;
            this.checkEdit1.Tag = "MultiEdit:VncDSMPlugin";
            this.checkEdit1.Visible = false;
            // 
            // labelCompressionAndQuality
            // 
            this.labelCompressionAndQuality.Appearance.FontSizeDelta = 1;
            this.labelCompressionAndQuality.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelCompressionAndQuality.Appearance.Options.UseFont = true;
            this.labelCompressionAndQuality.Appearance.Options.UseForeColor = true;
            this.labelCompressionAndQuality.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tablePanel1.SetColumn(this.labelCompressionAndQuality, 0);
            this.tablePanel1.SetColumnSpan(this.labelCompressionAndQuality, 3);
            this.labelCompressionAndQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCompressionAndQuality.Location = new System.Drawing.Point(3, 251);
            this.labelCompressionAndQuality.Name = "labelCompressionAndQuality";
            this.tablePanel1.SetRow(this.labelCompressionAndQuality, 9);
            this.labelCompressionAndQuality.Size = new System.Drawing.Size(868, 27);
            this.labelCompressionAndQuality.TabIndex = 7;
            this.labelCompressionAndQuality.Text = "Compression && Quality";
            // 
            // labelColorDepth
            // 
            this.tablePanel1.SetColumn(this.labelColorDepth, 1);
            this.labelColorDepth.Location = new System.Drawing.Point(27, 228);
            this.labelColorDepth.Name = "labelColorDepth";
            this.tablePanel1.SetRow(this.labelColorDepth, 8);
            this.labelColorDepth.Size = new System.Drawing.Size(57, 13);
            this.labelColorDepth.TabIndex = 6;
            this.labelColorDepth.Text = "Color Depth";
            // 
            // labelAutoSizeMode
            // 
            this.tablePanel1.SetColumn(this.labelAutoSizeMode, 1);
            this.labelAutoSizeMode.Location = new System.Drawing.Point(27, 150);
            this.labelAutoSizeMode.Name = "labelAutoSizeMode";
            this.tablePanel1.SetRow(this.labelAutoSizeMode, 5);
            this.labelAutoSizeMode.Size = new System.Drawing.Size(74, 13);
            this.labelAutoSizeMode.TabIndex = 5;
            this.labelAutoSizeMode.Text = "Auto Si&ze Mode";
            // 
            // labelAppearance
            // 
            this.labelAppearance.Appearance.FontSizeDelta = 1;
            this.labelAppearance.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelAppearance.Appearance.Options.UseFont = true;
            this.labelAppearance.Appearance.Options.UseForeColor = true;
            this.labelAppearance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tablePanel1.SetColumn(this.labelAppearance, 0);
            this.tablePanel1.SetColumnSpan(this.labelAppearance, 3);
            this.labelAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAppearance.Location = new System.Drawing.Point(3, 114);
            this.labelAppearance.Name = "labelAppearance";
            this.tablePanel1.SetRow(this.labelAppearance, 4);
            this.labelAppearance.Size = new System.Drawing.Size(868, 27);
            this.labelAppearance.TabIndex = 4;
            this.labelAppearance.Text = "Appearance";
            // 
            // labelSecureVNCKeyPath
            // 
            this.tablePanel1.SetColumn(this.labelSecureVNCKeyPath, 1);
            this.labelSecureVNCKeyPath.Location = new System.Drawing.Point(27, 91);
            this.labelSecureVNCKeyPath.Name = "labelSecureVNCKeyPath";
            this.tablePanel1.SetRow(this.labelSecureVNCKeyPath, 3);
            this.labelSecureVNCKeyPath.Size = new System.Drawing.Size(126, 13);
            this.labelSecureVNCKeyPath.TabIndex = 3;
            this.labelSecureVNCKeyPath.Text = "SecureVNC client key path";
            // 
            // labelMSRC4KeyPath
            // 
            this.tablePanel1.SetColumn(this.labelMSRC4KeyPath, 1);
            this.labelMSRC4KeyPath.Location = new System.Drawing.Point(27, 65);
            this.labelMSRC4KeyPath.Name = "labelMSRC4KeyPath";
            this.tablePanel1.SetRow(this.labelMSRC4KeyPath, 2);
            this.labelMSRC4KeyPath.Size = new System.Drawing.Size(107, 13);
            this.labelMSRC4KeyPath.TabIndex = 2;
            this.labelMSRC4KeyPath.Text = "MSRC4_v1.2 key path";
            // 
            // labelDSMPlugin
            // 
            this.tablePanel1.SetColumn(this.labelDSMPlugin, 1);
            this.labelDSMPlugin.Location = new System.Drawing.Point(27, 39);
            this.labelDSMPlugin.Name = "labelDSMPlugin";
            this.tablePanel1.SetRow(this.labelDSMPlugin, 1);
            this.labelDSMPlugin.Size = new System.Drawing.Size(52, 13);
            this.labelDSMPlugin.TabIndex = 1;
            this.labelDSMPlugin.Text = "DSM Plugin";
            // 
            // labelEncryption
            // 
            this.labelEncryption.Appearance.FontSizeDelta = 1;
            this.labelEncryption.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelEncryption.Appearance.Options.UseFont = true;
            this.labelEncryption.Appearance.Options.UseForeColor = true;
            this.labelEncryption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tablePanel1.SetColumn(this.labelEncryption, 0);
            this.tablePanel1.SetColumnSpan(this.labelEncryption, 3);
            this.labelEncryption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEncryption.Location = new System.Drawing.Point(3, 3);
            this.labelEncryption.Name = "labelEncryption";
            this.tablePanel1.SetRow(this.labelEncryption, 0);
            this.labelEncryption.Size = new System.Drawing.Size(868, 27);
            this.labelEncryption.TabIndex = 0;
            this.labelEncryption.Text = "UltraVNC DSM Plugin";
            // 
            // ExperiencePropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ExperiencePropertiesControl";
            this.Size = new System.Drawing.Size(898, 491);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditColorDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlJPEGQuality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlJPEGQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlCustomCompression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlCustomCompression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditJpegQuality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCompression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8BitColorMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViewOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAutoSizeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSecureVNCKeyPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditMSRC4KeyPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDSMPlugin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelCompressionAndQuality;
        private DevExpress.XtraEditors.LabelControl labelColorDepth;
        private DevExpress.XtraEditors.LabelControl labelAutoSizeMode;
        private DevExpress.XtraEditors.LabelControl labelAppearance;
        private DevExpress.XtraEditors.LabelControl labelSecureVNCKeyPath;
        private DevExpress.XtraEditors.LabelControl labelMSRC4KeyPath;
        private DevExpress.XtraEditors.LabelControl labelDSMPlugin;
        private DevExpress.XtraEditors.LabelControl labelEncryption;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlCustomCompression;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlJPEGQuality;
        private DevExpress.XtraEditors.CheckEdit checkEdit11;
        private DevExpress.XtraEditors.CheckEdit checkEditJpegQuality;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomCompression;
        private DevExpress.XtraEditors.CheckEdit checkEdit8BitColorMode;
        private DevExpress.XtraEditors.CheckEdit checkEditViewOnly;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAutoSizeMode;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSecureVNCKeyPath;
        private DevExpress.XtraEditors.ButtonEdit buttonEditMSRC4KeyPath;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDSMPlugin;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditColorDepth;
    }
}
