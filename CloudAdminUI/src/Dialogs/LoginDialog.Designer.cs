namespace CloudAdminUI.Dialogs
{
	partial class LoginDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
			this.textEditTenantId = new DevExpress.XtraEditors.TextEdit();
			this.labelControlTenantId = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditEnvironment = new DevExpress.XtraEditors.ButtonEdit();
			this.comboBoxEditDomain = new DevExpress.XtraEditors.ComboBoxEdit();
			this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
			this.textEditUser = new DevExpress.XtraEditors.TextEdit();
			this.comboBoxEditLoginType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkBoxChangePassword = new DevExpress.XtraEditors.CheckEdit();
			this.labelDomain = new DevExpress.XtraEditors.LabelControl();
			this.labelPassword = new DevExpress.XtraEditors.LabelControl();
			this.checkBoxIntegrated = new DevExpress.XtraEditors.CheckEdit();
			this.checkBoxConnectOffline = new DevExpress.XtraEditors.CheckEdit();
			this.labelUsername = new DevExpress.XtraEditors.LabelControl();
			this.labelLoginMethod = new DevExpress.XtraEditors.LabelControl();
			this.labelEnvironment = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonLogin = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditTenantId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditEnvironment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDomain.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditUser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLoginType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxChangePassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxIntegrated.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxConnectOffline.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// tablePanel1
			// 
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 88F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 80F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 80F)});
			this.tablePanel1.Controls.Add(this.textEditTenantId);
			this.tablePanel1.Controls.Add(this.labelControlTenantId);
			this.tablePanel1.Controls.Add(this.buttonEditEnvironment);
			this.tablePanel1.Controls.Add(this.comboBoxEditDomain);
			this.tablePanel1.Controls.Add(this.textEditPassword);
			this.tablePanel1.Controls.Add(this.textEditUser);
			this.tablePanel1.Controls.Add(this.comboBoxEditLoginType);
			this.tablePanel1.Controls.Add(this.checkBoxChangePassword);
			this.tablePanel1.Controls.Add(this.labelDomain);
			this.tablePanel1.Controls.Add(this.labelPassword);
			this.tablePanel1.Controls.Add(this.checkBoxIntegrated);
			this.tablePanel1.Controls.Add(this.checkBoxConnectOffline);
			this.tablePanel1.Controls.Add(this.labelUsername);
			this.tablePanel1.Controls.Add(this.labelLoginMethod);
			this.tablePanel1.Controls.Add(this.labelEnvironment);
			this.tablePanel1.Location = new System.Drawing.Point(13, 73);
			this.tablePanel1.Margin = new System.Windows.Forms.Padding(2);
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
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
			this.tablePanel1.Size = new System.Drawing.Size(371, 212);
			this.tablePanel1.TabIndex = 1;
			// 
			// textEditTenantId
			// 
			this.tablePanel1.SetColumn(this.textEditTenantId, 1);
			this.tablePanel1.SetColumnSpan(this.textEditTenantId, 3);
			this.textEditTenantId.Location = new System.Drawing.Point(90, 107);
			this.textEditTenantId.Margin = new System.Windows.Forms.Padding(2);
			this.textEditTenantId.Name = "textEditTenantId";
			this.tablePanel1.SetRow(this.textEditTenantId, 4);
			this.textEditTenantId.Size = new System.Drawing.Size(279, 20);
			this.textEditTenantId.TabIndex = 14;
			// 
			// labelControlTenantId
			// 
			this.tablePanel1.SetColumn(this.labelControlTenantId, 0);
			this.labelControlTenantId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControlTenantId.Location = new System.Drawing.Point(2, 106);
			this.labelControlTenantId.Margin = new System.Windows.Forms.Padding(2);
			this.labelControlTenantId.Name = "labelControlTenantId";
			this.tablePanel1.SetRow(this.labelControlTenantId, 4);
			this.labelControlTenantId.Size = new System.Drawing.Size(84, 22);
			this.labelControlTenantId.TabIndex = 13;
			this.labelControlTenantId.Text = "Tenant-Id";
			// 
			// buttonEditEnvironment
			// 
			this.tablePanel1.SetColumn(this.buttonEditEnvironment, 1);
			this.tablePanel1.SetColumnSpan(this.buttonEditEnvironment, 3);
			this.buttonEditEnvironment.Location = new System.Drawing.Point(90, 3);
			this.buttonEditEnvironment.Margin = new System.Windows.Forms.Padding(2);
			this.buttonEditEnvironment.Name = "buttonEditEnvironment";
			this.buttonEditEnvironment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditEnvironment.Properties.ReadOnly = true;
			this.tablePanel1.SetRow(this.buttonEditEnvironment, 0);
			this.buttonEditEnvironment.Size = new System.Drawing.Size(279, 20);
			this.buttonEditEnvironment.TabIndex = 1;
			// 
			// comboBoxEditDomain
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditDomain, 1);
			this.tablePanel1.SetColumnSpan(this.comboBoxEditDomain, 3);
			this.comboBoxEditDomain.Location = new System.Drawing.Point(90, 185);
			this.comboBoxEditDomain.Margin = new System.Windows.Forms.Padding(2);
			this.comboBoxEditDomain.Name = "comboBoxEditDomain";
			this.comboBoxEditDomain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tablePanel1.SetRow(this.comboBoxEditDomain, 7);
			this.comboBoxEditDomain.Size = new System.Drawing.Size(279, 20);
			this.comboBoxEditDomain.TabIndex = 11;
			this.comboBoxEditDomain.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditDomain_SelectedIndexChanged);
			// 
			// textEditPassword
			// 
			this.tablePanel1.SetColumn(this.textEditPassword, 1);
			this.tablePanel1.SetColumnSpan(this.textEditPassword, 3);
			this.textEditPassword.Location = new System.Drawing.Point(90, 159);
			this.textEditPassword.Margin = new System.Windows.Forms.Padding(2);
			this.textEditPassword.Name = "textEditPassword";
			this.textEditPassword.Properties.UseSystemPasswordChar = true;
			this.tablePanel1.SetRow(this.textEditPassword, 6);
			this.textEditPassword.Size = new System.Drawing.Size(279, 20);
			this.textEditPassword.TabIndex = 9;
			this.textEditPassword.EditValueChanged += new System.EventHandler(this.textEditPassword_EditValueChanged);
			// 
			// textEditUser
			// 
			this.tablePanel1.SetColumn(this.textEditUser, 1);
			this.tablePanel1.SetColumnSpan(this.textEditUser, 3);
			this.textEditUser.Location = new System.Drawing.Point(90, 133);
			this.textEditUser.Margin = new System.Windows.Forms.Padding(2);
			this.textEditUser.Name = "textEditUser";
			this.tablePanel1.SetRow(this.textEditUser, 5);
			this.textEditUser.Size = new System.Drawing.Size(279, 20);
			this.textEditUser.TabIndex = 7;
			this.textEditUser.EditValueChanged += new System.EventHandler(this.textEditUser_EditValueChanged);
			// 
			// comboBoxEditLoginType
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditLoginType, 1);
			this.tablePanel1.SetColumnSpan(this.comboBoxEditLoginType, 3);
			this.comboBoxEditLoginType.Location = new System.Drawing.Point(90, 55);
			this.comboBoxEditLoginType.Margin = new System.Windows.Forms.Padding(2);
			this.comboBoxEditLoginType.Name = "comboBoxEditLoginType";
			this.comboBoxEditLoginType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditLoginType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditLoginType, 2);
			this.comboBoxEditLoginType.Size = new System.Drawing.Size(279, 20);
			this.comboBoxEditLoginType.TabIndex = 4;
			this.comboBoxEditLoginType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditLoginType_SelectedIndexChanged);
			// 
			// checkBoxChangePassword
			// 
			this.tablePanel1.SetColumn(this.checkBoxChangePassword, 1);
			this.tablePanel1.SetColumnSpan(this.checkBoxChangePassword, 3);
			this.checkBoxChangePassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxChangePassword.Location = new System.Drawing.Point(90, 210);
			this.checkBoxChangePassword.Margin = new System.Windows.Forms.Padding(2);
			this.checkBoxChangePassword.Name = "checkBoxChangePassword";
			this.checkBoxChangePassword.Properties.Caption = "Change Password";
			this.tablePanel1.SetRow(this.checkBoxChangePassword, 8);
			this.checkBoxChangePassword.Size = new System.Drawing.Size(279, 22);
			this.checkBoxChangePassword.TabIndex = 12;
			// 
			// labelDomain
			// 
			this.tablePanel1.SetColumn(this.labelDomain, 0);
			this.labelDomain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDomain.Location = new System.Drawing.Point(2, 184);
			this.labelDomain.Margin = new System.Windows.Forms.Padding(2);
			this.labelDomain.Name = "labelDomain";
			this.tablePanel1.SetRow(this.labelDomain, 7);
			this.labelDomain.Size = new System.Drawing.Size(84, 22);
			this.labelDomain.TabIndex = 10;
			this.labelDomain.Text = "Domain";
			// 
			// labelPassword
			// 
			this.tablePanel1.SetColumn(this.labelPassword, 0);
			this.labelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPassword.Location = new System.Drawing.Point(2, 158);
			this.labelPassword.Margin = new System.Windows.Forms.Padding(2);
			this.labelPassword.Name = "labelPassword";
			this.tablePanel1.SetRow(this.labelPassword, 6);
			this.labelPassword.Size = new System.Drawing.Size(84, 22);
			this.labelPassword.TabIndex = 8;
			this.labelPassword.Text = "Password";
			// 
			// checkBoxIntegrated
			// 
			this.tablePanel1.SetColumn(this.checkBoxIntegrated, 1);
			this.tablePanel1.SetColumnSpan(this.checkBoxIntegrated, 3);
			this.checkBoxIntegrated.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxIntegrated.Location = new System.Drawing.Point(90, 80);
			this.checkBoxIntegrated.Margin = new System.Windows.Forms.Padding(2);
			this.checkBoxIntegrated.Name = "checkBoxIntegrated";
			this.checkBoxIntegrated.Properties.Caption = "Integrated";
			this.tablePanel1.SetRow(this.checkBoxIntegrated, 3);
			this.checkBoxIntegrated.Size = new System.Drawing.Size(279, 22);
			this.checkBoxIntegrated.TabIndex = 5;
			this.checkBoxIntegrated.CheckedChanged += new System.EventHandler(this.checkBoxIntegrated_CheckedChanged);
			// 
			// checkBoxConnectOffline
			// 
			this.tablePanel1.SetColumn(this.checkBoxConnectOffline, 1);
			this.tablePanel1.SetColumnSpan(this.checkBoxConnectOffline, 3);
			this.checkBoxConnectOffline.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxConnectOffline.Location = new System.Drawing.Point(90, 28);
			this.checkBoxConnectOffline.Margin = new System.Windows.Forms.Padding(2);
			this.checkBoxConnectOffline.Name = "checkBoxConnectOffline";
			this.checkBoxConnectOffline.Properties.Caption = "Connect to offline";
			this.tablePanel1.SetRow(this.checkBoxConnectOffline, 1);
			this.checkBoxConnectOffline.Size = new System.Drawing.Size(279, 22);
			this.checkBoxConnectOffline.TabIndex = 2;
			// 
			// labelUsername
			// 
			this.tablePanel1.SetColumn(this.labelUsername, 0);
			this.labelUsername.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelUsername.Location = new System.Drawing.Point(2, 132);
			this.labelUsername.Margin = new System.Windows.Forms.Padding(2);
			this.labelUsername.Name = "labelUsername";
			this.tablePanel1.SetRow(this.labelUsername, 5);
			this.labelUsername.Size = new System.Drawing.Size(84, 22);
			this.labelUsername.TabIndex = 6;
			this.labelUsername.Text = "Username";
			// 
			// labelLoginMethod
			// 
			this.tablePanel1.SetColumn(this.labelLoginMethod, 0);
			this.labelLoginMethod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLoginMethod.Location = new System.Drawing.Point(2, 54);
			this.labelLoginMethod.Margin = new System.Windows.Forms.Padding(2);
			this.labelLoginMethod.Name = "labelLoginMethod";
			this.tablePanel1.SetRow(this.labelLoginMethod, 2);
			this.labelLoginMethod.Size = new System.Drawing.Size(84, 22);
			this.labelLoginMethod.TabIndex = 3;
			this.labelLoginMethod.Text = "Login Type";
			// 
			// labelEnvironment
			// 
			this.tablePanel1.SetColumn(this.labelEnvironment, 0);
			this.labelEnvironment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelEnvironment.Location = new System.Drawing.Point(2, 2);
			this.labelEnvironment.Margin = new System.Windows.Forms.Padding(2);
			this.labelEnvironment.Name = "labelEnvironment";
			this.tablePanel1.SetRow(this.labelEnvironment, 0);
			this.labelEnvironment.Size = new System.Drawing.Size(84, 22);
			this.labelEnvironment.TabIndex = 0;
			this.labelEnvironment.Text = "Environment";
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Location = new System.Drawing.Point(306, 294);
			this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(2);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.simpleButtonCancel.Size = new System.Drawing.Size(76, 23);
			this.simpleButtonCancel.TabIndex = 3;
			this.simpleButtonCancel.Text = "Cancel";
			// 
			// panelControl1
			// 
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Margin = new System.Windows.Forms.Padding(2);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(398, 68);
			this.panelControl1.TabIndex = 4;
			// 
			// simpleButtonLogin
			// 
			this.simpleButtonLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonLogin.Location = new System.Drawing.Point(226, 294);
			this.simpleButtonLogin.Name = "simpleButtonLogin";
			this.simpleButtonLogin.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonLogin.TabIndex = 5;
			this.simpleButtonLogin.Text = "Login";
			this.simpleButtonLogin.Click += new System.EventHandler(this.simpleButtonLogin_Click);
			// 
			// LoginDialog
			// 
			this.AcceptButton = this.simpleButtonLogin;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(398, 328);
			this.Controls.Add(this.simpleButtonLogin);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.tablePanel1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(398, 358);
			this.Name = "LoginDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LoginDialog";
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.tablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditTenantId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditEnvironment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDomain.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLoginType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxChangePassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxIntegrated.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxConnectOffline.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.Utils.Layout.TablePanel tablePanel1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDomain;
		private DevExpress.XtraEditors.TextEdit textEditPassword;
		private DevExpress.XtraEditors.TextEdit textEditUser;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLoginType;
		private DevExpress.XtraEditors.CheckEdit checkBoxChangePassword;
		private DevExpress.XtraEditors.LabelControl labelDomain;
		private DevExpress.XtraEditors.LabelControl labelPassword;
		private DevExpress.XtraEditors.CheckEdit checkBoxIntegrated;
		private DevExpress.XtraEditors.CheckEdit checkBoxConnectOffline;
		private DevExpress.XtraEditors.LabelControl labelUsername;
		private DevExpress.XtraEditors.LabelControl labelLoginMethod;
		private DevExpress.XtraEditors.LabelControl labelEnvironment;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.ButtonEdit buttonEditEnvironment;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButtonLogin;
		private DevExpress.XtraEditors.TextEdit textEditTenantId;
		private DevExpress.XtraEditors.LabelControl labelControlTenantId;
	}
}
