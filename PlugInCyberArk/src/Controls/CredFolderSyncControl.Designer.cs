namespace PlugInCyberArk.Controls
{
    partial class CredFolderSyncControl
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
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.labelHost = new DevExpress.XtraEditors.LabelControl();
            this.textEditHostIp = new DevExpress.XtraEditors.TextEdit();
            this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelFilter = new DevExpress.XtraEditors.LabelControl();
            this.textEditFilter = new DevExpress.XtraEditors.TextEdit();
            this.labelReason = new DevExpress.XtraEditors.LabelControl();
            this.textEditReason = new DevExpress.XtraEditors.TextEdit();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHostIp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30.78F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60.92F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 63.3F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.textEditReason);
            this.tablePanel1.Controls.Add(this.labelReason);
            this.tablePanel1.Controls.Add(this.textEditFilter);
            this.tablePanel1.Controls.Add(this.labelFilter);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.labelCredentials);
            this.tablePanel1.Controls.Add(this.textEditHostIp);
            this.tablePanel1.Controls.Add(this.labelHost);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(773, 407);
            this.tablePanel1.TabIndex = 0;
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 4);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(743, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // labelHost
            // 
            this.tablePanel1.SetColumn(this.labelHost, 1);
            this.labelHost.Location = new System.Drawing.Point(27, 39);
            this.labelHost.Name = "labelHost";
            this.tablePanel1.SetRow(this.labelHost, 1);
            this.labelHost.Size = new System.Drawing.Size(22, 13);
            this.labelHost.TabIndex = 1;
            this.labelHost.Text = "Host";
            // 
            // textEditHostIp
            // 
            this.tablePanel1.SetColumn(this.textEditHostIp, 2);
            this.tablePanel1.SetColumnSpan(this.textEditHostIp, 2);
            this.textEditHostIp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditHostIp.Location = new System.Drawing.Point(171, 36);
            this.textEditHostIp.Name = "textEditHostIp";
            this.tablePanel1.SetRow(this.textEditHostIp, 1);
            this.textEditHostIp.Size = new System.Drawing.Size(575, 20);
            this.textEditHostIp.TabIndex = 2;
            // 
            // labelCredentials
            // 
            this.tablePanel1.SetColumn(this.labelCredentials, 1);
            this.labelCredentials.Location = new System.Drawing.Point(27, 65);
            this.labelCredentials.Name = "labelCredentials";
            this.tablePanel1.SetRow(this.labelCredentials, 2);
            this.labelCredentials.Size = new System.Drawing.Size(54, 13);
            this.labelCredentials.TabIndex = 3;
            this.labelCredentials.Text = "Credentials";
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEditCreds.Location = new System.Drawing.Point(171, 62);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(575, 20);
            this.popupContainerEditCreds.TabIndex = 4;
            // 
            // labelFilter
            // 
            this.tablePanel1.SetColumn(this.labelFilter, 1);
            this.labelFilter.Location = new System.Drawing.Point(27, 91);
            this.labelFilter.Name = "labelFilter";
            this.tablePanel1.SetRow(this.labelFilter, 3);
            this.labelFilter.Size = new System.Drawing.Size(24, 13);
            this.labelFilter.TabIndex = 5;
            this.labelFilter.Text = "Filter";
            // 
            // textEditFilter
            // 
            this.tablePanel1.SetColumn(this.textEditFilter, 2);
            this.tablePanel1.SetColumnSpan(this.textEditFilter, 2);
            this.textEditFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditFilter.Location = new System.Drawing.Point(171, 88);
            this.textEditFilter.Name = "textEditFilter";
            this.tablePanel1.SetRow(this.textEditFilter, 3);
            this.textEditFilter.Size = new System.Drawing.Size(575, 20);
            this.textEditFilter.TabIndex = 6;
            // 
            // labelReason
            // 
            this.tablePanel1.SetColumn(this.labelReason, 1);
            this.labelReason.Location = new System.Drawing.Point(27, 117);
            this.labelReason.Name = "labelReason";
            this.tablePanel1.SetRow(this.labelReason, 4);
            this.labelReason.Size = new System.Drawing.Size(36, 13);
            this.labelReason.TabIndex = 7;
            this.labelReason.Text = "Reason";
            // 
            // textEditReason
            // 
            this.tablePanel1.SetColumn(this.textEditReason, 2);
            this.tablePanel1.SetColumnSpan(this.textEditReason, 2);
            this.textEditReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditReason.Location = new System.Drawing.Point(171, 114);
            this.textEditReason.Name = "textEditReason";
            this.tablePanel1.SetRow(this.textEditReason, 4);
            this.textEditReason.Size = new System.Drawing.Size(575, 20);
            this.textEditReason.TabIndex = 8;
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.FontSizeDelta = 1;
            this.labelOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelOptions.Appearance.Options.UseFont = true;
            this.labelOptions.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelOptions, 0);
            this.tablePanel1.SetColumnSpan(this.labelOptions, 4);
            this.labelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOptions.Location = new System.Drawing.Point(3, 166);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 5);
            this.labelOptions.Size = new System.Drawing.Size(743, 27);
            this.labelOptions.TabIndex = 11;
            this.labelOptions.Text = "Options";
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 202);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 6);
            this.labelDeleteObjects.Size = new System.Drawing.Size(71, 13);
            this.labelDeleteObjects.TabIndex = 12;
            this.labelDeleteObjects.Text = "Delete Objects";
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(171, 199);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 6);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(575, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 13;
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Location = new System.Drawing.Point(171, 225);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 7);
            this.simpleButtonSync.Size = new System.Drawing.Size(279, 20);
            this.simpleButtonSync.TabIndex = 14;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(456, 225);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 7);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(290, 20);
            this.simpleButtonCommandLine.TabIndex = 15;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // labelLastSync
            // 
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.labelLastSync.Location = new System.Drawing.Point(171, 254);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 8);
            this.labelLastSync.Size = new System.Drawing.Size(45, 13);
            this.labelLastSync.TabIndex = 16;
            this.labelLastSync.Text = "Last sync";
            // 
            // CredFolderSyncControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CredFolderSyncControl";
            this.Size = new System.Drawing.Size(773, 407);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHostIp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.LabelControl labelHost;
        private DevExpress.XtraEditors.TextEdit textEditHostIp;
        private DevExpress.XtraEditors.LabelControl labelCredentials;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.LabelControl labelFilter;
        private DevExpress.XtraEditors.TextEdit textEditFilter;
        private DevExpress.XtraEditors.LabelControl labelReason;
        private DevExpress.XtraEditors.TextEdit textEditReason;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
    }
}
