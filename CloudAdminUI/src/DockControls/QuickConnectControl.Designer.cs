namespace CloudAdminUI.DockControls
{
    partial class QuickConnectControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.lookUpEditServername = new DevExpress.XtraEditors.LookUpEdit();
            this.imageComboBoxEditProtocol = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.simpleButtonFullConnProps = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonConnect = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCloseAfterConnect = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditCustomPassword = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditCustomUsername = new DevExpress.XtraEditors.ButtonEdit();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelDisplay = new DevExpress.XtraEditors.LabelControl();
            this.labelProtocol = new DevExpress.XtraEditors.LabelControl();
            this.labelCustomPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelCustomUsername = new DevExpress.XtraEditors.LabelControl();
            this.checkEditCustomCreds = new DevExpress.XtraEditors.CheckEdit();
            this.labelCred = new DevExpress.XtraEditors.LabelControl();
            this.labelServerName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProfile = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCustomPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCustomUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProfile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.AutoSize = true;
            this.tablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 23.24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 23.32F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 63.44F)});
            this.tablePanel1.Controls.Add(this.comboBoxEditProfile);
            this.tablePanel1.Controls.Add(this.labelControlProfile);
            this.tablePanel1.Controls.Add(this.lookUpEditServername);
            this.tablePanel1.Controls.Add(this.imageComboBoxEditProtocol);
            this.tablePanel1.Controls.Add(this.simpleButtonFullConnProps);
            this.tablePanel1.Controls.Add(this.simpleButtonConnect);
            this.tablePanel1.Controls.Add(this.checkEditCloseAfterConnect);
            this.tablePanel1.Controls.Add(this.comboBoxEditDisplay);
            this.tablePanel1.Controls.Add(this.textEditCustomPassword);
            this.tablePanel1.Controls.Add(this.buttonEditCustomUsername);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.labelDisplay);
            this.tablePanel1.Controls.Add(this.labelProtocol);
            this.tablePanel1.Controls.Add(this.labelCustomPassword);
            this.tablePanel1.Controls.Add(this.labelCustomUsername);
            this.tablePanel1.Controls.Add(this.checkEditCustomCreds);
            this.tablePanel1.Controls.Add(this.labelCred);
            this.tablePanel1.Controls.Add(this.labelServerName);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(398, 287);
            this.tablePanel1.TabIndex = 1;
            // 
            // lookUpEditServername
            // 
            this.tablePanel1.SetColumn(this.lookUpEditServername, 1);
            this.tablePanel1.SetColumnSpan(this.lookUpEditServername, 2);
            this.lookUpEditServername.Location = new System.Drawing.Point(87, 3);
            this.lookUpEditServername.Name = "lookUpEditServername";
            this.lookUpEditServername.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditServername.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditServername.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Server", "Server"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CredText", "Credentials"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Protocol", "Protocol", 10, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditServername.Properties.NullText = "";
            this.lookUpEditServername.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.lookUpEditServername.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tablePanel1.SetRow(this.lookUpEditServername, 0);
            this.lookUpEditServername.Size = new System.Drawing.Size(308, 20);
            this.lookUpEditServername.TabIndex = 17;
            // 
            // imageComboBoxEditProtocol
            // 
            this.tablePanel1.SetColumn(this.imageComboBoxEditProtocol, 2);
            this.imageComboBoxEditProtocol.Location = new System.Drawing.Point(171, 107);
            this.imageComboBoxEditProtocol.Name = "imageComboBoxEditProtocol";
            this.imageComboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.imageComboBoxEditProtocol, 4);
            this.imageComboBoxEditProtocol.Size = new System.Drawing.Size(224, 20);
            this.imageComboBoxEditProtocol.TabIndex = 16;
            // 
            // simpleButtonFullConnProps
            // 
            this.tablePanel1.SetColumn(this.simpleButtonFullConnProps, 0);
            this.tablePanel1.SetColumnSpan(this.simpleButtonFullConnProps, 3);
            this.simpleButtonFullConnProps.Location = new System.Drawing.Point(3, 185);
            this.simpleButtonFullConnProps.Name = "simpleButtonFullConnProps";
            this.tablePanel1.SetRow(this.simpleButtonFullConnProps, 7);
            this.simpleButtonFullConnProps.Size = new System.Drawing.Size(392, 20);
            this.simpleButtonFullConnProps.TabIndex = 15;
            this.simpleButtonFullConnProps.Text = "Full connection properties";
            this.simpleButtonFullConnProps.Click += new System.EventHandler(this.simpleButtonFullConnProps_Click);
            // 
            // simpleButtonConnect
            // 
            this.tablePanel1.SetColumn(this.simpleButtonConnect, 2);
            this.simpleButtonConnect.Location = new System.Drawing.Point(171, 211);
            this.simpleButtonConnect.Name = "simpleButtonConnect";
            this.tablePanel1.SetRow(this.simpleButtonConnect, 8);
            this.simpleButtonConnect.Size = new System.Drawing.Size(224, 20);
            this.simpleButtonConnect.TabIndex = 14;
            this.simpleButtonConnect.Text = "Connect";
            this.simpleButtonConnect.Click += new System.EventHandler(this.simpleButtonConnect_Click);
            // 
            // checkEditCloseAfterConnect
            // 
            this.tablePanel1.SetColumn(this.checkEditCloseAfterConnect, 0);
            this.tablePanel1.SetColumnSpan(this.checkEditCloseAfterConnect, 2);
            this.checkEditCloseAfterConnect.Location = new System.Drawing.Point(3, 211);
            this.checkEditCloseAfterConnect.Name = "checkEditCloseAfterConnect";
            this.checkEditCloseAfterConnect.Properties.Caption = "Close after connect";
            this.tablePanel1.SetRow(this.checkEditCloseAfterConnect, 8);
            this.checkEditCloseAfterConnect.Size = new System.Drawing.Size(162, 20);
            this.checkEditCloseAfterConnect.TabIndex = 13;
            this.checkEditCloseAfterConnect.CheckedChanged += new System.EventHandler(this.checkEditCloseAfterConnect_CheckedChanged);
            // 
            // comboBoxEditDisplay
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDisplay, 2);
            this.comboBoxEditDisplay.Location = new System.Drawing.Point(171, 133);
            this.comboBoxEditDisplay.Name = "comboBoxEditDisplay";
            this.comboBoxEditDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDisplay, 5);
            this.comboBoxEditDisplay.Size = new System.Drawing.Size(224, 20);
            this.comboBoxEditDisplay.TabIndex = 12;
            // 
            // textEditCustomPassword
            // 
            this.tablePanel1.SetColumn(this.textEditCustomPassword, 2);
            this.textEditCustomPassword.Location = new System.Drawing.Point(171, 81);
            this.textEditCustomPassword.Name = "textEditCustomPassword";
            this.textEditCustomPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanel1.SetRow(this.textEditCustomPassword, 3);
            this.textEditCustomPassword.Size = new System.Drawing.Size(224, 20);
            this.textEditCustomPassword.TabIndex = 10;
            // 
            // buttonEditCustomUsername
            // 
            this.tablePanel1.SetColumn(this.buttonEditCustomUsername, 2);
            this.buttonEditCustomUsername.Location = new System.Drawing.Point(171, 55);
            this.buttonEditCustomUsername.Name = "buttonEditCustomUsername";
            this.buttonEditCustomUsername.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditCustomUsername, 2);
            this.buttonEditCustomUsername.Size = new System.Drawing.Size(224, 20);
            this.buttonEditCustomUsername.TabIndex = 9;
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 1);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Location = new System.Drawing.Point(87, 29);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 1);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(308, 20);
            this.popupContainerEditCreds.TabIndex = 8;
            // 
            // labelDisplay
            // 
            this.tablePanel1.SetColumn(this.labelDisplay, 0);
            this.tablePanel1.SetColumnSpan(this.labelDisplay, 2);
            this.labelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDisplay.Location = new System.Drawing.Point(3, 133);
            this.labelDisplay.Name = "labelDisplay";
            this.tablePanel1.SetRow(this.labelDisplay, 5);
            this.labelDisplay.Size = new System.Drawing.Size(162, 20);
            this.labelDisplay.TabIndex = 6;
            this.labelDisplay.Text = "Display";
            // 
            // labelProtocol
            // 
            this.tablePanel1.SetColumn(this.labelProtocol, 0);
            this.tablePanel1.SetColumnSpan(this.labelProtocol, 2);
            this.labelProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProtocol.Location = new System.Drawing.Point(3, 107);
            this.labelProtocol.Name = "labelProtocol";
            this.tablePanel1.SetRow(this.labelProtocol, 4);
            this.labelProtocol.Size = new System.Drawing.Size(162, 20);
            this.labelProtocol.TabIndex = 5;
            this.labelProtocol.Text = "Protocol";
            // 
            // labelCustomPassword
            // 
            this.tablePanel1.SetColumn(this.labelCustomPassword, 1);
            this.labelCustomPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustomPassword.Location = new System.Drawing.Point(87, 81);
            this.labelCustomPassword.Name = "labelCustomPassword";
            this.tablePanel1.SetRow(this.labelCustomPassword, 3);
            this.labelCustomPassword.Size = new System.Drawing.Size(78, 20);
            this.labelCustomPassword.TabIndex = 4;
            this.labelCustomPassword.Text = "Password";
            // 
            // labelCustomUsername
            // 
            this.tablePanel1.SetColumn(this.labelCustomUsername, 1);
            this.labelCustomUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustomUsername.Location = new System.Drawing.Point(87, 55);
            this.labelCustomUsername.Name = "labelCustomUsername";
            this.tablePanel1.SetRow(this.labelCustomUsername, 2);
            this.labelCustomUsername.Size = new System.Drawing.Size(78, 20);
            this.labelCustomUsername.TabIndex = 3;
            this.labelCustomUsername.Text = "User name";
            // 
            // checkEditCustomCreds
            // 
            this.tablePanel1.SetColumn(this.checkEditCustomCreds, 0);
            this.checkEditCustomCreds.Location = new System.Drawing.Point(3, 55);
            this.checkEditCustomCreds.Name = "checkEditCustomCreds";
            this.checkEditCustomCreds.Properties.Caption = "Custom";
            this.tablePanel1.SetRow(this.checkEditCustomCreds, 2);
            this.checkEditCustomCreds.Size = new System.Drawing.Size(78, 20);
            this.checkEditCustomCreds.TabIndex = 2;
            this.checkEditCustomCreds.CheckedChanged += new System.EventHandler(this.checkEditCustomCreds_CheckedChanged);
            // 
            // labelCred
            // 
            this.tablePanel1.SetColumn(this.labelCred, 0);
            this.labelCred.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCred.Location = new System.Drawing.Point(3, 29);
            this.labelCred.Name = "labelCred";
            this.tablePanel1.SetRow(this.labelCred, 1);
            this.labelCred.Size = new System.Drawing.Size(78, 20);
            this.labelCred.TabIndex = 1;
            this.labelCred.Text = "Credentials";
            // 
            // labelServerName
            // 
            this.tablePanel1.SetColumn(this.labelServerName, 0);
            this.labelServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelServerName.Location = new System.Drawing.Point(3, 3);
            this.labelServerName.Name = "labelServerName";
            this.tablePanel1.SetRow(this.labelServerName, 0);
            this.labelServerName.Size = new System.Drawing.Size(78, 20);
            this.labelServerName.TabIndex = 0;
            this.labelServerName.Text = "Server";
            // 
            // labelControlProfile
            // 
            this.tablePanel1.SetColumn(this.labelControlProfile, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlProfile, 2);
            this.labelControlProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlProfile.Location = new System.Drawing.Point(3, 159);
            this.labelControlProfile.Name = "labelControlProfile";
            this.tablePanel1.SetRow(this.labelControlProfile, 6);
            this.labelControlProfile.Size = new System.Drawing.Size(162, 20);
            this.labelControlProfile.TabIndex = 18;
            this.labelControlProfile.Text = "Profile";
            // 
            // comboBoxEditProfile
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditProfile, 2);
            this.comboBoxEditProfile.Location = new System.Drawing.Point(171, 159);
            this.comboBoxEditProfile.Name = "comboBoxEditProfile";
            this.comboBoxEditProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditProfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditProfile, 6);
            this.comboBoxEditProfile.Size = new System.Drawing.Size(224, 20);
            this.comboBoxEditProfile.TabIndex = 19;
            
            // 
            // QuickConnectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tablePanel1);
            this.Name = "QuickConnectControl";
            this.Size = new System.Drawing.Size(398, 287);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCustomPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCustomUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCustomCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProfile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFullConnProps;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConnect;
        private DevExpress.XtraEditors.CheckEdit checkEditCloseAfterConnect;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDisplay;
        private DevExpress.XtraEditors.TextEdit textEditCustomPassword;
        private DevExpress.XtraEditors.ButtonEdit buttonEditCustomUsername;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.LabelControl labelDisplay;
        private DevExpress.XtraEditors.LabelControl labelProtocol;
        private DevExpress.XtraEditors.LabelControl labelCustomPassword;
        private DevExpress.XtraEditors.LabelControl labelCustomUsername;
        private DevExpress.XtraEditors.CheckEdit checkEditCustomCreds;
        private DevExpress.XtraEditors.LabelControl labelCred;
        private DevExpress.XtraEditors.LabelControl labelServerName;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditProtocol;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditServername;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProfile;
        private DevExpress.XtraEditors.LabelControl labelControlProfile;
    }
}
