namespace PlugIn1Password.Controls
{
    partial class OnePasswordSettingsControl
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
            this.checkEditSyncOnlyLogins = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditCliVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlCliVersion = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditPathOpExe = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditSubDomain = new DevExpress.XtraEditors.TextEdit();
            this.labelPathOpExe = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelSubDomain = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncOnlyLogins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCliVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPathOpExe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35.9F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 69.1F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditSyncOnlyLogins);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.comboBoxEditCliVersion);
            this.tablePanel1.Controls.Add(this.labelControlCliVersion);
            this.tablePanel1.Controls.Add(this.buttonEditPathOpExe);
            this.tablePanel1.Controls.Add(this.textEditSubDomain);
            this.tablePanel1.Controls.Add(this.labelPathOpExe);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelSubDomain);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(687, 313);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditSyncOnlyLogins
            // 
            this.tablePanel1.SetColumn(this.checkEditSyncOnlyLogins, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSyncOnlyLogins, 2);
            this.checkEditSyncOnlyLogins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditSyncOnlyLogins.Location = new System.Drawing.Point(27, 114);
            this.checkEditSyncOnlyLogins.Name = "checkEditSyncOnlyLogins";
            // 
            // 
            // 
            this.checkEditSyncOnlyLogins.Properties.Caption = "Sync only items from category \"Logins\"";
            this.tablePanel1.SetRow(this.checkEditSyncOnlyLogins, 4);
            this.checkEditSyncOnlyLogins.Size = new System.Drawing.Size(633, 20);
            this.checkEditSyncOnlyLogins.TabIndex = 31;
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
            this.checkEdit4.TabIndex = 30;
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
            this.checkEdit3.TabIndex = 29;
            this.checkEdit3.Visible = false;
            // 
            // comboBoxEditCliVersion
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCliVersion, 2);
            this.comboBoxEditCliVersion.Location = new System.Drawing.Point(245, 88);
            this.comboBoxEditCliVersion.Name = "comboBoxEditCliVersion";
            this.comboBoxEditCliVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCliVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCliVersion, 3);
            this.comboBoxEditCliVersion.Size = new System.Drawing.Size(415, 20);
            this.comboBoxEditCliVersion.TabIndex = 28;
            // 
            // labelControlCliVersion
            // 
            this.tablePanel1.SetColumn(this.labelControlCliVersion, 1);
            this.labelControlCliVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlCliVersion.Location = new System.Drawing.Point(27, 88);
            this.labelControlCliVersion.Name = "labelControlCliVersion";
            this.tablePanel1.SetRow(this.labelControlCliVersion, 3);
            this.labelControlCliVersion.Size = new System.Drawing.Size(212, 20);
            this.labelControlCliVersion.TabIndex = 27;
            this.labelControlCliVersion.Text = "CLI-Version";
            // 
            // buttonEditPathOpExe
            // 
            this.tablePanel1.SetColumn(this.buttonEditPathOpExe, 2);
            this.buttonEditPathOpExe.Location = new System.Drawing.Point(245, 62);
            this.buttonEditPathOpExe.Name = "buttonEditPathOpExe";
            this.buttonEditPathOpExe.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditPathOpExe, 2);
            this.buttonEditPathOpExe.Size = new System.Drawing.Size(415, 20);
            this.buttonEditPathOpExe.TabIndex = 6;
            // 
            // textEditSubDomain
            // 
            this.tablePanel1.SetColumn(this.textEditSubDomain, 2);
            this.textEditSubDomain.Location = new System.Drawing.Point(245, 36);
            this.textEditSubDomain.Name = "textEditSubDomain";
            this.tablePanel1.SetRow(this.textEditSubDomain, 1);
            this.textEditSubDomain.Size = new System.Drawing.Size(415, 20);
            this.textEditSubDomain.TabIndex = 3;
            // 
            // labelPathOpExe
            // 
            this.tablePanel1.SetColumn(this.labelPathOpExe, 1);
            this.labelPathOpExe.Location = new System.Drawing.Point(27, 65);
            this.labelPathOpExe.Name = "labelPathOpExe";
            this.tablePanel1.SetRow(this.labelPathOpExe, 2);
            this.labelPathOpExe.Size = new System.Drawing.Size(72, 13);
            this.labelPathOpExe.TabIndex = 5;
            this.labelPathOpExe.Text = "Path to op.exe";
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
            this.checkEdit2.Visible = false;
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Location = new System.Drawing.Point(3, 36);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 1);
            this.checkEdit1.Size = new System.Drawing.Size(18, 20);
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.Tag = "MultiEdit:";
            this.checkEdit1.Visible = false;
            // 
            // labelSubDomain
            // 
            this.tablePanel1.SetColumn(this.labelSubDomain, 1);
            this.labelSubDomain.Location = new System.Drawing.Point(27, 39);
            this.labelSubDomain.Name = "labelSubDomain";
            this.tablePanel1.SetRow(this.labelSubDomain, 1);
            this.labelSubDomain.Size = new System.Drawing.Size(122, 13);
            this.labelSubDomain.TabIndex = 2;
            this.labelSubDomain.Text = "Team-Name/Sub-Domain:";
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
            this.labelGeneral.Size = new System.Drawing.Size(657, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // OnePasswordSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "OnePasswordSettingsControl";
            this.Size = new System.Drawing.Size(687, 313);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncOnlyLogins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCliVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPathOpExe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelSubDomain;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.LabelControl labelPathOpExe;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditPathOpExe;
        private DevExpress.XtraEditors.TextEdit textEditSubDomain;
        private DevExpress.XtraEditors.LabelControl labelControlCliVersion;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCliVersion;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncOnlyLogins;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
    }
}
