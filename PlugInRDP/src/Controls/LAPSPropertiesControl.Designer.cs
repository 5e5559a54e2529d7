namespace PlugInRDP.Controls
{
    partial class LAPSPropertiesControl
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
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.checkEditUseDecyrptionCred = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseDCFromCred = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseDomainFromCred = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditLAPSVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlLAPSVersion = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.textEditLocalAdminLAPS = new DevExpress.XtraEditors.TextEdit();
            this.checkEditUseWindowsIdentity = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditActivateLAPS = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelLocalAdminLAPS = new DevExpress.XtraEditors.LabelControl();
            this.labelLAPSConfiguration = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDecyrptionCred.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDCFromCred.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDomainFromCred.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLAPSVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLocalAdminLAPS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseWindowsIdentity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateLAPS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 46.53F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 58.47F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.checkEditUseDecyrptionCred);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEditUseDCFromCred);
            this.tablePanel1.Controls.Add(this.checkEditUseDomainFromCred);
            this.tablePanel1.Controls.Add(this.comboBoxEditLAPSVersion);
            this.tablePanel1.Controls.Add(this.labelControlLAPSVersion);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.textEditLocalAdminLAPS);
            this.tablePanel1.Controls.Add(this.checkEditUseWindowsIdentity);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEditActivateLAPS);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelLocalAdminLAPS);
            this.tablePanel1.Controls.Add(this.labelLAPSConfiguration);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(598, 372);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 192);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 7);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 17;
            this.checkEdit6.Tag = "MultiEdit:RdpDecryptCredentials";
            this.checkEdit6.Visible = false;
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Location = new System.Drawing.Point(271, 192);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 7);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(300, 20);
            this.popupContainerEditCreds.TabIndex = 16;
            // 
            // checkEditUseDecyrptionCred
            // 
            this.tablePanel1.SetColumn(this.checkEditUseDecyrptionCred, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseDecyrptionCred, 2);
            this.checkEditUseDecyrptionCred.Location = new System.Drawing.Point(27, 192);
            this.checkEditUseDecyrptionCred.Name = "checkEditUseDecyrptionCred";
            this.checkEditUseDecyrptionCred.Properties.Caption = "Use Decryption Credential";
            this.tablePanel1.SetRow(this.checkEditUseDecyrptionCred, 7);
            this.checkEditUseDecyrptionCred.Size = new System.Drawing.Size(544, 20);
            this.checkEditUseDecyrptionCred.TabIndex = 15;
            this.checkEditUseDecyrptionCred.CheckedChanged += new System.EventHandler(this.checkEditUseDecyrptionCred_CheckedChanged);
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 166);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 6);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 14;
            this.checkEdit7.Tag = "MultiEdit:RdpUseDomainControllerParameter";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 140);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 5);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 13;
            this.checkEdit5.Tag = "MultiEdit:RdpUseDomainParameter";
            this.checkEdit5.Visible = false;
            // 
            // checkEditUseDCFromCred
            // 
            this.tablePanel1.SetColumn(this.checkEditUseDCFromCred, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseDCFromCred, 2);
            this.checkEditUseDCFromCred.Location = new System.Drawing.Point(27, 166);
            this.checkEditUseDCFromCred.Name = "checkEditUseDCFromCred";
            this.checkEditUseDCFromCred.Properties.Caption = "Use -DomainController parameter from assigned credentials";
            this.tablePanel1.SetRow(this.checkEditUseDCFromCred, 6);
            this.checkEditUseDCFromCred.Size = new System.Drawing.Size(544, 20);
            this.checkEditUseDCFromCred.TabIndex = 12;
            this.checkEditUseDCFromCred.CheckedChanged += new System.EventHandler(this.checkEditUseDCFromCred_CheckedChanged);
            // 
            // checkEditUseDomainFromCred
            // 
            this.tablePanel1.SetColumn(this.checkEditUseDomainFromCred, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseDomainFromCred, 2);
            this.checkEditUseDomainFromCred.Location = new System.Drawing.Point(27, 140);
            this.checkEditUseDomainFromCred.Name = "checkEditUseDomainFromCred";
            this.checkEditUseDomainFromCred.Properties.Caption = "Use -Domain parameter from assigned credential";
            this.tablePanel1.SetRow(this.checkEditUseDomainFromCred, 5);
            this.checkEditUseDomainFromCred.Size = new System.Drawing.Size(544, 20);
            this.checkEditUseDomainFromCred.TabIndex = 11;
            this.checkEditUseDomainFromCred.CheckedChanged += new System.EventHandler(this.checkEditUseDomainFromCred_CheckedChanged);
            // 
            // comboBoxEditLAPSVersion
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditLAPSVersion, 2);
            this.comboBoxEditLAPSVersion.Location = new System.Drawing.Point(271, 62);
            this.comboBoxEditLAPSVersion.Name = "comboBoxEditLAPSVersion";
            this.comboBoxEditLAPSVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLAPSVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditLAPSVersion, 2);
            this.comboBoxEditLAPSVersion.Size = new System.Drawing.Size(300, 20);
            this.comboBoxEditLAPSVersion.TabIndex = 10;
            this.comboBoxEditLAPSVersion.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditLAPSVersion_SelectedIndexChanged);
            // 
            // labelControlLAPSVersion
            // 
            this.tablePanel1.SetColumn(this.labelControlLAPSVersion, 1);
            this.labelControlLAPSVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlLAPSVersion.Location = new System.Drawing.Point(27, 62);
            this.labelControlLAPSVersion.Name = "labelControlLAPSVersion";
            this.tablePanel1.SetRow(this.labelControlLAPSVersion, 2);
            this.labelControlLAPSVersion.Size = new System.Drawing.Size(238, 20);
            this.labelControlLAPSVersion.TabIndex = 9;
            this.labelControlLAPSVersion.Text = "LAPS version";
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
            this.checkEdit2.TabIndex = 8;
            this.checkEdit2.Tag = "MultiEdit:RdpLAPSVersion";
            this.checkEdit2.Visible = false;
            // 
            // textEditLocalAdminLAPS
            // 
            this.tablePanel1.SetColumn(this.textEditLocalAdminLAPS, 2);
            this.textEditLocalAdminLAPS.Location = new System.Drawing.Point(271, 88);
            this.textEditLocalAdminLAPS.Name = "textEditLocalAdminLAPS";
            this.tablePanel1.SetRow(this.textEditLocalAdminLAPS, 3);
            this.textEditLocalAdminLAPS.Size = new System.Drawing.Size(300, 20);
            this.textEditLocalAdminLAPS.TabIndex = 5;
            // 
            // checkEditUseWindowsIdentity
            // 
            this.tablePanel1.SetColumn(this.checkEditUseWindowsIdentity, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseWindowsIdentity, 2);
            this.checkEditUseWindowsIdentity.Location = new System.Drawing.Point(27, 114);
            this.checkEditUseWindowsIdentity.Name = "checkEditUseWindowsIdentity";
            this.checkEditUseWindowsIdentity.Properties.Caption = "Use windows account for accessing the ActiveDirectory instead of assigned credentials";
            this.tablePanel1.SetRow(this.checkEditUseWindowsIdentity, 4);
            this.checkEditUseWindowsIdentity.Size = new System.Drawing.Size(544, 20);
            this.checkEditUseWindowsIdentity.TabIndex = 7;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 114);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 4);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 6;
            this.checkEdit4.Tag = "MultiEdit:RdpUseWindowsIdentity";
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
            this.checkEdit3.TabIndex = 3;
            this.checkEdit3.Tag = "MultiEdit:RdpLocalAdminLAPS";
            this.checkEdit3.Visible = false;
            // 
            // checkEditActivateLAPS
            // 
            this.tablePanel1.SetColumn(this.checkEditActivateLAPS, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditActivateLAPS, 2);
            this.checkEditActivateLAPS.Location = new System.Drawing.Point(27, 36);
            this.checkEditActivateLAPS.Name = "checkEditActivateLAPS";
            this.checkEditActivateLAPS.Properties.Caption = "Activate LAPS for this computer";
            this.tablePanel1.SetRow(this.checkEditActivateLAPS, 1);
            this.checkEditActivateLAPS.Size = new System.Drawing.Size(544, 20);
            this.checkEditActivateLAPS.TabIndex = 2;
            this.checkEditActivateLAPS.CheckedChanged += new System.EventHandler(this.checkEditActivateLAPS_CheckedChanged);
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
            this.checkEdit1.Tag = "MultiEdit:RdpActivateLAPS";
            this.checkEdit1.Visible = false;
            // 
            // labelLocalAdminLAPS
            // 
            this.tablePanel1.SetColumn(this.labelLocalAdminLAPS, 1);
            this.labelLocalAdminLAPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLocalAdminLAPS.Location = new System.Drawing.Point(27, 88);
            this.labelLocalAdminLAPS.Name = "labelLocalAdminLAPS";
            this.tablePanel1.SetRow(this.labelLocalAdminLAPS, 3);
            this.labelLocalAdminLAPS.Size = new System.Drawing.Size(238, 20);
            this.labelLocalAdminLAPS.TabIndex = 4;
            this.labelLocalAdminLAPS.Text = "Local admin account name";
            // 
            // labelLAPSConfiguration
            // 
            this.labelLAPSConfiguration.Appearance.FontSizeDelta = 1;
            this.labelLAPSConfiguration.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelLAPSConfiguration.Appearance.Options.UseFont = true;
            this.labelLAPSConfiguration.Appearance.Options.UseForeColor = true;
            this.labelLAPSConfiguration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelLAPSConfiguration, 0);
            this.tablePanel1.SetColumnSpan(this.labelLAPSConfiguration, 3);
            this.labelLAPSConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLAPSConfiguration.Location = new System.Drawing.Point(3, 3);
            this.labelLAPSConfiguration.Name = "labelLAPSConfiguration";
            this.tablePanel1.SetRow(this.labelLAPSConfiguration, 0);
            this.labelLAPSConfiguration.Size = new System.Drawing.Size(568, 27);
            this.labelLAPSConfiguration.TabIndex = 0;
            this.labelLAPSConfiguration.Text = "LAPS Configuration";
            // 
            // LAPSPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "LAPSPropertiesControl";
            this.Size = new System.Drawing.Size(598, 372);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDecyrptionCred.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDCFromCred.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDomainFromCred.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLAPSVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLocalAdminLAPS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseWindowsIdentity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateLAPS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditLocalAdminLAPS;
        private DevExpress.XtraEditors.CheckEdit checkEditUseWindowsIdentity;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEditActivateLAPS;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelLocalAdminLAPS;
        private DevExpress.XtraEditors.LabelControl labelLAPSConfiguration;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLAPSVersion;
        private DevExpress.XtraEditors.LabelControl labelControlLAPSVersion;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEditUseDCFromCred;
        private DevExpress.XtraEditors.CheckEdit checkEditUseDomainFromCred;
        private DevExpress.XtraEditors.CheckEdit checkEditUseDecyrptionCred;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
    }
}
