namespace PlugInTopicus.Controls
{
    partial class FolderSyncTopicusControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncPublic;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncPrivate;
        private DevExpress.XtraEditors.CheckEdit checkEditRotatingPwd;
        private DevExpress.XtraEditors.CheckEdit checkEditFlat;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.LabelControl labelControlSyncInfo;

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
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFlat = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRotatingPwd = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSyncPrivate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSyncPublic = new DevExpress.XtraEditors.CheckEdit();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSyncInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRotatingPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPrivate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPublic.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26.18F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 78.82F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.labelControlSyncInfo);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEditFlat);
            this.tablePanel1.Controls.Add(this.checkEditRotatingPwd);
            this.tablePanel1.Controls.Add(this.checkEditSyncPrivate);
            this.tablePanel1.Controls.Add(this.checkEditSyncPublic);
            this.tablePanel1.Controls.Add(this.labelOptions);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(840, 361);
            this.tablePanel1.TabIndex = 0;
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 1);
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(27, 192);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 7);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(191, 20);
            this.simpleButtonCommandLine.TabIndex = 14;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // labelLastSync
            // 
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.labelLastSync.Location = new System.Drawing.Point(224, 169);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 6);
            this.labelLastSync.Size = new System.Drawing.Size(45, 13);
            this.labelLastSync.TabIndex = 13;
            this.labelLastSync.Text = "Last sync";
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 1);
            this.simpleButtonSync.Location = new System.Drawing.Point(27, 166);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 6);
            this.simpleButtonSync.Size = new System.Drawing.Size(191, 20);
            this.simpleButtonSync.TabIndex = 12;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(224, 140);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 5);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(589, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 11;
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 143);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 5);
            this.labelDeleteObjects.Size = new System.Drawing.Size(71, 13);
            this.labelDeleteObjects.TabIndex = 10;
            this.labelDeleteObjects.Text = "Delete Objects";
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(3, 140);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 5);
            this.checkEdit9.Size = new System.Drawing.Size(18, 20);
            this.checkEdit9.TabIndex = 9;
            this.checkEdit9.Tag = "MultiEdit:";
            this.checkEdit9.Visible = false;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 114);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 4);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 7;
            this.checkEdit8.Tag = "MultiEdit:";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 88);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 3);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 5;
            this.checkEdit7.Tag = "MultiEdit:";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 62);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 2);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 3;
            this.checkEdit6.Tag = "MultiEdit:";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 36);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 1);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 1;
            this.checkEdit5.Tag = "MultiEdit:";
            this.checkEdit5.Visible = false;
            // 
            // checkEditFlat
            // 
            this.tablePanel1.SetColumn(this.checkEditFlat, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditFlat, 2);
            this.checkEditFlat.Location = new System.Drawing.Point(27, 114);
            this.checkEditFlat.Name = "checkEditFlat";
            this.checkEditFlat.Properties.Caption = "Sync all objects to this folder (flat sync)";
            this.tablePanel1.SetRow(this.checkEditFlat, 4);
            this.checkEditFlat.Size = new System.Drawing.Size(786, 20);
            this.checkEditFlat.TabIndex = 8;
            // 
            // checkEditRotatingPwd
            // 
            this.tablePanel1.SetColumn(this.checkEditRotatingPwd, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditRotatingPwd, 2);
            this.checkEditRotatingPwd.Location = new System.Drawing.Point(27, 88);
            this.checkEditRotatingPwd.Name = "checkEditRotatingPwd";
            this.checkEditRotatingPwd.Properties.Caption = "Sync rotating password";
            this.tablePanel1.SetRow(this.checkEditRotatingPwd, 3);
            this.checkEditRotatingPwd.Size = new System.Drawing.Size(786, 20);
            this.checkEditRotatingPwd.TabIndex = 6;
            // 
            // checkEditSyncPrivate
            // 
            this.tablePanel1.SetColumn(this.checkEditSyncPrivate, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSyncPrivate, 2);
            this.checkEditSyncPrivate.Location = new System.Drawing.Point(27, 62);
            this.checkEditSyncPrivate.Name = "checkEditSyncPrivate";
            this.checkEditSyncPrivate.Properties.Caption = "Sync personal folders and credentials";
            this.tablePanel1.SetRow(this.checkEditSyncPrivate, 2);
            this.checkEditSyncPrivate.Size = new System.Drawing.Size(786, 20);
            this.checkEditSyncPrivate.TabIndex = 4;
            // 
            // checkEditSyncPublic
            // 
            this.tablePanel1.SetColumn(this.checkEditSyncPublic, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSyncPublic, 2);
            this.checkEditSyncPublic.Location = new System.Drawing.Point(27, 36);
            this.checkEditSyncPublic.Name = "checkEditSyncPublic";
            this.checkEditSyncPublic.Properties.Caption = "Sync public folders and credentials";
            this.tablePanel1.SetRow(this.checkEditSyncPublic, 1);
            this.checkEditSyncPublic.Size = new System.Drawing.Size(786, 20);
            this.checkEditSyncPublic.TabIndex = 2;
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.FontSizeDelta = 1;
            this.labelOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelOptions.Appearance.Options.UseFont = true;
            this.labelOptions.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelOptions, 0);
            this.tablePanel1.SetColumnSpan(this.labelOptions, 3);
            this.labelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOptions.Location = new System.Drawing.Point(3, 3);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 0);
            this.labelOptions.Size = new System.Drawing.Size(810, 27);
            this.labelOptions.TabIndex = 0;
            this.labelOptions.Text = "Options";
            // 
            // labelControlSyncInfo
            // 
            this.labelControlSyncInfo.Appearance.Options.UseTextOptions = true;
            this.labelControlSyncInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControlSyncInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tablePanel1.SetColumn(this.labelControlSyncInfo, 2);
            this.labelControlSyncInfo.Location = new System.Drawing.Point(224, 195);
            this.labelControlSyncInfo.Name = "labelControlSyncInfo";
            this.tablePanel1.SetRow(this.labelControlSyncInfo, 7);
            this.labelControlSyncInfo.Size = new System.Drawing.Size(43, 13);
            this.labelControlSyncInfo.TabIndex = 15;
            this.labelControlSyncInfo.Text = "SyncInfo";
            // 
            // FolderSyncTopicusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FolderSyncTopicusControl";
            this.Size = new System.Drawing.Size(840, 361);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRotatingPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPrivate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPublic.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
