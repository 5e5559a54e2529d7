namespace PlugInBeyond.Controls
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
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditExecuteCheckIn = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteCheckIn.Properties)).BeginInit();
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
            this.tablePanel1.Controls.Add(this.checkEditExecuteCheckIn);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.comboBoxEditType);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Controls.Add(this.labelType);
            this.tablePanel1.Controls.Add(this.labelCredentials);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(773, 407);
            this.tablePanel1.TabIndex = 0;
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEditCreds.Location = new System.Drawing.Point(171, 36);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 1);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(575, 20);
            this.popupContainerEditCreds.TabIndex = 3;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 147);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "checkEdit3";
            this.tablePanel1.SetRow(this.checkEdit3, 5);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 8;
            this.checkEdit3.Tag = "MultiEdit:";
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
            this.checkEdit2.Properties.Caption = "checkEdit2";
            this.tablePanel1.SetRow(this.checkEdit2, 2);
            this.checkEdit2.Size = new System.Drawing.Size(18, 20);
            this.checkEdit2.TabIndex = 4;
            this.checkEdit2.Tag = "MultiEdit:";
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
            this.checkEdit1.Properties.Caption = "checkEdit1";
            this.tablePanel1.SetRow(this.checkEdit1, 1);
            this.checkEdit1.Size = new System.Drawing.Size(18, 20);
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.Tag = "MultiEdit:";
            this.checkEdit1.Visible = false;
            // 
            // labelLastSync
            // 
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.labelLastSync.Location = new System.Drawing.Point(171, 202);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 7);
            this.labelLastSync.Size = new System.Drawing.Size(45, 13);
            this.labelLastSync.TabIndex = 13;
            this.labelLastSync.Text = "Last sync";
            // 
            // comboBoxEditType
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditType, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditType, 2);
            this.comboBoxEditType.Location = new System.Drawing.Point(171, 62);
            this.comboBoxEditType.Name = "comboBoxEditType";
            this.comboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditType, 2);
            this.comboBoxEditType.Size = new System.Drawing.Size(575, 20);
            this.comboBoxEditType.TabIndex = 6;
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(171, 147);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 5);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(575, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 10;
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(456, 173);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 6);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(290, 20);
            this.simpleButtonCommandLine.TabIndex = 12;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Location = new System.Drawing.Point(171, 173);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 6);
            this.simpleButtonSync.Size = new System.Drawing.Size(279, 20);
            this.simpleButtonSync.TabIndex = 11;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 150);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 5);
            this.labelDeleteObjects.Size = new System.Drawing.Size(71, 13);
            this.labelDeleteObjects.TabIndex = 9;
            this.labelDeleteObjects.Text = "Delete Objects";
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
            this.labelOptions.Location = new System.Drawing.Point(3, 114);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 4);
            this.labelOptions.Size = new System.Drawing.Size(743, 27);
            this.labelOptions.TabIndex = 7;
            this.labelOptions.Text = "Options";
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
            // labelType
            // 
            this.tablePanel1.SetColumn(this.labelType, 1);
            this.labelType.Location = new System.Drawing.Point(27, 65);
            this.labelType.Name = "labelType";
            this.tablePanel1.SetRow(this.labelType, 2);
            this.labelType.Size = new System.Drawing.Size(24, 13);
            this.labelType.TabIndex = 5;
            this.labelType.Text = "Type";
            // 
            // labelCredentials
            // 
            this.tablePanel1.SetColumn(this.labelCredentials, 1);
            this.labelCredentials.Location = new System.Drawing.Point(27, 39);
            this.labelCredentials.Name = "labelCredentials";
            this.tablePanel1.SetRow(this.labelCredentials, 1);
            this.labelCredentials.Size = new System.Drawing.Size(54, 13);
            this.labelCredentials.TabIndex = 2;
            this.labelCredentials.Text = "Credentials";
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 88);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "checkEdit4";
            this.tablePanel1.SetRow(this.checkEdit4, 3);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 14;
            this.checkEdit4.Tag = "MultiEdit:";
            this.checkEdit4.Visible = false;
            // 
            // checkEditExecuteCheckIn
            // 
            this.tablePanel1.SetColumn(this.checkEditExecuteCheckIn, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditExecuteCheckIn, 3);
            this.checkEditExecuteCheckIn.Location = new System.Drawing.Point(27, 88);
            this.checkEditExecuteCheckIn.Name = "checkEditExecuteCheckIn";
            this.checkEditExecuteCheckIn.Properties.Caption = "Execute Password-CheckIn (not needed when auto-approve is active)";
            this.tablePanel1.SetRow(this.checkEditExecuteCheckIn, 3);
            this.checkEditExecuteCheckIn.Size = new System.Drawing.Size(719, 20);
            this.checkEditExecuteCheckIn.TabIndex = 15;
            // 
            // CredFolderSyncControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FolderSyncBeyond";
            this.Size = new System.Drawing.Size(773, 407);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExecuteCheckIn.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.LabelControl labelCredentials;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEditExecuteCheckIn;
    }
}
