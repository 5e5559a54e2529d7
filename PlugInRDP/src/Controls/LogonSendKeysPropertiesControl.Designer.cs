namespace PlugInRDP.Controls
{
    partial class LogonSendKeysPropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditSendPassword = new DevExpress.XtraEditors.CheckEdit();
            this.textEditWaitSecForSendPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlWaitSecForSendPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSendKeysLogin = new DevExpress.XtraEditors.LabelControl();
            this.textEditCustomKeys = new DevExpress.XtraEditors.TextEdit();
            this.textEditWaitForSendKeys = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonRecordKeystrokes = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseCustomKeys = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseSendKeys = new DevExpress.XtraEditors.CheckEdit();
            this.labelWaitForSendKeys = new DevExpress.XtraEditors.LabelControl();
            this.labelSendKeys = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSendPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWaitSecForSendPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCustomKeys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWaitForSendKeys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCustomKeys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSendKeys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 49.1F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50.9F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.checkEditSendPassword);
            this.tablePanel1.Controls.Add(this.textEditWaitSecForSendPassword);
            this.tablePanel1.Controls.Add(this.labelControlWaitSecForSendPassword);
            this.tablePanel1.Controls.Add(this.labelControlSendKeysLogin);
            this.tablePanel1.Controls.Add(this.textEditCustomKeys);
            this.tablePanel1.Controls.Add(this.textEditWaitForSendKeys);
            this.tablePanel1.Controls.Add(this.simpleButtonRecordKeystrokes);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEditUseCustomKeys);
            this.tablePanel1.Controls.Add(this.checkEditUseSendKeys);
            this.tablePanel1.Controls.Add(this.labelWaitForSendKeys);
            this.tablePanel1.Controls.Add(this.labelSendKeys);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(639, 325);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditSendPassword
            // 
            this.tablePanel1.SetColumn(this.checkEditSendPassword, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSendPassword, 3);
            this.checkEditSendPassword.Location = new System.Drawing.Point(27, 199);
            this.checkEditSendPassword.Name = "checkEditSendPassword";
            this.checkEditSendPassword.Properties.Caption = "Send assigned password";
            this.tablePanel1.SetRow(this.checkEditSendPassword, 7);
            this.checkEditSendPassword.Size = new System.Drawing.Size(585, 20);
            this.checkEditSendPassword.TabIndex = 14;
            // 
            // textEditWaitSecForSendPassword
            // 
            this.tablePanel1.SetColumn(this.textEditWaitSecForSendPassword, 3);
            this.textEditWaitSecForSendPassword.Location = new System.Drawing.Point(329, 225);
            this.textEditWaitSecForSendPassword.Name = "textEditWaitSecForSendPassword";
            this.textEditWaitSecForSendPassword.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditWaitSecForSendPassword.Properties.MaskSettings.Set("mask", "d");
            this.textEditWaitSecForSendPassword.Properties.MaskSettings.Set("valueType", typeof(int));
            this.tablePanel1.SetRow(this.textEditWaitSecForSendPassword, 8);
            this.textEditWaitSecForSendPassword.Size = new System.Drawing.Size(283, 20);
            this.textEditWaitSecForSendPassword.TabIndex = 13;
            // 
            // labelControlWaitSecForSendPassword
            // 
            this.tablePanel1.SetColumn(this.labelControlWaitSecForSendPassword, 2);
            this.labelControlWaitSecForSendPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlWaitSecForSendPassword.Location = new System.Drawing.Point(51, 225);
            this.labelControlWaitSecForSendPassword.Name = "labelControlWaitSecForSendPassword";
            this.tablePanel1.SetRow(this.labelControlWaitSecForSendPassword, 8);
            this.labelControlWaitSecForSendPassword.Size = new System.Drawing.Size(272, 20);
            this.labelControlWaitSecForSendPassword.TabIndex = 12;
            this.labelControlWaitSecForSendPassword.Text = "Wait in sec before send";
            // 
            // labelControlSendKeysLogin
            // 
            this.labelControlSendKeysLogin.Appearance.FontSizeDelta = 1;
            this.labelControlSendKeysLogin.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlSendKeysLogin.Appearance.Options.UseFont = true;
            this.labelControlSendKeysLogin.Appearance.Options.UseForeColor = true;
            this.labelControlSendKeysLogin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelControlSendKeysLogin, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlSendKeysLogin, 4);
            this.labelControlSendKeysLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlSendKeysLogin.Location = new System.Drawing.Point(3, 166);
            this.labelControlSendKeysLogin.Name = "labelControlSendKeysLogin";
            this.tablePanel1.SetRow(this.labelControlSendKeysLogin, 6);
            this.labelControlSendKeysLogin.Size = new System.Drawing.Size(609, 27);
            this.labelControlSendKeysLogin.TabIndex = 11;
            this.labelControlSendKeysLogin.Text = "Send keys to logon prompt (Login Dialog)";
            // 
            // textEditCustomKeys
            // 
            this.tablePanel1.SetColumn(this.textEditCustomKeys, 2);
            this.tablePanel1.SetColumnSpan(this.textEditCustomKeys, 2);
            this.textEditCustomKeys.Location = new System.Drawing.Point(51, 114);
            this.textEditCustomKeys.Name = "textEditCustomKeys";
            this.tablePanel1.SetRow(this.textEditCustomKeys, 4);
            this.textEditCustomKeys.Size = new System.Drawing.Size(561, 20);
            this.textEditCustomKeys.TabIndex = 9;
            // 
            // textEditWaitForSendKeys
            // 
            this.tablePanel1.SetColumn(this.textEditWaitForSendKeys, 3);
            this.textEditWaitForSendKeys.Location = new System.Drawing.Point(329, 62);
            this.textEditWaitForSendKeys.Name = "textEditWaitForSendKeys";
            this.textEditWaitForSendKeys.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditWaitForSendKeys.Properties.MaskSettings.Set("mask", "d");
            this.textEditWaitForSendKeys.Properties.MaskSettings.Set("valueType", typeof(int));
            this.tablePanel1.SetRow(this.textEditWaitForSendKeys, 2);
            this.textEditWaitForSendKeys.Size = new System.Drawing.Size(283, 20);
            this.textEditWaitForSendKeys.TabIndex = 5;
            // 
            // simpleButtonRecordKeystrokes
            // 
            this.tablePanel1.SetColumn(this.simpleButtonRecordKeystrokes, 2);
            this.simpleButtonRecordKeystrokes.Location = new System.Drawing.Point(51, 140);
            this.simpleButtonRecordKeystrokes.Name = "simpleButtonRecordKeystrokes";
            this.tablePanel1.SetRow(this.simpleButtonRecordKeystrokes, 5);
            this.simpleButtonRecordKeystrokes.Size = new System.Drawing.Size(272, 20);
            this.simpleButtonRecordKeystrokes.TabIndex = 10;
            this.simpleButtonRecordKeystrokes.Text = "Record Keystrokes";
            this.simpleButtonRecordKeystrokes.Click += new System.EventHandler(this.simpleButtonRecordKeystrokes_Click);
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 114);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "checkEdit6";
            this.tablePanel1.SetRow(this.checkEdit6, 4);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 8;
            this.checkEdit6.Tag = "MultiEdit:RdpCustomKeys";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 88);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "checkEdit5";
            this.tablePanel1.SetRow(this.checkEdit5, 3);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 6;
            this.checkEdit5.Tag = "MultiEdit:RdpUseCustomKeys";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 62);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "checkEdit4";
            this.tablePanel1.SetRow(this.checkEdit4, 2);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 3;
            this.checkEdit4.Tag = "MultiEdit:RdpSendAfterSec";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 36);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "checkEdit3";
            this.tablePanel1.SetRow(this.checkEdit3, 1);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 1;
            this.checkEdit3.Tag = "MultiEdit:RdpUseSendKeys";
            this.checkEdit3.Visible = false;
            // 
            // checkEditUseCustomKeys
            // 
            this.tablePanel1.SetColumn(this.checkEditUseCustomKeys, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseCustomKeys, 3);
            this.checkEditUseCustomKeys.Location = new System.Drawing.Point(27, 88);
            this.checkEditUseCustomKeys.Name = "checkEditUseCustomKeys";
            this.checkEditUseCustomKeys.Properties.Caption = "Use custom keys";
            this.tablePanel1.SetRow(this.checkEditUseCustomKeys, 3);
            this.checkEditUseCustomKeys.Size = new System.Drawing.Size(585, 20);
            this.checkEditUseCustomKeys.TabIndex = 7;
            // 
            // checkEditUseSendKeys
            // 
            this.tablePanel1.SetColumn(this.checkEditUseSendKeys, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseSendKeys, 3);
            this.checkEditUseSendKeys.Location = new System.Drawing.Point(27, 36);
            this.checkEditUseSendKeys.Name = "checkEditUseSendKeys";
            this.checkEditUseSendKeys.Properties.Caption = "Use SendKeys Return";
            this.tablePanel1.SetRow(this.checkEditUseSendKeys, 1);
            this.checkEditUseSendKeys.Size = new System.Drawing.Size(585, 20);
            this.checkEditUseSendKeys.TabIndex = 2;
            // 
            // labelWaitForSendKeys
            // 
            this.tablePanel1.SetColumn(this.labelWaitForSendKeys, 2);
            this.labelWaitForSendKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWaitForSendKeys.Location = new System.Drawing.Point(51, 62);
            this.labelWaitForSendKeys.Name = "labelWaitForSendKeys";
            this.tablePanel1.SetRow(this.labelWaitForSendKeys, 2);
            this.labelWaitForSendKeys.Size = new System.Drawing.Size(272, 20);
            this.labelWaitForSendKeys.TabIndex = 4;
            this.labelWaitForSendKeys.Text = "Wait in sec before send";
            // 
            // labelSendKeys
            // 
            this.labelSendKeys.Appearance.FontSizeDelta = 1;
            this.labelSendKeys.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelSendKeys.Appearance.Options.UseFont = true;
            this.labelSendKeys.Appearance.Options.UseForeColor = true;
            this.labelSendKeys.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelSendKeys, 0);
            this.tablePanel1.SetColumnSpan(this.labelSendKeys, 4);
            this.labelSendKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSendKeys.Location = new System.Drawing.Point(3, 3);
            this.labelSendKeys.Name = "labelSendKeys";
            this.tablePanel1.SetRow(this.labelSendKeys, 0);
            this.labelSendKeys.Size = new System.Drawing.Size(609, 27);
            this.labelSendKeys.TabIndex = 0;
            this.labelSendKeys.Text = "Send keys to logon message (after logon)";
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(3, 225);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "checkEdit1";
            this.tablePanel1.SetRow(this.checkEdit1, 8);
            this.checkEdit1.Size = new System.Drawing.Size(18, 20);
            this.checkEdit1.TabIndex = 15;
            this.checkEdit1.Tag = "MultiEdit:RdpWaitSecSendPassword";
            this.checkEdit1.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 199);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "checkEdit2";
            this.tablePanel1.SetRow(this.checkEdit2, 7);
            this.checkEdit2.Size = new System.Drawing.Size(18, 20);
            this.checkEdit2.TabIndex = 16;
            this.checkEdit2.Tag = "MultiEdit:RdpUseSendPassword";
            this.checkEdit2.Visible = false;
            // 
            // LogonSendKeysPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "LogonSendKeysPropertiesControl";
            this.Size = new System.Drawing.Size(639, 325);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSendPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWaitSecForSendPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCustomKeys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWaitForSendKeys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCustomKeys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSendKeys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditCustomKeys;
        private DevExpress.XtraEditors.TextEdit textEditWaitForSendKeys;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRecordKeystrokes;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEditUseCustomKeys;
        private DevExpress.XtraEditors.CheckEdit checkEditUseSendKeys;
        private DevExpress.XtraEditors.LabelControl labelWaitForSendKeys;
        private DevExpress.XtraEditors.LabelControl labelSendKeys;
        private DevExpress.XtraEditors.LabelControl labelControlSendKeysLogin;
        private DevExpress.XtraEditors.CheckEdit checkEditSendPassword;
        private DevExpress.XtraEditors.TextEdit textEditWaitSecForSendPassword;
        private DevExpress.XtraEditors.LabelControl labelControlWaitSecForSendPassword;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
    }
}
