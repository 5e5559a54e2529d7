namespace PlugInRDP.Controls
{
    partial class LocalResourcesPropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditWebAuthn = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPorts = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSmartcard = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.tvResources = new DevExpress.XtraTreeList.TreeList();
            this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditRecording = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditPlayback = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditKeyboard = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditClipboard = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPrinter = new DevExpress.XtraEditors.CheckEdit();
            this.labelRemoteAudioRecording = new DevExpress.XtraEditors.LabelControl();
            this.labelRemoteAudioPlayback = new DevExpress.XtraEditors.LabelControl();
            this.labelKeyboardCombinations = new DevExpress.XtraEditors.LabelControl();
            this.labelRedirect = new DevExpress.XtraEditors.LabelControl();
            this.labelRemoteAudioSettings = new DevExpress.XtraEditors.LabelControl();
            this.labelKeyboard = new DevExpress.XtraEditors.LabelControl();
            this.checkEditAadSso = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLocation = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWebAuthn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPorts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSmartcard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRecording.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPlayback.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditKeyboard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditClipboard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrinter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAadSso.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50.44F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.56F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEditLocation);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEditAadSso);
            this.tablePanel1.Controls.Add(this.checkEditWebAuthn);
            this.tablePanel1.Controls.Add(this.labelControl1);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEditPorts);
            this.tablePanel1.Controls.Add(this.checkEditSmartcard);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.tvResources);
            this.tablePanel1.Controls.Add(this.checkEdit11);
            this.tablePanel1.Controls.Add(this.checkEdit10);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.comboBoxEditRecording);
            this.tablePanel1.Controls.Add(this.comboBoxEditPlayback);
            this.tablePanel1.Controls.Add(this.comboBoxEditKeyboard);
            this.tablePanel1.Controls.Add(this.checkEditClipboard);
            this.tablePanel1.Controls.Add(this.checkEditPrinter);
            this.tablePanel1.Controls.Add(this.labelRemoteAudioRecording);
            this.tablePanel1.Controls.Add(this.labelRemoteAudioPlayback);
            this.tablePanel1.Controls.Add(this.labelKeyboardCombinations);
            this.tablePanel1.Controls.Add(this.labelRedirect);
            this.tablePanel1.Controls.Add(this.labelRemoteAudioSettings);
            this.tablePanel1.Controls.Add(this.labelKeyboard);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(1);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 120F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 10F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(577, 540);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditWebAuthn
            // 
            this.tablePanel1.SetColumn(this.checkEditWebAuthn, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditWebAuthn, 2);
            this.checkEditWebAuthn.Location = new System.Drawing.Point(25, 277);
            this.checkEditWebAuthn.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditWebAuthn.Name = "checkEditWebAuthn";
            this.checkEditWebAuthn.Properties.Caption = "WebAuthn";
            this.tablePanel1.SetRow(this.checkEditWebAuthn, 10);
            this.checkEditWebAuthn.Size = new System.Drawing.Size(527, 20);
            this.checkEditWebAuthn.TabIndex = 35;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelControl1, 1);
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(25, 473);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(1);
            this.labelControl1.Name = "labelControl1";
            this.tablePanel1.SetRow(this.labelControl1, 14);
            this.labelControl1.Size = new System.Drawing.Size(252, 8);
            this.labelControl1.TabIndex = 34;
            this.labelControl1.Text = ".";
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(1, 275);
            this.checkEdit4.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 10);
            this.checkEdit4.Size = new System.Drawing.Size(22, 24);
            this.checkEdit4.TabIndex = 33;
            this.checkEdit4.Tag = "MultiEdit:RdpWebAuthn";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(1, 353);
            this.checkEdit3.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 13);
            this.checkEdit3.Size = new System.Drawing.Size(22, 118);
            this.checkEdit3.TabIndex = 32;
            this.checkEdit3.Tag = "MultiEdit:RdpLocalDrives";
            this.checkEdit3.Visible = false;
            // 
            // checkEditPorts
            // 
            this.tablePanel1.SetColumn(this.checkEditPorts, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditPorts, 2);
            this.checkEditPorts.Location = new System.Drawing.Point(25, 329);
            this.checkEditPorts.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditPorts.Name = "checkEditPorts";
            this.checkEditPorts.Properties.Caption = "Ports";
            this.tablePanel1.SetRow(this.checkEditPorts, 12);
            this.checkEditPorts.Size = new System.Drawing.Size(527, 20);
            this.checkEditPorts.TabIndex = 31;
            // 
            // checkEditSmartcard
            // 
            this.tablePanel1.SetColumn(this.checkEditSmartcard, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSmartcard, 2);
            this.checkEditSmartcard.Location = new System.Drawing.Point(25, 251);
            this.checkEditSmartcard.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditSmartcard.Name = "checkEditSmartcard";
            this.checkEditSmartcard.Properties.Caption = "Smartcard";
            this.tablePanel1.SetRow(this.checkEditSmartcard, 9);
            this.checkEditSmartcard.Size = new System.Drawing.Size(527, 20);
            this.checkEditSmartcard.TabIndex = 30;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(1, 327);
            this.checkEdit2.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 12);
            this.checkEdit2.Size = new System.Drawing.Size(22, 24);
            this.checkEdit2.TabIndex = 29;
            this.checkEdit2.Tag = "MultiEdit:RdpPort";
            this.checkEdit2.Visible = false;
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(1, 249);
            this.checkEdit1.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 9);
            this.checkEdit1.Size = new System.Drawing.Size(22, 24);
            this.checkEdit1.TabIndex = 28;
            this.checkEdit1.Tag = "MultiEdit:RdpSmartcard";
            this.checkEdit1.Visible = false;
            // 
            // tvResources
            // 
            this.tablePanel1.SetColumn(this.tvResources, 1);
            this.tablePanel1.SetColumnSpan(this.tvResources, 2);
            this.tvResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvResources.Location = new System.Drawing.Point(27, 355);
            this.tvResources.Name = "tvResources";
            this.tvResources.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.tvResources.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.tvResources.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.tvResources.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            this.tablePanel1.SetRow(this.tvResources, 13);
            this.tvResources.Size = new System.Drawing.Size(523, 114);
            this.tvResources.TabIndex = 27;
            this.tvResources.VertScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Always;
            // 
            // checkEdit11
            // 
            this.tablePanel1.SetColumn(this.checkEdit11, 0);
            this.checkEdit11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit11.Location = new System.Drawing.Point(1, 197);
            this.checkEdit11.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit11.Name = "checkEdit11";
            this.checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit11.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit11, 7);
            this.checkEdit11.Size = new System.Drawing.Size(22, 24);
            this.checkEdit11.TabIndex = 14;
            this.checkEdit11.Tag = "MultiEdit:RdpClipboard";
            this.checkEdit11.Visible = false;
            // 
            // checkEdit10
            // 
            this.tablePanel1.SetColumn(this.checkEdit10, 0);
            this.checkEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit10.Location = new System.Drawing.Point(1, 171);
            this.checkEdit10.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit10.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit10.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit10, 6);
            this.checkEdit10.Size = new System.Drawing.Size(22, 24);
            this.checkEdit10.TabIndex = 12;
            this.checkEdit10.Tag = "MultiEdit:RdpPrinter";
            this.checkEdit10.Visible = false;
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(1, 119);
            this.checkEdit9.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 4);
            this.checkEdit9.Size = new System.Drawing.Size(22, 24);
            this.checkEdit9.TabIndex = 8;
            this.checkEdit9.Tag = "MultiEdit:RdpRemoteAudioRecording";
            this.checkEdit9.Visible = false;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(1, 93);
            this.checkEdit8.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 3);
            this.checkEdit8.Size = new System.Drawing.Size(22, 24);
            this.checkEdit8.TabIndex = 5;
            this.checkEdit8.Tag = "MultiEdit:RdpRemoteAudio";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(1, 34);
            this.checkEdit7.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 1);
            this.checkEdit7.Size = new System.Drawing.Size(22, 24);
            this.checkEdit7.TabIndex = 1;
            this.checkEdit7.Tag = "MultiEdit:RdpApplyWindowsKeys";
            this.checkEdit7.Visible = false;
            // 
            // comboBoxEditRecording
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRecording, 2);
            this.comboBoxEditRecording.Location = new System.Drawing.Point(279, 121);
            this.comboBoxEditRecording.Margin = new System.Windows.Forms.Padding(1);
            this.comboBoxEditRecording.Name = "comboBoxEditRecording";
            this.comboBoxEditRecording.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRecording.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRecording, 4);
            this.comboBoxEditRecording.Size = new System.Drawing.Size(273, 20);
            this.comboBoxEditRecording.TabIndex = 10;
            // 
            // comboBoxEditPlayback
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditPlayback, 2);
            this.comboBoxEditPlayback.Location = new System.Drawing.Point(279, 95);
            this.comboBoxEditPlayback.Margin = new System.Windows.Forms.Padding(1);
            this.comboBoxEditPlayback.Name = "comboBoxEditPlayback";
            this.comboBoxEditPlayback.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPlayback.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditPlayback, 3);
            this.comboBoxEditPlayback.Size = new System.Drawing.Size(273, 20);
            this.comboBoxEditPlayback.TabIndex = 7;
            // 
            // comboBoxEditKeyboard
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditKeyboard, 2);
            this.comboBoxEditKeyboard.Location = new System.Drawing.Point(279, 36);
            this.comboBoxEditKeyboard.Margin = new System.Windows.Forms.Padding(1);
            this.comboBoxEditKeyboard.Name = "comboBoxEditKeyboard";
            this.comboBoxEditKeyboard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditKeyboard.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditKeyboard, 1);
            this.comboBoxEditKeyboard.Size = new System.Drawing.Size(273, 20);
            this.comboBoxEditKeyboard.TabIndex = 3;
            // 
            // checkEditClipboard
            // 
            this.tablePanel1.SetColumn(this.checkEditClipboard, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditClipboard, 2);
            this.checkEditClipboard.Location = new System.Drawing.Point(25, 199);
            this.checkEditClipboard.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditClipboard.Name = "checkEditClipboard";
            this.checkEditClipboard.Properties.Caption = "Clipboard";
            this.tablePanel1.SetRow(this.checkEditClipboard, 7);
            this.checkEditClipboard.Size = new System.Drawing.Size(527, 20);
            this.checkEditClipboard.TabIndex = 15;
            // 
            // checkEditPrinter
            // 
            this.tablePanel1.SetColumn(this.checkEditPrinter, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditPrinter, 2);
            this.checkEditPrinter.Location = new System.Drawing.Point(25, 173);
            this.checkEditPrinter.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditPrinter.Name = "checkEditPrinter";
            this.checkEditPrinter.Properties.Caption = "Printer";
            this.tablePanel1.SetRow(this.checkEditPrinter, 6);
            this.checkEditPrinter.Size = new System.Drawing.Size(527, 20);
            this.checkEditPrinter.TabIndex = 13;
            // 
            // labelRemoteAudioRecording
            // 
            this.labelRemoteAudioRecording.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelRemoteAudioRecording, 1);
            this.labelRemoteAudioRecording.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemoteAudioRecording.Location = new System.Drawing.Point(25, 119);
            this.labelRemoteAudioRecording.Margin = new System.Windows.Forms.Padding(1);
            this.labelRemoteAudioRecording.Name = "labelRemoteAudioRecording";
            this.tablePanel1.SetRow(this.labelRemoteAudioRecording, 4);
            this.labelRemoteAudioRecording.Size = new System.Drawing.Size(252, 24);
            this.labelRemoteAudioRecording.TabIndex = 9;
            this.labelRemoteAudioRecording.Text = "Remote audio recording";
            // 
            // labelRemoteAudioPlayback
            // 
            this.labelRemoteAudioPlayback.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelRemoteAudioPlayback, 1);
            this.labelRemoteAudioPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemoteAudioPlayback.Location = new System.Drawing.Point(25, 93);
            this.labelRemoteAudioPlayback.Margin = new System.Windows.Forms.Padding(1);
            this.labelRemoteAudioPlayback.Name = "labelRemoteAudioPlayback";
            this.tablePanel1.SetRow(this.labelRemoteAudioPlayback, 3);
            this.labelRemoteAudioPlayback.Size = new System.Drawing.Size(252, 24);
            this.labelRemoteAudioPlayback.TabIndex = 6;
            this.labelRemoteAudioPlayback.Text = "Remote audio playback";
            // 
            // labelKeyboardCombinations
            // 
            this.labelKeyboardCombinations.AllowHtmlString = true;
            this.tablePanel1.SetColumn(this.labelKeyboardCombinations, 1);
            this.labelKeyboardCombinations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelKeyboardCombinations.Location = new System.Drawing.Point(25, 34);
            this.labelKeyboardCombinations.Margin = new System.Windows.Forms.Padding(1);
            this.labelKeyboardCombinations.Name = "labelKeyboardCombinations";
            this.tablePanel1.SetRow(this.labelKeyboardCombinations, 1);
            this.labelKeyboardCombinations.Size = new System.Drawing.Size(252, 24);
            this.labelKeyboardCombinations.TabIndex = 2;
            this.labelKeyboardCombinations.Text = "Apply Window key combinations (for example Alt+Tab):";
            // 
            // labelRedirect
            // 
            this.labelRedirect.Appearance.FontSizeDelta = 1;
            this.labelRedirect.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelRedirect.Appearance.Options.UseFont = true;
            this.labelRedirect.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelRedirect, 0);
            this.tablePanel1.SetColumnSpan(this.labelRedirect, 3);
            this.labelRedirect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRedirect.Location = new System.Drawing.Point(1, 145);
            this.labelRedirect.Margin = new System.Windows.Forms.Padding(1);
            this.labelRedirect.Name = "labelRedirect";
            this.tablePanel1.SetRow(this.labelRedirect, 5);
            this.labelRedirect.Size = new System.Drawing.Size(551, 24);
            this.labelRedirect.TabIndex = 11;
            this.labelRedirect.Text = "Redirect the following";
            // 
            // labelRemoteAudioSettings
            // 
            this.labelRemoteAudioSettings.Appearance.FontSizeDelta = 1;
            this.labelRemoteAudioSettings.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelRemoteAudioSettings.Appearance.Options.UseFont = true;
            this.labelRemoteAudioSettings.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelRemoteAudioSettings, 0);
            this.tablePanel1.SetColumnSpan(this.labelRemoteAudioSettings, 3);
            this.labelRemoteAudioSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemoteAudioSettings.Location = new System.Drawing.Point(1, 60);
            this.labelRemoteAudioSettings.Margin = new System.Windows.Forms.Padding(1);
            this.labelRemoteAudioSettings.Name = "labelRemoteAudioSettings";
            this.tablePanel1.SetRow(this.labelRemoteAudioSettings, 2);
            this.labelRemoteAudioSettings.Size = new System.Drawing.Size(551, 31);
            this.labelRemoteAudioSettings.TabIndex = 4;
            this.labelRemoteAudioSettings.Text = "Remote audio settings";
            // 
            // labelKeyboard
            // 
            this.labelKeyboard.Appearance.FontSizeDelta = 1;
            this.labelKeyboard.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelKeyboard.Appearance.Options.UseFont = true;
            this.labelKeyboard.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelKeyboard, 0);
            this.tablePanel1.SetColumnSpan(this.labelKeyboard, 3);
            this.labelKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelKeyboard.Location = new System.Drawing.Point(1, 1);
            this.labelKeyboard.Margin = new System.Windows.Forms.Padding(1);
            this.labelKeyboard.Name = "labelKeyboard";
            this.tablePanel1.SetRow(this.labelKeyboard, 0);
            this.labelKeyboard.Size = new System.Drawing.Size(551, 31);
            this.labelKeyboard.TabIndex = 0;
            this.labelKeyboard.Text = "Keyboard";
            // 
            // checkEditAadSso
            // 
            this.tablePanel1.SetColumn(this.checkEditAadSso, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditAadSso, 2);
            this.checkEditAadSso.Location = new System.Drawing.Point(25, 303);
            this.checkEditAadSso.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditAadSso.Name = "checkEditAadSso";
            this.checkEditAadSso.Properties.Caption = "Azure AD SSO";
            this.tablePanel1.SetRow(this.checkEditAadSso, 11);
            this.checkEditAadSso.Size = new System.Drawing.Size(527, 20);
            this.checkEditAadSso.TabIndex = 36;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(1, 301);
            this.checkEdit5.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 11);
            this.checkEdit5.Size = new System.Drawing.Size(22, 24);
            this.checkEdit5.TabIndex = 37;
            this.checkEdit5.Tag = "MultiEdit:RdpAadSso";
            this.checkEdit5.Visible = false;
            // 
            // checkEditLocation
            // 
            this.tablePanel1.SetColumn(this.checkEditLocation, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditLocation, 2);
            this.checkEditLocation.Location = new System.Drawing.Point(25, 225);
            this.checkEditLocation.Margin = new System.Windows.Forms.Padding(1);
            this.checkEditLocation.Name = "checkEditLocation";
            this.checkEditLocation.Properties.Caption = "Location";
            this.tablePanel1.SetRow(this.checkEditLocation, 8);
            this.checkEditLocation.Size = new System.Drawing.Size(527, 20);
            this.checkEditLocation.TabIndex = 38;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(1, 223);
            this.checkEdit6.Margin = new System.Windows.Forms.Padding(1);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 8);
            this.checkEdit6.Size = new System.Drawing.Size(22, 24);
            this.checkEdit6.TabIndex = 39;
            this.checkEdit6.Tag = "MultiEdit:RdpLocation";
            this.checkEdit6.Visible = false;
            // 
            // LocalResourcesPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LocalResourcesPropertiesControl";
            this.Size = new System.Drawing.Size(577, 540);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWebAuthn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPorts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSmartcard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRecording.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPlayback.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditKeyboard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditClipboard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrinter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAadSso.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRecording;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPlayback;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditKeyboard;
        private DevExpress.XtraEditors.CheckEdit checkEditClipboard;
        private DevExpress.XtraEditors.CheckEdit checkEditPrinter;
        private DevExpress.XtraEditors.LabelControl labelRemoteAudioRecording;
        private DevExpress.XtraEditors.LabelControl labelRemoteAudioPlayback;
        private DevExpress.XtraEditors.LabelControl labelKeyboardCombinations;
        private DevExpress.XtraEditors.LabelControl labelRedirect;
        private DevExpress.XtraEditors.LabelControl labelRemoteAudioSettings;
        private DevExpress.XtraEditors.LabelControl labelKeyboard;
        private DevExpress.XtraEditors.CheckEdit checkEdit11;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraTreeList.TreeList tvResources;
        private DevExpress.XtraEditors.CheckEdit checkEditPorts;
        private DevExpress.XtraEditors.CheckEdit checkEditSmartcard;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEditWebAuthn;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEditAadSso;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEditLocation;
    }
}
