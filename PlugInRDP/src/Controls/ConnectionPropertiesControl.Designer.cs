namespace PlugInRDP.Controls
{
    partial class ConnectionPropertiesControl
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

        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditRemoteCredGuard = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit13 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit12 = new DevExpress.XtraEditors.CheckEdit();
            this.textEditLoadBalancerInfo = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditClientProtocolSpec = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditRestrictedAdmin = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDisableCredSSP = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.labelAuthenticationVerification = new DevExpress.XtraEditors.LabelControl();
            this.labelAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.labelLoadBalancerInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelClientProtocolSpec = new DevExpress.XtraEditors.LabelControl();
            this.checkEditUsePluginDlls = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseMultimon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCompression = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditReconnect = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.checkEditConsole = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemoteCredGuard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLoadBalancerInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditClientProtocolSpec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRestrictedAdmin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDisableCredSSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePluginDlls.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseMultimon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReconnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConsole.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 46.09F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 58.91F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditRemoteCredGuard);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit13);
            this.tablePanel1.Controls.Add(this.checkEdit12);
            this.tablePanel1.Controls.Add(this.textEditLoadBalancerInfo);
            this.tablePanel1.Controls.Add(this.comboBoxEditClientProtocolSpec);
            this.tablePanel1.Controls.Add(this.comboBoxEditAuthentication);
            this.tablePanel1.Controls.Add(this.checkEditRestrictedAdmin);
            this.tablePanel1.Controls.Add(this.checkEditDisableCredSSP);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.labelAuthenticationVerification);
            this.tablePanel1.Controls.Add(this.labelAuthentication);
            this.tablePanel1.Controls.Add(this.labelLoadBalancerInfo);
            this.tablePanel1.Controls.Add(this.labelClientProtocolSpec);
            this.tablePanel1.Controls.Add(this.checkEditUsePluginDlls);
            this.tablePanel1.Controls.Add(this.checkEdit10);
            this.tablePanel1.Controls.Add(this.checkEditUseMultimon);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEditCompression);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEditReconnect);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.textEditPort);
            this.tablePanel1.Controls.Add(this.checkEditConsole);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelPort);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(798, 499);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditRemoteCredGuard
            // 
            this.tablePanel1.SetColumn(this.checkEditRemoteCredGuard, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditRemoteCredGuard, 2);
            this.checkEditRemoteCredGuard.Location = new System.Drawing.Point(27, 381);
            this.checkEditRemoteCredGuard.Name = "checkEditRemoteCredGuard";
            this.checkEditRemoteCredGuard.Properties.Caption = "Remote Credential Guard";
            this.tablePanel1.SetRow(this.checkEditRemoteCredGuard, 14);
            this.checkEditRemoteCredGuard.Size = new System.Drawing.Size(744, 20);
            this.checkEditRemoteCredGuard.TabIndex = 30;
            this.checkEditRemoteCredGuard.CheckedChanged += new System.EventHandler(this.checkEditRemoteCredGuard_CheckedChanged);
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(3, 381);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 14);
            this.checkEdit9.Size = new System.Drawing.Size(18, 20);
            this.checkEdit9.TabIndex = 29;
            this.checkEdit9.Tag = "MultiEdit:RdpRemoteCredentialGuard";
            this.checkEdit9.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 355);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 13);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 28;
            this.checkEdit7.Tag = "MultiEdit:RdpRestrictedAdmin";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit13
            // 
            this.tablePanel1.SetColumn(this.checkEdit13, 0);
            this.checkEdit13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit13.Location = new System.Drawing.Point(3, 218);
            this.checkEdit13.Name = "checkEdit13";
            this.checkEdit13.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit13.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit13.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit13, 8);
            this.checkEdit13.Size = new System.Drawing.Size(18, 20);
            this.checkEdit13.TabIndex = 17;
            this.checkEdit13.Tag = "MultiEdit:RdpLoadBalancerInfo";
            this.checkEdit13.Visible = false;
            // 
            // checkEdit12
            // 
            this.tablePanel1.SetColumn(this.checkEdit12, 0);
            this.checkEdit12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit12.Location = new System.Drawing.Point(3, 192);
            this.checkEdit12.Name = "checkEdit12";
            this.checkEdit12.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit12.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit12.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit12, 7);
            this.checkEdit12.Size = new System.Drawing.Size(18, 20);
            this.checkEdit12.TabIndex = 14;
            this.checkEdit12.Tag = "MultiEdit:ClientProtocolSpec";
            this.checkEdit12.Visible = false;
            // 
            // textEditLoadBalancerInfo
            // 
            this.tablePanel1.SetColumn(this.textEditLoadBalancerInfo, 2);
            this.textEditLoadBalancerInfo.Location = new System.Drawing.Point(356, 218);
            this.textEditLoadBalancerInfo.Name = "textEditLoadBalancerInfo";
            this.tablePanel1.SetRow(this.textEditLoadBalancerInfo, 8);
            this.textEditLoadBalancerInfo.Size = new System.Drawing.Size(415, 20);
            this.textEditLoadBalancerInfo.TabIndex = 19;
            // 
            // comboBoxEditClientProtocolSpec
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditClientProtocolSpec, 2);
            this.comboBoxEditClientProtocolSpec.Location = new System.Drawing.Point(356, 192);
            this.comboBoxEditClientProtocolSpec.Name = "comboBoxEditClientProtocolSpec";
            this.comboBoxEditClientProtocolSpec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditClientProtocolSpec.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditClientProtocolSpec, 7);
            this.comboBoxEditClientProtocolSpec.Size = new System.Drawing.Size(415, 20);
            this.comboBoxEditClientProtocolSpec.TabIndex = 16;
            // 
            // comboBoxEditAuthentication
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditAuthentication, 1);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditAuthentication, 2);
            this.comboBoxEditAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditAuthentication.Location = new System.Drawing.Point(27, 303);
            this.comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
            this.comboBoxEditAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditAuthentication, 11);
            this.comboBoxEditAuthentication.Size = new System.Drawing.Size(744, 20);
            this.comboBoxEditAuthentication.TabIndex = 23;
            // 
            // checkEditRestrictedAdmin
            // 
            this.tablePanel1.SetColumn(this.checkEditRestrictedAdmin, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditRestrictedAdmin, 2);
            this.checkEditRestrictedAdmin.Location = new System.Drawing.Point(27, 355);
            this.checkEditRestrictedAdmin.Name = "checkEditRestrictedAdmin";
            this.checkEditRestrictedAdmin.Properties.Caption = "Restricted Admin Mode";
            this.tablePanel1.SetRow(this.checkEditRestrictedAdmin, 13);
            this.checkEditRestrictedAdmin.Size = new System.Drawing.Size(744, 20);
            this.checkEditRestrictedAdmin.TabIndex = 27;
            this.checkEditRestrictedAdmin.CheckedChanged += new System.EventHandler(this.checkEditRestrictedAdmin_CheckedChanged);
            // 
            // checkEditDisableCredSSP
            // 
            this.tablePanel1.SetColumn(this.checkEditDisableCredSSP, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditDisableCredSSP, 2);
            this.checkEditDisableCredSSP.Location = new System.Drawing.Point(27, 329);
            this.checkEditDisableCredSSP.Name = "checkEditDisableCredSSP";
            this.checkEditDisableCredSSP.Properties.Caption = "Disable CredSSP";
            this.tablePanel1.SetRow(this.checkEditDisableCredSSP, 12);
            this.checkEditDisableCredSSP.Size = new System.Drawing.Size(744, 20);
            this.checkEditDisableCredSSP.TabIndex = 25;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 329);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 12);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 24;
            this.checkEdit5.Tag = "MultiEdit:RdpDisableCredSSP";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 303);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 11);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 22;
            this.checkEdit3.Tag = "MultiEdit:RdpAuthentication";
            this.checkEdit3.Visible = false;
            // 
            // labelAuthenticationVerification
            // 
            this.tablePanel1.SetColumn(this.labelAuthenticationVerification, 1);
            this.tablePanel1.SetColumnSpan(this.labelAuthenticationVerification, 2);
            this.labelAuthenticationVerification.Location = new System.Drawing.Point(27, 280);
            this.labelAuthenticationVerification.Name = "labelAuthenticationVerification";
            this.tablePanel1.SetRow(this.labelAuthenticationVerification, 10);
            this.labelAuthenticationVerification.Size = new System.Drawing.Size(70, 13);
            this.labelAuthenticationVerification.TabIndex = 21;
            this.labelAuthenticationVerification.Text = "Authentication";
            // 
            // labelAuthentication
            // 
            this.labelAuthentication.Appearance.FontSizeDelta = 1;
            this.labelAuthentication.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelAuthentication.Appearance.Options.UseFont = true;
            this.labelAuthentication.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelAuthentication, 0);
            this.tablePanel1.SetColumnSpan(this.labelAuthentication, 3);
            this.labelAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAuthentication.Location = new System.Drawing.Point(3, 244);
            this.labelAuthentication.Name = "labelAuthentication";
            this.tablePanel1.SetRow(this.labelAuthentication, 9);
            this.labelAuthentication.Size = new System.Drawing.Size(768, 27);
            this.labelAuthentication.TabIndex = 20;
            this.labelAuthentication.Text = "Server Authentication";
            // 
            // labelLoadBalancerInfo
            // 
            this.tablePanel1.SetColumn(this.labelLoadBalancerInfo, 1);
            this.labelLoadBalancerInfo.Location = new System.Drawing.Point(27, 221);
            this.labelLoadBalancerInfo.Name = "labelLoadBalancerInfo";
            this.tablePanel1.SetRow(this.labelLoadBalancerInfo, 8);
            this.labelLoadBalancerInfo.Size = new System.Drawing.Size(90, 13);
            this.labelLoadBalancerInfo.TabIndex = 18;
            this.labelLoadBalancerInfo.Text = "Load Balancer Info";
            // 
            // labelClientProtocolSpec
            // 
            this.tablePanel1.SetColumn(this.labelClientProtocolSpec, 1);
            this.labelClientProtocolSpec.Location = new System.Drawing.Point(27, 195);
            this.labelClientProtocolSpec.Name = "labelClientProtocolSpec";
            this.tablePanel1.SetRow(this.labelClientProtocolSpec, 7);
            this.labelClientProtocolSpec.Size = new System.Drawing.Size(89, 13);
            this.labelClientProtocolSpec.TabIndex = 15;
            this.labelClientProtocolSpec.Text = "Client Cache Mode";
            // 
            // checkEditUsePluginDlls
            // 
            this.tablePanel1.SetColumn(this.checkEditUsePluginDlls, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUsePluginDlls, 2);
            this.checkEditUsePluginDlls.Location = new System.Drawing.Point(27, 166);
            this.checkEditUsePluginDlls.Name = "checkEditUsePluginDlls";
            this.checkEditUsePluginDlls.Properties.Caption = "Use Plugins";
            this.tablePanel1.SetRow(this.checkEditUsePluginDlls, 6);
            this.checkEditUsePluginDlls.Size = new System.Drawing.Size(744, 20);
            this.checkEditUsePluginDlls.TabIndex = 13;
            // 
            // checkEdit10
            // 
            this.tablePanel1.SetColumn(this.checkEdit10, 0);
            this.checkEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit10.Location = new System.Drawing.Point(3, 166);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit10.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit10.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit10, 6);
            this.checkEdit10.Size = new System.Drawing.Size(18, 20);
            this.checkEdit10.TabIndex = 12;
            this.checkEdit10.Tag = "MultiEdit:RdpPluginDlls";
            this.checkEdit10.Visible = false;
            // 
            // checkEditUseMultimon
            // 
            this.tablePanel1.SetColumn(this.checkEditUseMultimon, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseMultimon, 2);
            this.checkEditUseMultimon.Location = new System.Drawing.Point(27, 140);
            this.checkEditUseMultimon.Name = "checkEditUseMultimon";
            this.checkEditUseMultimon.Properties.Caption = "Use MultiMonitor";
            this.tablePanel1.SetRow(this.checkEditUseMultimon, 5);
            this.checkEditUseMultimon.Size = new System.Drawing.Size(744, 20);
            this.checkEditUseMultimon.TabIndex = 11;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 140);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 5);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 10;
            this.checkEdit8.Tag = "MultiEdit:RdpMultiMonitor";
            this.checkEdit8.Visible = false;
            // 
            // checkEditCompression
            // 
            this.tablePanel1.SetColumn(this.checkEditCompression, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditCompression, 2);
            this.checkEditCompression.Location = new System.Drawing.Point(27, 114);
            this.checkEditCompression.Name = "checkEditCompression";
            this.checkEditCompression.Properties.Caption = "Compression";
            this.tablePanel1.SetRow(this.checkEditCompression, 4);
            this.checkEditCompression.Size = new System.Drawing.Size(744, 20);
            this.checkEditCompression.TabIndex = 9;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 114);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 4);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 8;
            this.checkEdit6.Tag = "MultiEdit:RdpCompression";
            this.checkEdit6.Visible = false;
            // 
            // checkEditReconnect
            // 
            this.tablePanel1.SetColumn(this.checkEditReconnect, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditReconnect, 2);
            this.checkEditReconnect.Location = new System.Drawing.Point(27, 88);
            this.checkEditReconnect.Name = "checkEditReconnect";
            this.checkEditReconnect.Properties.Caption = "Reconnect if connection dropped";
            this.tablePanel1.SetRow(this.checkEditReconnect, 3);
            this.checkEditReconnect.Size = new System.Drawing.Size(744, 20);
            this.checkEditReconnect.TabIndex = 7;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 88);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 3);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 6;
            this.checkEdit4.Tag = "MultiEdit:RdpReconnect";
            this.checkEdit4.Visible = false;
            // 
            // textEditPort
            // 
            this.tablePanel1.SetColumn(this.textEditPort, 2);
            this.textEditPort.Location = new System.Drawing.Point(356, 36);
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditPort.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditPort.Properties.MaskSettings.Set("mask", "#####");
            this.textEditPort.Properties.MaskSettings.Set("hideInsignificantZeros", false);
            this.textEditPort.Properties.MaskSettings.Set("valueAfterDelete", DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete.ZeroThenNull);
            this.tablePanel1.SetRow(this.textEditPort, 1);
            this.textEditPort.Size = new System.Drawing.Size(415, 20);
            this.textEditPort.TabIndex = 3;
            // 
            // checkEditConsole
            // 
            this.tablePanel1.SetColumn(this.checkEditConsole, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditConsole, 2);
            this.checkEditConsole.Location = new System.Drawing.Point(27, 62);
            this.checkEditConsole.Name = "checkEditConsole";
            this.checkEditConsole.Properties.Caption = "Connect to console";
            this.tablePanel1.SetRow(this.checkEditConsole, 2);
            this.checkEditConsole.Size = new System.Drawing.Size(744, 20);
            this.checkEditConsole.TabIndex = 5;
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
            this.checkEdit2.TabIndex = 4;
            this.checkEdit2.Tag = "MultiEdit:RdpConnectConsole";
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
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.Tag = "MultiEdit:RdpPort";
            this.checkEdit1.Visible = false;
            // 
            // labelPort
            // 
            this.tablePanel1.SetColumn(this.labelPort, 1);
            this.labelPort.Location = new System.Drawing.Point(27, 39);
            this.labelPort.Name = "labelPort";
            this.tablePanel1.SetRow(this.labelPort, 1);
            this.labelPort.Size = new System.Drawing.Size(43, 13);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "RDP Port";
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 3);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(768, 27);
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
            this.Size = new System.Drawing.Size(798, 499);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemoteCredGuard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLoadBalancerInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditClientProtocolSpec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRestrictedAdmin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDisableCredSSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUsePluginDlls.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseMultimon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReconnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConsole.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditPort;
        private DevExpress.XtraEditors.CheckEdit checkEditConsole;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelPort;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.CheckEdit checkEditUsePluginDlls;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEditUseMultimon;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEditCompression;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEditReconnect;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.TextEdit textEditLoadBalancerInfo;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditClientProtocolSpec;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthentication;
        private DevExpress.XtraEditors.CheckEdit checkEditRestrictedAdmin;
        private DevExpress.XtraEditors.CheckEdit checkEditDisableCredSSP;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.LabelControl labelAuthenticationVerification;
        private DevExpress.XtraEditors.LabelControl labelAuthentication;
        private DevExpress.XtraEditors.LabelControl labelLoadBalancerInfo;
        private DevExpress.XtraEditors.LabelControl labelClientProtocolSpec;
        private DevExpress.XtraEditors.CheckEdit checkEdit13;
        private DevExpress.XtraEditors.CheckEdit checkEdit12;
        private DevExpress.XtraEditors.CheckEdit checkEditRemoteCredGuard;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
    }
}
