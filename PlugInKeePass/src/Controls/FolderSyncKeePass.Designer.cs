namespace PlugInKeePass.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;

    partial class FolderSyncKeePass
    {
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditType;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncFlat;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.CheckEdit checkEditUseWindowsAccount;
        private DevExpress.XtraEditors.CheckEdit checkEditUseKeyFile;
        private DevExpress.XtraEditors.CheckEdit checkEditUseMasterPassword;
        private DevExpress.XtraEditors.ButtonEdit buttonEditKeyFile;
        private DevExpress.XtraEditors.ButtonEdit buttonEditFilename;
        private DevExpress.XtraEditors.LabelControl labelFile;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom1;
        private DevExpress.XtraEditors.LabelControl labelCustom3;
        private DevExpress.XtraEditors.LabelControl labelCustom2;
        private DevExpress.XtraEditors.LabelControl labelCustom1;
        private DevExpress.XtraEditors.LabelControl labelCustomFieldMappings;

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
            this.comboBoxEditCustom3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCustom2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCustom1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelCustom3 = new DevExpress.XtraEditors.LabelControl();
            this.labelCustom2 = new DevExpress.XtraEditors.LabelControl();
            this.labelCustom1 = new DevExpress.XtraEditors.LabelControl();
            this.labelCustomFieldMappings = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            this.checkEditSyncFlat = new DevExpress.XtraEditors.CheckEdit();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this.checkEditUseWindowsAccount = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseKeyFile = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseMasterPassword = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditKeyFile = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditFilename = new DevExpress.XtraEditors.ButtonEdit();
            this.labelFile = new DevExpress.XtraEditors.LabelControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseWindowsAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseKeyFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseMasterPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditKeyFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFilename.Properties)).BeginInit();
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
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 31.48F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 64.16F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 59.36F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.comboBoxEditCustom3);
            this.tablePanel1.Controls.Add(this.comboBoxEditCustom2);
            this.tablePanel1.Controls.Add(this.comboBoxEditCustom1);
            this.tablePanel1.Controls.Add(this.labelCustom3);
            this.tablePanel1.Controls.Add(this.labelCustom2);
            this.tablePanel1.Controls.Add(this.labelCustom1);
            this.tablePanel1.Controls.Add(this.labelCustomFieldMappings);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.comboBoxEditType);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.checkEditSyncFlat);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelType);
            this.tablePanel1.Controls.Add(this.checkEditUseWindowsAccount);
            this.tablePanel1.Controls.Add(this.checkEditUseKeyFile);
            this.tablePanel1.Controls.Add(this.checkEditUseMasterPassword);
            this.tablePanel1.Controls.Add(this.buttonEditKeyFile);
            this.tablePanel1.Controls.Add(this.buttonEditFilename);
            this.tablePanel1.Controls.Add(this.labelFile);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(696, 492);
            this.tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditCustom3
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCustom3, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCustom3, 2);
            this.comboBoxEditCustom3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditCustom3.Location = new System.Drawing.Point(159, 251);
            this.comboBoxEditCustom3.Name = "comboBoxEditCustom3";
            this.comboBoxEditCustom3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.comboBoxEditCustom3, 9);
            this.comboBoxEditCustom3.Size = new System.Drawing.Size(510, 20);
            this.comboBoxEditCustom3.TabIndex = 30;
            // 
            // comboBoxEditCustom2
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCustom2, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCustom2, 2);
            this.comboBoxEditCustom2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditCustom2.Location = new System.Drawing.Point(159, 225);
            this.comboBoxEditCustom2.Name = "comboBoxEditCustom2";
            this.comboBoxEditCustom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.comboBoxEditCustom2, 8);
            this.comboBoxEditCustom2.Size = new System.Drawing.Size(510, 20);
            this.comboBoxEditCustom2.TabIndex = 29;
            // 
            // comboBoxEditCustom1
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCustom1, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCustom1, 2);
            this.comboBoxEditCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditCustom1.Location = new System.Drawing.Point(159, 199);
            this.comboBoxEditCustom1.Name = "comboBoxEditCustom1";
            this.comboBoxEditCustom1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.comboBoxEditCustom1, 7);
            this.comboBoxEditCustom1.Size = new System.Drawing.Size(510, 20);
            this.comboBoxEditCustom1.TabIndex = 28;
            // 
            // labelCustom3
            // 
            this.tablePanel1.SetColumn(this.labelCustom3, 1);
            this.labelCustom3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustom3.Location = new System.Drawing.Point(27, 251);
            this.labelCustom3.Name = "labelCustom3";
            this.tablePanel1.SetRow(this.labelCustom3, 9);
            this.labelCustom3.Size = new System.Drawing.Size(126, 20);
            this.labelCustom3.TabIndex = 27;
            this.labelCustom3.Text = "Custom3";
            // 
            // labelCustom2
            // 
            this.tablePanel1.SetColumn(this.labelCustom2, 1);
            this.labelCustom2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustom2.Location = new System.Drawing.Point(27, 225);
            this.labelCustom2.Name = "labelCustom2";
            this.tablePanel1.SetRow(this.labelCustom2, 8);
            this.labelCustom2.Size = new System.Drawing.Size(126, 20);
            this.labelCustom2.TabIndex = 26;
            this.labelCustom2.Text = "Custom2";
            // 
            // labelCustom1
            // 
            this.tablePanel1.SetColumn(this.labelCustom1, 1);
            this.labelCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustom1.Location = new System.Drawing.Point(27, 199);
            this.labelCustom1.Name = "labelCustom1";
            this.tablePanel1.SetRow(this.labelCustom1, 7);
            this.labelCustom1.Size = new System.Drawing.Size(126, 20);
            this.labelCustom1.TabIndex = 25;
            this.labelCustom1.Text = "Custom1";
            // 
            // labelCustomFieldMappings
            // 
            this.labelCustomFieldMappings.Appearance.FontSizeDelta = 1;
            this.labelCustomFieldMappings.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelCustomFieldMappings.Appearance.Options.UseFont = true;
            this.labelCustomFieldMappings.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelCustomFieldMappings, 0);
            this.tablePanel1.SetColumnSpan(this.labelCustomFieldMappings, 4);
            this.labelCustomFieldMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustomFieldMappings.Location = new System.Drawing.Point(3, 166);
            this.labelCustomFieldMappings.Name = "labelCustomFieldMappings";
            this.tablePanel1.SetRow(this.labelCustomFieldMappings, 6);
            this.labelCustomFieldMappings.Size = new System.Drawing.Size(666, 27);
            this.labelCustomFieldMappings.TabIndex = 24;
            this.labelCustomFieldMappings.Text = "Custom Field Mappings";
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEditCreds.Location = new System.Drawing.Point(159, 62);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(510, 20);
            this.popupContainerEditCreds.TabIndex = 6;
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(159, 310);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 11);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(510, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 18;
            // 
            // comboBoxEditType
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditType, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditType, 2);
            this.comboBoxEditType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditType.Location = new System.Drawing.Point(159, 140);
            this.comboBoxEditType.Name = "comboBoxEditType";
            this.comboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditType, 5);
            this.comboBoxEditType.Size = new System.Drawing.Size(510, 20);
            this.comboBoxEditType.TabIndex = 14;
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
            this.simpleButtonCommandLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(427, 362);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 13);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(242, 20);
            this.simpleButtonCommandLine.TabIndex = 22;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButtonSync.Location = new System.Drawing.Point(159, 362);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 13);
            this.simpleButtonSync.Size = new System.Drawing.Size(262, 20);
            this.simpleButtonSync.TabIndex = 21;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // labelLastSync
            // 
            this.labelLastSync.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.labelLastSync.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.labelLastSync.Location = new System.Drawing.Point(159, 391);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 14);
            this.labelLastSync.Size = new System.Drawing.Size(47, 13);
            this.labelLastSync.TabIndex = 23;
            this.labelLastSync.Text = "Last sync";
            // 
            // checkEditSyncFlat
            // 
            this.tablePanel1.SetColumn(this.checkEditSyncFlat, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSyncFlat, 3);
            this.checkEditSyncFlat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditSyncFlat.Location = new System.Drawing.Point(27, 336);
            this.checkEditSyncFlat.Name = "checkEditSyncFlat";
            this.checkEditSyncFlat.Properties.Caption = "Sync flat";
            this.tablePanel1.SetRow(this.checkEditSyncFlat, 12);
            this.checkEditSyncFlat.Size = new System.Drawing.Size(642, 20);
            this.checkEditSyncFlat.TabIndex = 20;
            // 
            // labelDeleteObjects
            // 
            this.labelDeleteObjects.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 310);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 11);
            this.labelDeleteObjects.Size = new System.Drawing.Size(126, 20);
            this.labelDeleteObjects.TabIndex = 17;
            this.labelDeleteObjects.Text = "Delete objects";
            // 
            // labelType
            // 
            this.labelType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelType, 1);
            this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelType.Location = new System.Drawing.Point(27, 140);
            this.labelType.Name = "labelType";
            this.tablePanel1.SetRow(this.labelType, 5);
            this.labelType.Size = new System.Drawing.Size(126, 20);
            this.labelType.TabIndex = 13;
            this.labelType.Text = "Type";
            // 
            // checkEditUseWindowsAccount
            // 
            this.tablePanel1.SetColumn(this.checkEditUseWindowsAccount, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseWindowsAccount, 3);
            this.checkEditUseWindowsAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditUseWindowsAccount.Location = new System.Drawing.Point(27, 114);
            this.checkEditUseWindowsAccount.Name = "checkEditUseWindowsAccount";
            this.checkEditUseWindowsAccount.Properties.Caption = "Windows User Account";
            this.tablePanel1.SetRow(this.checkEditUseWindowsAccount, 4);
            this.checkEditUseWindowsAccount.Size = new System.Drawing.Size(642, 20);
            this.checkEditUseWindowsAccount.TabIndex = 11;
            // 
            // checkEditUseKeyFile
            // 
            this.tablePanel1.SetColumn(this.checkEditUseKeyFile, 1);
            this.checkEditUseKeyFile.Location = new System.Drawing.Point(27, 88);
            this.checkEditUseKeyFile.Name = "checkEditUseKeyFile";
            this.checkEditUseKeyFile.Properties.Caption = "Key File";
            this.tablePanel1.SetRow(this.checkEditUseKeyFile, 3);
            this.checkEditUseKeyFile.Size = new System.Drawing.Size(126, 20);
            this.checkEditUseKeyFile.TabIndex = 8;
            // 
            // checkEditUseMasterPassword
            // 
            this.tablePanel1.SetColumn(this.checkEditUseMasterPassword, 1);
            this.checkEditUseMasterPassword.Location = new System.Drawing.Point(27, 62);
            this.checkEditUseMasterPassword.Name = "checkEditUseMasterPassword";
            this.checkEditUseMasterPassword.Properties.Caption = "Master Password";
            this.tablePanel1.SetRow(this.checkEditUseMasterPassword, 2);
            this.checkEditUseMasterPassword.Size = new System.Drawing.Size(126, 20);
            this.checkEditUseMasterPassword.TabIndex = 5;
            this.checkEditUseMasterPassword.CheckedChanged += new System.EventHandler(this.checkEditUseMasterPassword_CheckedChanged);
            // 
            // buttonEditKeyFile
            // 
            this.tablePanel1.SetColumn(this.buttonEditKeyFile, 2);
            this.tablePanel1.SetColumnSpan(this.buttonEditKeyFile, 2);
            this.buttonEditKeyFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditKeyFile.Location = new System.Drawing.Point(159, 88);
            this.buttonEditKeyFile.Name = "buttonEditKeyFile";
            this.buttonEditKeyFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditKeyFile, 3);
            this.buttonEditKeyFile.Size = new System.Drawing.Size(510, 20);
            this.buttonEditKeyFile.TabIndex = 9;
            // 
            // buttonEditFilename
            // 
            this.tablePanel1.SetColumn(this.buttonEditFilename, 2);
            this.tablePanel1.SetColumnSpan(this.buttonEditFilename, 2);
            this.buttonEditFilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditFilename.Location = new System.Drawing.Point(159, 36);
            this.buttonEditFilename.Name = "buttonEditFilename";
            this.buttonEditFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditFilename, 1);
            this.buttonEditFilename.Size = new System.Drawing.Size(510, 20);
            this.buttonEditFilename.TabIndex = 3;
            // 
            // labelFile
            // 
            this.labelFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelFile, 1);
            this.labelFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFile.Location = new System.Drawing.Point(27, 36);
            this.labelFile.Name = "labelFile";
            this.tablePanel1.SetRow(this.labelFile, 1);
            this.labelFile.Size = new System.Drawing.Size(126, 20);
            this.labelFile.TabIndex = 2;
            this.labelFile.Text = "File";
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
            this.labelOptions.Location = new System.Drawing.Point(3, 277);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 10);
            this.labelOptions.Size = new System.Drawing.Size(666, 27);
            this.labelOptions.TabIndex = 15;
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
            this.labelGeneral.Size = new System.Drawing.Size(666, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 336);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 12);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 19;
            this.checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 310);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 11);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 16;
            this.checkEdit6.Visible = false;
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
            this.checkEdit5.TabIndex = 12;
            this.checkEdit5.Visible = false;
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
            this.checkEdit4.TabIndex = 10;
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
            this.checkEdit3.TabIndex = 7;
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
            this.checkEdit2.TabIndex = 4;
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
            this.checkEdit1.Visible = false;
            // 
            // FolderSyncKeePass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FolderSyncKeePass";
            this.Size = new System.Drawing.Size(696, 492);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseWindowsAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseKeyFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseMasterPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditKeyFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
