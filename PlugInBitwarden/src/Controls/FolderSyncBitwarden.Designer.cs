namespace PlugInBitwarden.Controls {
	partial class FolderSyncBitwarden {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
			this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
			this.labelType = new DevExpress.XtraEditors.LabelControl();
			this.labelOptions = new DevExpress.XtraEditors.LabelControl();
			this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
			this.checkEditFlat = new DevExpress.XtraEditors.CheckEdit();
			this.comboBoxEditType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
			this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
			this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
			this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
			this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
			this.comboBoxEdit2FA = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2FAMethod = new DevExpress.XtraEditors.LabelControl();
			this.textEditClientSecret = new DevExpress.XtraEditors.TextEdit();
			this.textEditClientId = new DevExpress.XtraEditors.TextEdit();
			this.comboBoxEditLoginMethod = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControlClientSecret = new DevExpress.XtraEditors.LabelControl();
			this.labelControlClientId = new DevExpress.XtraEditors.LabelControl();
			this.labelControlLogonMethod = new DevExpress.XtraEditors.LabelControl();
			this.checkEditSyncPublic = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditSyncPrivate = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl2FACode = new DevExpress.XtraEditors.LabelControl();
			this.textEdit2FACode = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2FA.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditClientSecret.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditClientId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLoginMethod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPublic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPrivate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2FACode.Properties)).BeginInit();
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
			this.labelGeneral.Size = new System.Drawing.Size(692, 27);
			this.labelGeneral.TabIndex = 0;
			this.labelGeneral.Text = "General";
			// 
			// labelCredentials
			// 
			this.tablePanel1.SetColumn(this.labelCredentials, 1);
			this.labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCredentials.Location = new System.Drawing.Point(27, 62);
			this.labelCredentials.Name = "labelCredentials";
			this.tablePanel1.SetRow(this.labelCredentials, 2);
			this.labelCredentials.Size = new System.Drawing.Size(157, 20);
			this.labelCredentials.TabIndex = 5;
			this.labelCredentials.Text = "Credentials";
			// 
			// labelType
			// 
			this.tablePanel1.SetColumn(this.labelType, 1);
			this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelType.Location = new System.Drawing.Point(27, 140);
			this.labelType.Name = "labelType";
			this.tablePanel1.SetRow(this.labelType, 5);
			this.labelType.Size = new System.Drawing.Size(157, 20);
			this.labelType.TabIndex = 11;
			this.labelType.Text = "Type";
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
			this.labelOptions.Location = new System.Drawing.Point(3, 218);
			this.labelOptions.Name = "labelOptions";
			this.tablePanel1.SetRow(this.labelOptions, 8);
			this.labelOptions.Size = new System.Drawing.Size(692, 27);
			this.labelOptions.TabIndex = 13;
			this.labelOptions.Text = "Options";
			// 
			// labelDeleteObjects
			// 
			this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
			this.labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDeleteObjects.Location = new System.Drawing.Point(27, 303);
			this.labelDeleteObjects.Name = "labelDeleteObjects";
			this.tablePanel1.SetRow(this.labelDeleteObjects, 11);
			this.labelDeleteObjects.Size = new System.Drawing.Size(157, 20);
			this.labelDeleteObjects.TabIndex = 15;
			this.labelDeleteObjects.Text = "Delete Objects";
			// 
			// checkEditFlat
			// 
			this.tablePanel1.SetColumn(this.checkEditFlat, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditFlat, 3);
			this.checkEditFlat.Location = new System.Drawing.Point(27, 329);
			this.checkEditFlat.Name = "checkEditFlat";
			this.checkEditFlat.Properties.Caption = "Sync all objects to this folder (flat sync)";
			this.tablePanel1.SetRow(this.checkEditFlat, 12);
			this.checkEditFlat.Size = new System.Drawing.Size(668, 20);
			this.checkEditFlat.TabIndex = 18;
			// 
			// comboBoxEditType
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditType, 2);
			this.tablePanel1.SetColumnSpan(this.comboBoxEditType, 2);
			this.comboBoxEditType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxEditType.Location = new System.Drawing.Point(190, 140);
			this.comboBoxEditType.Name = "comboBoxEditType";
			this.comboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditType, 5);
			this.comboBoxEditType.Size = new System.Drawing.Size(505, 20);
			this.comboBoxEditType.TabIndex = 12;
			// 
			// comboBoxEditDeleteObjects
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
			this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
			this.comboBoxEditDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(190, 303);
			this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
			this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 11);
			this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(505, 20);
			this.comboBoxEditDeleteObjects.TabIndex = 16;
			// 
			// simpleButtonSync
			// 
			this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
			this.simpleButtonSync.Location = new System.Drawing.Point(190, 355);
			this.simpleButtonSync.Name = "simpleButtonSync";
			this.tablePanel1.SetRow(this.simpleButtonSync, 13);
			this.simpleButtonSync.Size = new System.Drawing.Size(267, 20);
			this.simpleButtonSync.TabIndex = 19;
			this.simpleButtonSync.Text = "Sync";
			this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
			// 
			// simpleButtonCommandLine
			// 
			this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
			this.simpleButtonCommandLine.Location = new System.Drawing.Point(463, 355);
			this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
			this.tablePanel1.SetRow(this.simpleButtonCommandLine, 13);
			this.simpleButtonCommandLine.Size = new System.Drawing.Size(232, 20);
			this.simpleButtonCommandLine.TabIndex = 20;
			this.simpleButtonCommandLine.Text = "Command Line";
			this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
			// 
			// labelLastSync
			// 
			this.tablePanel1.SetColumn(this.labelLastSync, 2);
			this.tablePanel1.SetColumnSpan(this.labelLastSync, 2);
			this.labelLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLastSync.Location = new System.Drawing.Point(190, 381);
			this.labelLastSync.Name = "labelLastSync";
			this.tablePanel1.SetRow(this.labelLastSync, 14);
			this.labelLastSync.Size = new System.Drawing.Size(505, 20);
			this.labelLastSync.TabIndex = 21;
			this.labelLastSync.Text = "Last sync";
			// 
			// popupContainerEditCreds
			// 
			this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
			this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
			this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
			this.popupContainerEditCreds.Location = new System.Drawing.Point(190, 62);
			this.popupContainerEditCreds.Name = "popupContainerEditCreds";
			this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tablePanel1.SetRow(this.popupContainerEditCreds, 2);
			this.popupContainerEditCreds.Size = new System.Drawing.Size(505, 20);
			this.popupContainerEditCreds.TabIndex = 6;
			// 
			// tablePanel1
			// 
			this.tablePanel1.AutoScroll = true;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.56F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 62.8F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.64F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
			this.tablePanel1.Controls.Add(this.textEdit2FACode);
			this.tablePanel1.Controls.Add(this.labelControl2FACode);
			this.tablePanel1.Controls.Add(this.comboBoxEdit2FA);
			this.tablePanel1.Controls.Add(this.labelControl2FAMethod);
			this.tablePanel1.Controls.Add(this.textEditClientSecret);
			this.tablePanel1.Controls.Add(this.textEditClientId);
			this.tablePanel1.Controls.Add(this.comboBoxEditLoginMethod);
			this.tablePanel1.Controls.Add(this.labelControlClientSecret);
			this.tablePanel1.Controls.Add(this.labelControlClientId);
			this.tablePanel1.Controls.Add(this.labelControlLogonMethod);
			this.tablePanel1.Controls.Add(this.checkEditSyncPublic);
			this.tablePanel1.Controls.Add(this.checkEditSyncPrivate);
			this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
			this.tablePanel1.Controls.Add(this.labelLastSync);
			this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
			this.tablePanel1.Controls.Add(this.simpleButtonSync);
			this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
			this.tablePanel1.Controls.Add(this.comboBoxEditType);
			this.tablePanel1.Controls.Add(this.checkEditFlat);
			this.tablePanel1.Controls.Add(this.labelDeleteObjects);
			this.tablePanel1.Controls.Add(this.labelOptions);
			this.tablePanel1.Controls.Add(this.labelType);
			this.tablePanel1.Controls.Add(this.labelCredentials);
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
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
			this.tablePanel1.Size = new System.Drawing.Size(722, 418);
			this.tablePanel1.TabIndex = 0;
			// 
			// comboBoxEdit2FA
			// 
			this.tablePanel1.SetColumn(this.comboBoxEdit2FA, 2);
			this.tablePanel1.SetColumnSpan(this.comboBoxEdit2FA, 2);
			this.comboBoxEdit2FA.Location = new System.Drawing.Point(190, 166);
			this.comboBoxEdit2FA.Name = "comboBoxEdit2FA";
			this.comboBoxEdit2FA.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit2FA.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEdit2FA, 6);
			this.comboBoxEdit2FA.Size = new System.Drawing.Size(505, 20);
			this.comboBoxEdit2FA.TabIndex = 31;
			this.comboBoxEdit2FA.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2FA_SelectedIndexChanged);
			// 
			// labelControl2FAMethod
			// 
			this.tablePanel1.SetColumn(this.labelControl2FAMethod, 1);
			this.labelControl2FAMethod.Location = new System.Drawing.Point(27, 169);
			this.labelControl2FAMethod.Name = "labelControl2FAMethod";
			this.tablePanel1.SetRow(this.labelControl2FAMethod, 6);
			this.labelControl2FAMethod.Size = new System.Drawing.Size(23, 13);
			this.labelControl2FAMethod.TabIndex = 30;
			this.labelControl2FAMethod.Text = "2-FA";
			// 
			// textEditClientSecret
			// 
			this.tablePanel1.SetColumn(this.textEditClientSecret, 2);
			this.tablePanel1.SetColumnSpan(this.textEditClientSecret, 2);
			this.textEditClientSecret.Location = new System.Drawing.Point(190, 114);
			this.textEditClientSecret.Name = "textEditClientSecret";
			this.tablePanel1.SetRow(this.textEditClientSecret, 4);
			this.textEditClientSecret.Size = new System.Drawing.Size(505, 20);
			this.textEditClientSecret.TabIndex = 29;
			// 
			// textEditClientId
			// 
			this.tablePanel1.SetColumn(this.textEditClientId, 2);
			this.tablePanel1.SetColumnSpan(this.textEditClientId, 2);
			this.textEditClientId.Location = new System.Drawing.Point(190, 88);
			this.textEditClientId.Name = "textEditClientId";
			this.tablePanel1.SetRow(this.textEditClientId, 3);
			this.textEditClientId.Size = new System.Drawing.Size(505, 20);
			this.textEditClientId.TabIndex = 28;
			// 
			// comboBoxEditLoginMethod
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditLoginMethod, 2);
			this.tablePanel1.SetColumnSpan(this.comboBoxEditLoginMethod, 2);
			this.comboBoxEditLoginMethod.Location = new System.Drawing.Point(190, 36);
			this.comboBoxEditLoginMethod.Name = "comboBoxEditLoginMethod";
			this.comboBoxEditLoginMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditLoginMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditLoginMethod, 1);
			this.comboBoxEditLoginMethod.Size = new System.Drawing.Size(505, 20);
			this.comboBoxEditLoginMethod.TabIndex = 27;
			// 
			// labelControlClientSecret
			// 
			this.tablePanel1.SetColumn(this.labelControlClientSecret, 1);
			this.labelControlClientSecret.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControlClientSecret.Location = new System.Drawing.Point(27, 114);
			this.labelControlClientSecret.Name = "labelControlClientSecret";
			this.tablePanel1.SetRow(this.labelControlClientSecret, 4);
			this.labelControlClientSecret.Size = new System.Drawing.Size(157, 20);
			this.labelControlClientSecret.TabIndex = 26;
			this.labelControlClientSecret.Text = "Client-Secret";
			// 
			// labelControlClientId
			// 
			this.tablePanel1.SetColumn(this.labelControlClientId, 1);
			this.labelControlClientId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControlClientId.Location = new System.Drawing.Point(27, 88);
			this.labelControlClientId.Name = "labelControlClientId";
			this.tablePanel1.SetRow(this.labelControlClientId, 3);
			this.labelControlClientId.Size = new System.Drawing.Size(157, 20);
			this.labelControlClientId.TabIndex = 25;
			this.labelControlClientId.Text = "Client-Id";
			// 
			// labelControlLogonMethod
			// 
			this.tablePanel1.SetColumn(this.labelControlLogonMethod, 1);
			this.labelControlLogonMethod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControlLogonMethod.Location = new System.Drawing.Point(27, 36);
			this.labelControlLogonMethod.Name = "labelControlLogonMethod";
			this.tablePanel1.SetRow(this.labelControlLogonMethod, 1);
			this.labelControlLogonMethod.Size = new System.Drawing.Size(157, 20);
			this.labelControlLogonMethod.TabIndex = 24;
			this.labelControlLogonMethod.Text = "Logon-Method";
			// 
			// checkEditSyncPublic
			// 
			this.tablePanel1.SetColumn(this.checkEditSyncPublic, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditSyncPublic, 3);
			this.checkEditSyncPublic.Location = new System.Drawing.Point(27, 277);
			this.checkEditSyncPublic.Name = "checkEditSyncPublic";
			this.checkEditSyncPublic.Properties.Caption = "Sync public items - assigned to Org";
			this.tablePanel1.SetRow(this.checkEditSyncPublic, 10);
			this.checkEditSyncPublic.Size = new System.Drawing.Size(668, 20);
			this.checkEditSyncPublic.TabIndex = 23;
			// 
			// checkEditSyncPrivate
			// 
			this.tablePanel1.SetColumn(this.checkEditSyncPrivate, 1);
			this.tablePanel1.SetColumnSpan(this.checkEditSyncPrivate, 3);
			this.checkEditSyncPrivate.Location = new System.Drawing.Point(27, 251);
			this.checkEditSyncPrivate.Name = "checkEditSyncPrivate";
			this.checkEditSyncPrivate.Properties.Caption = "Sync private items - not assigned to Org";
			this.tablePanel1.SetRow(this.checkEditSyncPrivate, 9);
			this.checkEditSyncPrivate.Size = new System.Drawing.Size(668, 20);
			this.checkEditSyncPrivate.TabIndex = 22;
			// 
			// labelControl2FACode
			// 
			this.tablePanel1.SetColumn(this.labelControl2FACode, 1);
			this.labelControl2FACode.Location = new System.Drawing.Point(27, 195);
			this.labelControl2FACode.Name = "labelControl2FACode";
			this.tablePanel1.SetRow(this.labelControl2FACode, 7);
			this.labelControl2FACode.Size = new System.Drawing.Size(48, 13);
			this.labelControl2FACode.TabIndex = 32;
			this.labelControl2FACode.Text = "2FA-Code";
			// 
			// textEdit2FACode
			// 
			this.tablePanel1.SetColumn(this.textEdit2FACode, 2);
			this.tablePanel1.SetColumnSpan(this.textEdit2FACode, 2);
			this.textEdit2FACode.Location = new System.Drawing.Point(190, 192);
			this.textEdit2FACode.Name = "textEdit2FACode";
			this.tablePanel1.SetRow(this.textEdit2FACode, 7);
			this.textEdit2FACode.Size = new System.Drawing.Size(505, 20);
			this.textEdit2FACode.TabIndex = 33;
			// 
			// FolderSyncBitwarden
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tablePanel1);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "FolderSyncBitwarden";
			this.Size = new System.Drawing.Size(722, 418);
			((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.tablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2FA.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditClientSecret.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditClientId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLoginMethod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPublic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSyncPrivate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2FACode.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private DevExpress.XtraEditors.LabelControl labelGeneral;
		private DevExpress.Utils.Layout.TablePanel tablePanel1;
		private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
		private DevExpress.XtraEditors.LabelControl labelLastSync;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditType;
		private DevExpress.XtraEditors.CheckEdit checkEditFlat;
		private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
		private DevExpress.XtraEditors.LabelControl labelOptions;
		private DevExpress.XtraEditors.LabelControl labelType;
		private DevExpress.XtraEditors.LabelControl labelCredentials;
		private DevExpress.XtraEditors.CheckEdit checkEditSyncPublic;
		private DevExpress.XtraEditors.CheckEdit checkEditSyncPrivate;
		private DevExpress.XtraEditors.LabelControl labelControlClientSecret;
		private DevExpress.XtraEditors.LabelControl labelControlClientId;
		private DevExpress.XtraEditors.LabelControl labelControlLogonMethod;
		private DevExpress.XtraEditors.TextEdit textEditClientSecret;
		private DevExpress.XtraEditors.TextEdit textEditClientId;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLoginMethod;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2FA;
		private DevExpress.XtraEditors.LabelControl labelControl2FAMethod;
		private DevExpress.XtraEditors.LabelControl labelControl2FACode;
		private DevExpress.XtraEditors.TextEdit textEdit2FACode;
	}
}
