namespace PlugIn1Password.Controls
{
    partial class FolderSyncOnePassword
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
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditUseApostrophe = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditSecret = new DevExpress.XtraEditors.TextEdit();
            this.checkEditSyncShared = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSyncPrivate = new DevExpress.XtraEditors.CheckEdit();
            this.checkBoxFlat = new DevExpress.XtraEditors.CheckEdit();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditSelectedVaults = new DevExpress.XtraEditors.ButtonEdit();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.labelVaultSelection = new DevExpress.XtraEditors.LabelControl();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this.labelSecret = new DevExpress.XtraEditors.LabelControl();
            this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseApostrophe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncShared.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPrivate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSelectedVaults.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.labelGeneral.Size = new System.Drawing.Size(710, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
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
            this.labelOptions.Size = new System.Drawing.Size(710, 27);
            this.labelOptions.TabIndex = 10;
            this.labelOptions.Text = "Options";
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
            this.checkEdit1.Tag = "MultiEdit:";
            this.checkEdit1.Visible = false;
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
            this.checkEdit2.Tag = "MultiEdit:";
            this.checkEdit2.Visible = false;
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
            this.checkEdit3.Tag = "MultiEdit:";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 173);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 6);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 11;
            this.checkEdit4.Tag = "MultiEdit:";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 199);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 7);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 13;
            this.checkEdit5.Tag = "MultiEdit:";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 225);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 8);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 15;
            this.checkEdit6.Tag = "MultiEdit:";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 251);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 9);
            this.checkEdit7.Size = new System.Drawing.Size(18, 20);
            this.checkEdit7.TabIndex = 18;
            this.checkEdit7.Tag = "MultiEdit:";
            this.checkEdit7.Visible = false;
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 31.34F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 61.7F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 61.96F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditUseApostrophe);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.comboBoxEditType);
            this.tablePanel1.Controls.Add(this.textEditSecret);
            this.tablePanel1.Controls.Add(this.checkEditSyncShared);
            this.tablePanel1.Controls.Add(this.checkEditSyncPrivate);
            this.tablePanel1.Controls.Add(this.checkBoxFlat);
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.buttonEditSelectedVaults);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelVaultSelection);
            this.tablePanel1.Controls.Add(this.labelType);
            this.tablePanel1.Controls.Add(this.labelSecret);
            this.tablePanel1.Controls.Add(this.labelCredentials);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.labelGeneral);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(740, 449);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditUseApostrophe
            // 
            this.tablePanel1.SetColumn(this.checkEditUseApostrophe, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseApostrophe, 3);
            this.checkEditUseApostrophe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditUseApostrophe.Location = new System.Drawing.Point(27, 147);
            this.checkEditUseApostrophe.Name = "checkEditUseApostrophe";
            this.checkEditUseApostrophe.Properties.Caption = "Use apostrophe in commands to escape double quotes";
            this.tablePanel1.SetRow(this.checkEditUseApostrophe, 5);
            this.checkEditUseApostrophe.Size = new System.Drawing.Size(686, 20);
            this.checkEditUseApostrophe.TabIndex = 26;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 147);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 5);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 25;
            this.checkEdit8.Tag = "MultiEdit:";
            this.checkEdit8.Visible = false;
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEditCreds.Location = new System.Drawing.Point(167, 36);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 1);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(546, 20);
            this.popupContainerEditCreds.TabIndex = 3;
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(167, 251);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 9);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(546, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 20;
            // 
            // comboBoxEditType
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditType, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditType, 2);
            this.comboBoxEditType.Location = new System.Drawing.Point(167, 88);
            this.comboBoxEditType.Name = "comboBoxEditType";
            this.comboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditType, 3);
            this.comboBoxEditType.Size = new System.Drawing.Size(546, 20);
            this.comboBoxEditType.TabIndex = 9;
            // 
            // textEditSecret
            // 
            this.tablePanel1.SetColumn(this.textEditSecret, 2);
            this.tablePanel1.SetColumnSpan(this.textEditSecret, 2);
            this.textEditSecret.Location = new System.Drawing.Point(167, 62);
            this.textEditSecret.Name = "textEditSecret";
            this.tablePanel1.SetRow(this.textEditSecret, 2);
            this.textEditSecret.Size = new System.Drawing.Size(546, 20);
            this.textEditSecret.TabIndex = 6;
            // 
            // checkEditSyncShared
            // 
            this.tablePanel1.SetColumn(this.checkEditSyncShared, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSyncShared, 3);
            this.checkEditSyncShared.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditSyncShared.Location = new System.Drawing.Point(27, 199);
            this.checkEditSyncShared.Name = "checkEditSyncShared";
            this.checkEditSyncShared.Properties.Caption = "Sync Shared Vaults";
            this.tablePanel1.SetRow(this.checkEditSyncShared, 7);
            this.checkEditSyncShared.Size = new System.Drawing.Size(686, 20);
            this.checkEditSyncShared.TabIndex = 14;
            // 
            // checkEditSyncPrivate
            // 
            this.tablePanel1.SetColumn(this.checkEditSyncPrivate, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSyncPrivate, 3);
            this.checkEditSyncPrivate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditSyncPrivate.Location = new System.Drawing.Point(27, 173);
            this.checkEditSyncPrivate.Name = "checkEditSyncPrivate";
            this.checkEditSyncPrivate.Properties.Caption = "Sync Private Vault";
            this.tablePanel1.SetRow(this.checkEditSyncPrivate, 6);
            this.checkEditSyncPrivate.Size = new System.Drawing.Size(686, 20);
            this.checkEditSyncPrivate.TabIndex = 12;
            // 
            // checkBoxFlat
            // 
            this.tablePanel1.SetColumn(this.checkBoxFlat, 1);
            this.tablePanel1.SetColumnSpan(this.checkBoxFlat, 3);
            this.checkBoxFlat.Location = new System.Drawing.Point(27, 329);
            this.checkBoxFlat.Name = "checkBoxFlat";
            this.checkBoxFlat.Properties.Caption = "Sync all objects to this folder (flat sync)";
            this.tablePanel1.SetRow(this.checkBoxFlat, 12);
            this.checkBoxFlat.Size = new System.Drawing.Size(686, 20);
            this.checkBoxFlat.TabIndex = 24;
            this.checkBoxFlat.Visible = false;
            // 
            // labelLastSync
            // 
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.labelLastSync.Location = new System.Drawing.Point(167, 306);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 11);
            this.labelLastSync.Size = new System.Drawing.Size(46, 13);
            this.labelLastSync.TabIndex = 23;
            this.labelLastSync.Text = "Last Sync";
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
            this.simpleButtonCommandLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(442, 277);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 10);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(271, 20);
            this.simpleButtonCommandLine.TabIndex = 22;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButtonSync.Location = new System.Drawing.Point(167, 277);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 10);
            this.simpleButtonSync.Size = new System.Drawing.Size(269, 20);
            this.simpleButtonSync.TabIndex = 21;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // buttonEditSelectedVaults
            // 
            this.tablePanel1.SetColumn(this.buttonEditSelectedVaults, 2);
            this.tablePanel1.SetColumnSpan(this.buttonEditSelectedVaults, 2);
            this.buttonEditSelectedVaults.Location = new System.Drawing.Point(167, 225);
            this.buttonEditSelectedVaults.Name = "buttonEditSelectedVaults";
            this.buttonEditSelectedVaults.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditSelectedVaults.Properties.ReadOnly = true;
            this.tablePanel1.SetRow(this.buttonEditSelectedVaults, 8);
            this.buttonEditSelectedVaults.Size = new System.Drawing.Size(546, 20);
            this.buttonEditSelectedVaults.TabIndex = 17;
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 251);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 9);
            this.labelDeleteObjects.Size = new System.Drawing.Size(134, 20);
            this.labelDeleteObjects.TabIndex = 19;
            this.labelDeleteObjects.Text = "Delete objects";
            // 
            // labelVaultSelection
            // 
            this.tablePanel1.SetColumn(this.labelVaultSelection, 1);
            this.labelVaultSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVaultSelection.Location = new System.Drawing.Point(27, 225);
            this.labelVaultSelection.Name = "labelVaultSelection";
            this.tablePanel1.SetRow(this.labelVaultSelection, 8);
            this.labelVaultSelection.Size = new System.Drawing.Size(134, 20);
            this.labelVaultSelection.TabIndex = 16;
            this.labelVaultSelection.Text = "Vault selection";
            // 
            // labelType
            // 
            this.tablePanel1.SetColumn(this.labelType, 1);
            this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelType.Location = new System.Drawing.Point(27, 88);
            this.labelType.Name = "labelType";
            this.tablePanel1.SetRow(this.labelType, 3);
            this.labelType.Size = new System.Drawing.Size(134, 20);
            this.labelType.TabIndex = 8;
            this.labelType.Text = "Type";
            // 
            // labelSecret
            // 
            this.tablePanel1.SetColumn(this.labelSecret, 1);
            this.labelSecret.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSecret.Location = new System.Drawing.Point(27, 62);
            this.labelSecret.Name = "labelSecret";
            this.tablePanel1.SetRow(this.labelSecret, 2);
            this.labelSecret.Size = new System.Drawing.Size(134, 20);
            this.labelSecret.TabIndex = 5;
            this.labelSecret.Text = "Secret";
            // 
            // labelCredentials
            // 
            this.tablePanel1.SetColumn(this.labelCredentials, 1);
            this.labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCredentials.Location = new System.Drawing.Point(27, 36);
            this.labelCredentials.Name = "labelCredentials";
            this.tablePanel1.SetRow(this.labelCredentials, 1);
            this.labelCredentials.Size = new System.Drawing.Size(134, 20);
            this.labelCredentials.TabIndex = 2;
            this.labelCredentials.Text = "Credentials";
            // 
            // FolderSyncOnePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Name = "FolderSyncOnePassword";
            this.Size = new System.Drawing.Size(740, 449);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseApostrophe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncShared.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPrivate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSelectedVaults.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditType;
        private DevExpress.XtraEditors.TextEdit textEditSecret;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncShared;
        private DevExpress.XtraEditors.CheckEdit checkEditSyncPrivate;
        private DevExpress.XtraEditors.CheckEdit checkBoxFlat;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSelectedVaults;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelVaultSelection;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.LabelControl labelSecret;
        private DevExpress.XtraEditors.LabelControl labelCredentials;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.CheckEdit checkEditUseApostrophe;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
    }
}
