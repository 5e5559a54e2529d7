namespace CloudAdminUI.Dialogs
{
    partial class DatabaseEnvWizard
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
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageSelectAction = new DevExpress.XtraWizard.WizardPage();
            this.checkEditConnectAfterCreate = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroupAction = new DevExpress.XtraEditors.RadioGroup();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPageCreationAccess = new DevExpress.XtraWizard.WizardPage();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.simpleButtonCreateAdvancedSettings = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupCreateNew = new DevExpress.XtraEditors.RadioGroup();
            this.labelInfoSQLExpress = new DevExpress.XtraEditors.LabelControl();
            this.textEditConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelDatabaseServer = new DevExpress.XtraEditors.LabelControl();
            this.labelConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelDatabaseName = new DevExpress.XtraEditors.LabelControl();
            this.labelUsername = new DevExpress.XtraEditors.LabelControl();
            this.textEditDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.labelSqlExpressSACreds = new DevExpress.XtraEditors.LabelControl();
            this.textEditDatabaseServer = new DevExpress.XtraEditors.TextEdit();
            this.wizardPageLicense = new DevExpress.XtraWizard.WizardPage();
            this.tablePanel2 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditUseEvalLicense = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditLicensePath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelLicensePath = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageAccessUser = new DevExpress.XtraWizard.WizardPage();
            this.tablePanelAccessPage = new DevExpress.Utils.Layout.TablePanel();
            this.simpleButtonAccessAdvancedSettings = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditAccessAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAccessAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.labelInfoEncrypted = new DevExpress.XtraEditors.LabelControl();
            this.memoEditEncryptedString = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonTestConnectionAccess = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditUseForAllProfiles = new DevExpress.XtraEditors.CheckEdit();
            this.labelAccessConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditAccessConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditAccessPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditAccessUsername = new DevExpress.XtraEditors.TextEdit();
            this.textEditAccessDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.textEditAccessDatabaseServer = new DevExpress.XtraEditors.TextEdit();
            this.textEditEnvironmentName = new DevExpress.XtraEditors.TextEdit();
            this.labelAccessPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelAccessUsername = new DevExpress.XtraEditors.LabelControl();
            this.labelAccessDatabaseName = new DevExpress.XtraEditors.LabelControl();
            this.labelAccessDatabaseServer = new DevExpress.XtraEditors.LabelControl();
            this.labelEnvironmentName = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupDatabaseLocation = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPageExecuteSql = new DevExpress.XtraWizard.WizardPage();
            this.simpleButtonErrorDetails = new DevExpress.XtraEditors.SimpleButton();
            this.labelExecutionStatus = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelExecutionStep = new DevExpress.XtraEditors.LabelControl();
            this.backgroundWorkerDatabaseCreate = new System.ComponentModel.BackgroundWorker();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageSelectAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConnectAfterCreate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAction.Properties)).BeginInit();
            this.wizardPageCreationAccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCreateNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDatabaseServer.Properties)).BeginInit();
            this.wizardPageLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseEvalLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLicensePath.Properties)).BeginInit();
            this.wizardPageAccessUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelAccessPage)).BeginInit();
            this.tablePanelAccessPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAccessAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditEncryptedString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseForAllProfiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessDatabaseServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEnvironmentName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDatabaseLocation.Properties)).BeginInit();
            this.wizardPageExecuteSql.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSelectAction);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageCreationAccess);
            this.wizardControl1.Controls.Add(this.wizardPageLicense);
            this.wizardControl1.Controls.Add(this.wizardPageAccessUser);
            this.wizardControl1.Controls.Add(this.wizardPageExecuteSql);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.ImageOptions.ImageWidth = 123;
            this.wizardControl1.Margin = new System.Windows.Forms.Padding(2);
            this.wizardControl1.MinimumSize = new System.Drawing.Size(67, 68);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSelectAction,
            this.wizardPageCreationAccess,
            this.wizardPageLicense,
            this.wizardPageAccessUser,
            this.wizardPageExecuteSql,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(624, 433);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Margin = new System.Windows.Forms.Padding(2);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(469, 301);
            this.welcomeWizardPage1.Visible = false;
            // 
            // wizardPageSelectAction
            // 
            this.wizardPageSelectAction.Controls.Add(this.checkEditConnectAfterCreate);
            this.wizardPageSelectAction.Controls.Add(this.radioGroupAction);
            this.wizardPageSelectAction.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageSelectAction.Name = "wizardPageSelectAction";
            this.wizardPageSelectAction.Size = new System.Drawing.Size(592, 290);
            // 
            // checkEditConnectAfterCreate
            // 
            this.checkEditConnectAfterCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkEditConnectAfterCreate.EditValue = true;
            this.checkEditConnectAfterCreate.Location = new System.Drawing.Point(18, 240);
            this.checkEditConnectAfterCreate.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditConnectAfterCreate.Name = "checkEditConnectAfterCreate";
            this.checkEditConnectAfterCreate.Properties.AutoWidth = true;
            this.checkEditConnectAfterCreate.Properties.Caption = "Connect after create...";
            this.checkEditConnectAfterCreate.Size = new System.Drawing.Size(136, 20);
            this.checkEditConnectAfterCreate.TabIndex = 1;
            // 
            // radioGroupAction
            // 
            this.radioGroupAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupAction.Location = new System.Drawing.Point(18, 18);
            this.radioGroupAction.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupAction.Name = "radioGroupAction";
            this.radioGroupAction.Properties.Columns = 1;
            this.radioGroupAction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Connect", "Connect existing database", true, null, "Connect"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CreateSQL", "Create new database (MS SQL Server)", true, null, "CreateSQL"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CreateAZURE", "Create database (AZURE)", true, null, "CreateAZURE"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("CreateExpress", "Create database with MS SQL Express install", true, null, "CreateExpress")});
            this.radioGroupAction.Size = new System.Drawing.Size(557, 98);
            this.radioGroupAction.TabIndex = 0;
            this.radioGroupAction.SelectedIndexChanged += new System.EventHandler(this.radioGroupAction_SelectedIndexChanged);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Margin = new System.Windows.Forms.Padding(2);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(469, 301);
            // 
            // wizardPageCreationAccess
            // 
            this.wizardPageCreationAccess.Controls.Add(this.tablePanel1);
            this.wizardPageCreationAccess.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageCreationAccess.Name = "wizardPageCreationAccess";
            this.wizardPageCreationAccess.Size = new System.Drawing.Size(592, 290);
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 22.1F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.9F)});
            this.tablePanel1.Controls.Add(this.simpleButtonCreateAdvancedSettings);
            this.tablePanel1.Controls.Add(this.comboBoxEditAuthentication);
            this.tablePanel1.Controls.Add(this.labelControlAuthentication);
            this.tablePanel1.Controls.Add(this.radioGroupCreateNew);
            this.tablePanel1.Controls.Add(this.labelInfoSQLExpress);
            this.tablePanel1.Controls.Add(this.textEditConfirmPassword);
            this.tablePanel1.Controls.Add(this.textEditPassword);
            this.tablePanel1.Controls.Add(this.labelDatabaseServer);
            this.tablePanel1.Controls.Add(this.labelConfirmPassword);
            this.tablePanel1.Controls.Add(this.textEditUsername);
            this.tablePanel1.Controls.Add(this.labelPassword);
            this.tablePanel1.Controls.Add(this.labelDatabaseName);
            this.tablePanel1.Controls.Add(this.labelUsername);
            this.tablePanel1.Controls.Add(this.textEditDatabaseName);
            this.tablePanel1.Controls.Add(this.labelSqlExpressSACreds);
            this.tablePanel1.Controls.Add(this.textEditDatabaseServer);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 52F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(592, 290);
            this.tablePanel1.TabIndex = 9;
            // 
            // simpleButtonCreateAdvancedSettings
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCreateAdvancedSettings, 0);
            this.simpleButtonCreateAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButtonCreateAdvancedSettings.Location = new System.Drawing.Point(3, 185);
            this.simpleButtonCreateAdvancedSettings.Name = "simpleButtonCreateAdvancedSettings";
            this.tablePanel1.SetRow(this.simpleButtonCreateAdvancedSettings, 7);
            this.simpleButtonCreateAdvancedSettings.Size = new System.Drawing.Size(212, 20);
            this.simpleButtonCreateAdvancedSettings.TabIndex = 16;
            this.simpleButtonCreateAdvancedSettings.Text = "Advanced Settings";
            this.simpleButtonCreateAdvancedSettings.Click += new System.EventHandler(this.simpleButtonCreateAdvancedSettings_Click);
            // 
            // comboBoxEditAuthentication
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditAuthentication, 1);
            this.comboBoxEditAuthentication.Location = new System.Drawing.Point(221, 81);
            this.comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
            this.comboBoxEditAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditAuthentication, 3);
            this.comboBoxEditAuthentication.Size = new System.Drawing.Size(368, 20);
            this.comboBoxEditAuthentication.TabIndex = 15;
            this.comboBoxEditAuthentication.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditAuthentication_SelectedIndexChanged);
            // 
            // labelControlAuthentication
            // 
            this.tablePanel1.SetColumn(this.labelControlAuthentication, 0);
            this.labelControlAuthentication.Location = new System.Drawing.Point(3, 84);
            this.labelControlAuthentication.Name = "labelControlAuthentication";
            this.tablePanel1.SetRow(this.labelControlAuthentication, 3);
            this.labelControlAuthentication.Size = new System.Drawing.Size(70, 13);
            this.labelControlAuthentication.TabIndex = 14;
            this.labelControlAuthentication.Text = "Authentication";
            // 
            // radioGroupCreateNew
            // 
            this.tablePanel1.SetColumn(this.radioGroupCreateNew, 0);
            this.tablePanel1.SetColumnSpan(this.radioGroupCreateNew, 2);
            this.radioGroupCreateNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupCreateNew.Location = new System.Drawing.Point(2, 210);
            this.radioGroupCreateNew.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupCreateNew.Name = "radioGroupCreateNew";
            this.radioGroupCreateNew.Properties.Columns = 1;
            this.radioGroupCreateNew.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Create new"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Use existing")});
            this.radioGroupCreateNew.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            this.tablePanel1.SetRow(this.radioGroupCreateNew, 8);
            this.radioGroupCreateNew.Size = new System.Drawing.Size(588, 48);
            this.radioGroupCreateNew.TabIndex = 13;
            // 
            // labelInfoSQLExpress
            // 
            this.labelInfoSQLExpress.AllowHtmlString = true;
            this.labelInfoSQLExpress.Appearance.Options.UseTextOptions = true;
            this.labelInfoSQLExpress.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelInfoSQLExpress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelInfoSQLExpress, 1);
            this.labelInfoSQLExpress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfoSQLExpress.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelInfoSQLExpress.IndentBetweenImageAndText = 1;
            this.labelInfoSQLExpress.Location = new System.Drawing.Point(220, 184);
            this.labelInfoSQLExpress.Margin = new System.Windows.Forms.Padding(2);
            this.labelInfoSQLExpress.Name = "labelInfoSQLExpress";
            this.tablePanel1.SetRow(this.labelInfoSQLExpress, 7);
            this.labelInfoSQLExpress.Size = new System.Drawing.Size(370, 22);
            this.labelInfoSQLExpress.TabIndex = 11;
            this.labelInfoSQLExpress.Text = "Info SQL Express";
            this.labelInfoSQLExpress.Visible = false;
            // 
            // textEditConfirmPassword
            // 
            this.tablePanel1.SetColumn(this.textEditConfirmPassword, 1);
            this.textEditConfirmPassword.Location = new System.Drawing.Point(220, 159);
            this.textEditConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditConfirmPassword.Name = "textEditConfirmPassword";
            this.textEditConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanel1.SetRow(this.textEditConfirmPassword, 6);
            this.textEditConfirmPassword.Size = new System.Drawing.Size(370, 20);
            this.textEditConfirmPassword.TabIndex = 10;
            this.textEditConfirmPassword.EditValueChanged += new System.EventHandler(this.textEditConfirmPassword_EditValueChanged);
            // 
            // textEditPassword
            // 
            this.tablePanel1.SetColumn(this.textEditPassword, 1);
            this.textEditPassword.Location = new System.Drawing.Point(220, 133);
            this.textEditPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanel1.SetRow(this.textEditPassword, 5);
            this.textEditPassword.Size = new System.Drawing.Size(370, 20);
            this.textEditPassword.TabIndex = 9;
            this.textEditPassword.EditValueChanged += new System.EventHandler(this.textEditPassword_EditValueChanged);
            // 
            // labelDatabaseServer
            // 
            this.tablePanel1.SetColumn(this.labelDatabaseServer, 0);
            this.labelDatabaseServer.Location = new System.Drawing.Point(2, 6);
            this.labelDatabaseServer.Margin = new System.Windows.Forms.Padding(2);
            this.labelDatabaseServer.Name = "labelDatabaseServer";
            this.tablePanel1.SetRow(this.labelDatabaseServer, 0);
            this.labelDatabaseServer.Size = new System.Drawing.Size(81, 13);
            this.labelDatabaseServer.TabIndex = 0;
            this.labelDatabaseServer.Text = "Database Server";
            // 
            // labelConfirmPassword
            // 
            this.tablePanel1.SetColumn(this.labelConfirmPassword, 0);
            this.labelConfirmPassword.Location = new System.Drawing.Point(2, 162);
            this.labelConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.tablePanel1.SetRow(this.labelConfirmPassword, 6);
            this.labelConfirmPassword.Size = new System.Drawing.Size(86, 13);
            this.labelConfirmPassword.TabIndex = 5;
            this.labelConfirmPassword.Text = "Confirm Password";
            // 
            // textEditUsername
            // 
            this.tablePanel1.SetColumn(this.textEditUsername, 1);
            this.textEditUsername.Location = new System.Drawing.Point(220, 107);
            this.textEditUsername.Margin = new System.Windows.Forms.Padding(2);
            this.textEditUsername.Name = "textEditUsername";
            this.tablePanel1.SetRow(this.textEditUsername, 4);
            this.textEditUsername.Size = new System.Drawing.Size(370, 20);
            this.textEditUsername.TabIndex = 8;
            this.textEditUsername.EditValueChanged += new System.EventHandler(this.textEditUsername_EditValueChanged);
            // 
            // labelPassword
            // 
            this.tablePanel1.SetColumn(this.labelPassword, 0);
            this.labelPassword.Location = new System.Drawing.Point(2, 136);
            this.labelPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelPassword.Name = "labelPassword";
            this.tablePanel1.SetRow(this.labelPassword, 5);
            this.labelPassword.Size = new System.Drawing.Size(46, 13);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Password";
            // 
            // labelDatabaseName
            // 
            this.tablePanel1.SetColumn(this.labelDatabaseName, 0);
            this.labelDatabaseName.Location = new System.Drawing.Point(2, 32);
            this.labelDatabaseName.Margin = new System.Windows.Forms.Padding(2);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.tablePanel1.SetRow(this.labelDatabaseName, 1);
            this.labelDatabaseName.Size = new System.Drawing.Size(76, 13);
            this.labelDatabaseName.TabIndex = 1;
            this.labelDatabaseName.Text = "Database Name";
            // 
            // labelUsername
            // 
            this.tablePanel1.SetColumn(this.labelUsername, 0);
            this.labelUsername.Location = new System.Drawing.Point(2, 110);
            this.labelUsername.Margin = new System.Windows.Forms.Padding(2);
            this.labelUsername.Name = "labelUsername";
            this.tablePanel1.SetRow(this.labelUsername, 4);
            this.labelUsername.Size = new System.Drawing.Size(48, 13);
            this.labelUsername.TabIndex = 3;
            this.labelUsername.Text = "Username";
            // 
            // textEditDatabaseName
            // 
            this.tablePanel1.SetColumn(this.textEditDatabaseName, 1);
            this.textEditDatabaseName.Location = new System.Drawing.Point(220, 29);
            this.textEditDatabaseName.Margin = new System.Windows.Forms.Padding(2);
            this.textEditDatabaseName.Name = "textEditDatabaseName";
            this.tablePanel1.SetRow(this.textEditDatabaseName, 1);
            this.textEditDatabaseName.Size = new System.Drawing.Size(370, 20);
            this.textEditDatabaseName.TabIndex = 7;
            this.textEditDatabaseName.EditValueChanged += new System.EventHandler(this.textEditDatabaseName_EditValueChanged);
            // 
            // labelSqlExpressSACreds
            // 
            this.tablePanel1.SetColumn(this.labelSqlExpressSACreds, 0);
            this.tablePanel1.SetColumnSpan(this.labelSqlExpressSACreds, 2);
            this.labelSqlExpressSACreds.Location = new System.Drawing.Point(2, 58);
            this.labelSqlExpressSACreds.Margin = new System.Windows.Forms.Padding(2);
            this.labelSqlExpressSACreds.Name = "labelSqlExpressSACreds";
            this.tablePanel1.SetRow(this.labelSqlExpressSACreds, 2);
            this.labelSqlExpressSACreds.Size = new System.Drawing.Size(42, 13);
            this.labelSqlExpressSACreds.TabIndex = 2;
            this.labelSqlExpressSACreds.Text = "sa Creds";
            // 
            // textEditDatabaseServer
            // 
            this.tablePanel1.SetColumn(this.textEditDatabaseServer, 1);
            this.textEditDatabaseServer.Location = new System.Drawing.Point(220, 3);
            this.textEditDatabaseServer.Margin = new System.Windows.Forms.Padding(2);
            this.textEditDatabaseServer.Name = "textEditDatabaseServer";
            this.tablePanel1.SetRow(this.textEditDatabaseServer, 0);
            this.textEditDatabaseServer.Size = new System.Drawing.Size(370, 20);
            this.textEditDatabaseServer.TabIndex = 6;
            this.textEditDatabaseServer.EditValueChanged += new System.EventHandler(this.textEditDatabaseServer_EditValueChanged);
            // 
            // wizardPageLicense
            // 
            this.wizardPageLicense.Controls.Add(this.tablePanel2);
            this.wizardPageLicense.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageLicense.Name = "wizardPageLicense";
            this.wizardPageLicense.Size = new System.Drawing.Size(592, 290);
            // 
            // tablePanel2
            // 
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 28.94F)});
            this.tablePanel2.Controls.Add(this.checkEditUseEvalLicense);
            this.tablePanel2.Controls.Add(this.buttonEditLicensePath);
            this.tablePanel2.Controls.Add(this.labelLicensePath);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(0, 0);
            this.tablePanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel2.Size = new System.Drawing.Size(592, 290);
            this.tablePanel2.TabIndex = 3;
            // 
            // checkEditUseEvalLicense
            // 
            this.tablePanel2.SetColumn(this.checkEditUseEvalLicense, 0);
            this.checkEditUseEvalLicense.Location = new System.Drawing.Point(2, 3);
            this.checkEditUseEvalLicense.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditUseEvalLicense.Name = "checkEditUseEvalLicense";
            this.checkEditUseEvalLicense.Properties.AutoWidth = true;
            this.checkEditUseEvalLicense.Properties.Caption = "Use eval lic";
            this.tablePanel2.SetRow(this.checkEditUseEvalLicense, 0);
            this.checkEditUseEvalLicense.Size = new System.Drawing.Size(76, 20);
            this.checkEditUseEvalLicense.TabIndex = 0;
            this.checkEditUseEvalLicense.CheckedChanged += new System.EventHandler(this.checkEditUseEvalLicense_CheckedChanged);
            // 
            // buttonEditLicensePath
            // 
            this.tablePanel2.SetColumn(this.buttonEditLicensePath, 0);
            this.buttonEditLicensePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditLicensePath.Location = new System.Drawing.Point(2, 54);
            this.buttonEditLicensePath.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditLicensePath.Name = "buttonEditLicensePath";
            this.buttonEditLicensePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel2.SetRow(this.buttonEditLicensePath, 2);
            this.buttonEditLicensePath.Size = new System.Drawing.Size(588, 20);
            this.buttonEditLicensePath.TabIndex = 2;
            this.buttonEditLicensePath.EditValueChanged += new System.EventHandler(this.buttonEditLicensePath_EditValueChanged);
            // 
            // labelLicensePath
            // 
            this.tablePanel2.SetColumn(this.labelLicensePath, 0);
            this.labelLicensePath.Location = new System.Drawing.Point(2, 32);
            this.labelLicensePath.Margin = new System.Windows.Forms.Padding(2);
            this.labelLicensePath.Name = "labelLicensePath";
            this.tablePanel2.SetRow(this.labelLicensePath, 1);
            this.labelLicensePath.Size = new System.Drawing.Size(52, 13);
            this.labelLicensePath.TabIndex = 1;
            this.labelLicensePath.Text = "License file";
            // 
            // wizardPageAccessUser
            // 
            this.wizardPageAccessUser.Controls.Add(this.tablePanelAccessPage);
            this.wizardPageAccessUser.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageAccessUser.Name = "wizardPageAccessUser";
            this.wizardPageAccessUser.Size = new System.Drawing.Size(592, 290);
            // 
            // tablePanelAccessPage
            // 
            this.tablePanelAccessPage.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 22.01F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.99F)});
            this.tablePanelAccessPage.Controls.Add(this.simpleButtonAccessAdvancedSettings);
            this.tablePanelAccessPage.Controls.Add(this.comboBoxEditAccessAuthentication);
            this.tablePanelAccessPage.Controls.Add(this.labelAccessAuthentication);
            this.tablePanelAccessPage.Controls.Add(this.labelInfoEncrypted);
            this.tablePanelAccessPage.Controls.Add(this.memoEditEncryptedString);
            this.tablePanelAccessPage.Controls.Add(this.simpleButtonTestConnectionAccess);
            this.tablePanelAccessPage.Controls.Add(this.checkEditUseForAllProfiles);
            this.tablePanelAccessPage.Controls.Add(this.labelAccessConfirmPassword);
            this.tablePanelAccessPage.Controls.Add(this.textEditAccessConfirmPassword);
            this.tablePanelAccessPage.Controls.Add(this.textEditAccessPassword);
            this.tablePanelAccessPage.Controls.Add(this.textEditAccessUsername);
            this.tablePanelAccessPage.Controls.Add(this.textEditAccessDatabaseName);
            this.tablePanelAccessPage.Controls.Add(this.textEditAccessDatabaseServer);
            this.tablePanelAccessPage.Controls.Add(this.textEditEnvironmentName);
            this.tablePanelAccessPage.Controls.Add(this.labelAccessPassword);
            this.tablePanelAccessPage.Controls.Add(this.labelAccessUsername);
            this.tablePanelAccessPage.Controls.Add(this.labelAccessDatabaseName);
            this.tablePanelAccessPage.Controls.Add(this.labelAccessDatabaseServer);
            this.tablePanelAccessPage.Controls.Add(this.labelEnvironmentName);
            this.tablePanelAccessPage.Controls.Add(this.radioGroupDatabaseLocation);
            this.tablePanelAccessPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelAccessPage.Location = new System.Drawing.Point(0, 0);
            this.tablePanelAccessPage.Margin = new System.Windows.Forms.Padding(2);
            this.tablePanelAccessPage.Name = "tablePanelAccessPage";
            this.tablePanelAccessPage.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 1F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanelAccessPage.Size = new System.Drawing.Size(592, 290);
            this.tablePanelAccessPage.TabIndex = 0;
            // 
            // simpleButtonAccessAdvancedSettings
            // 
            this.tablePanelAccessPage.SetColumn(this.simpleButtonAccessAdvancedSettings, 0);
            this.simpleButtonAccessAdvancedSettings.Location = new System.Drawing.Point(3, 215);
            this.simpleButtonAccessAdvancedSettings.Name = "simpleButtonAccessAdvancedSettings";
            this.tablePanelAccessPage.SetRow(this.simpleButtonAccessAdvancedSettings, 8);
            this.simpleButtonAccessAdvancedSettings.Size = new System.Drawing.Size(211, 20);
            this.simpleButtonAccessAdvancedSettings.TabIndex = 20;
            this.simpleButtonAccessAdvancedSettings.Text = "Advanced Settings";
            this.simpleButtonAccessAdvancedSettings.Click += new System.EventHandler(this.simpleButtonAccessAdvancedSettings_Click);
            // 
            // comboBoxEditAccessAuthentication
            // 
            this.tablePanelAccessPage.SetColumn(this.comboBoxEditAccessAuthentication, 1);
            this.comboBoxEditAccessAuthentication.Location = new System.Drawing.Point(220, 111);
            this.comboBoxEditAccessAuthentication.Name = "comboBoxEditAccessAuthentication";
            this.comboBoxEditAccessAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAccessAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanelAccessPage.SetRow(this.comboBoxEditAccessAuthentication, 4);
            this.comboBoxEditAccessAuthentication.Size = new System.Drawing.Size(369, 20);
            this.comboBoxEditAccessAuthentication.TabIndex = 8;
            this.comboBoxEditAccessAuthentication.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditAccessAuthentication_SelectedIndexChanged);
            // 
            // labelAccessAuthentication
            // 
            this.tablePanelAccessPage.SetColumn(this.labelAccessAuthentication, 0);
            this.labelAccessAuthentication.Location = new System.Drawing.Point(3, 114);
            this.labelAccessAuthentication.Name = "labelAccessAuthentication";
            this.tablePanelAccessPage.SetRow(this.labelAccessAuthentication, 4);
            this.labelAccessAuthentication.Size = new System.Drawing.Size(70, 13);
            this.labelAccessAuthentication.TabIndex = 7;
            this.labelAccessAuthentication.Text = "Authentication";
            // 
            // labelInfoEncrypted
            // 
            this.labelInfoEncrypted.Appearance.Options.UseTextOptions = true;
            this.labelInfoEncrypted.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelInfoEncrypted.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanelAccessPage.SetColumn(this.labelInfoEncrypted, 1);
            this.labelInfoEncrypted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfoEncrypted.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelInfoEncrypted.IndentBetweenImageAndText = 1;
            this.labelInfoEncrypted.Location = new System.Drawing.Point(219, 267);
            this.labelInfoEncrypted.Margin = new System.Windows.Forms.Padding(2);
            this.labelInfoEncrypted.Name = "labelInfoEncrypted";
            this.tablePanelAccessPage.SetRow(this.labelInfoEncrypted, 11);
            this.labelInfoEncrypted.Size = new System.Drawing.Size(371, 21);
            this.labelInfoEncrypted.TabIndex = 19;
            this.labelInfoEncrypted.Text = "Info Encrypted SQL string";
            this.labelInfoEncrypted.Visible = false;
            // 
            // memoEditEncryptedString
            // 
            this.tablePanelAccessPage.SetColumn(this.memoEditEncryptedString, 1);
            this.memoEditEncryptedString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditEncryptedString.Location = new System.Drawing.Point(219, 240);
            this.memoEditEncryptedString.Margin = new System.Windows.Forms.Padding(2);
            this.memoEditEncryptedString.Name = "memoEditEncryptedString";
            this.tablePanelAccessPage.SetRow(this.memoEditEncryptedString, 9);
            this.memoEditEncryptedString.Size = new System.Drawing.Size(371, 22);
            this.memoEditEncryptedString.TabIndex = 17;
            this.memoEditEncryptedString.Visible = false;
            this.memoEditEncryptedString.EditValueChanged += new System.EventHandler(this.memoEditEncryptedString_EditValueChanged);
            // 
            // simpleButtonTestConnectionAccess
            // 
            this.tablePanelAccessPage.SetColumn(this.simpleButtonTestConnectionAccess, 1);
            this.simpleButtonTestConnectionAccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButtonTestConnectionAccess.Location = new System.Drawing.Point(219, 214);
            this.simpleButtonTestConnectionAccess.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonTestConnectionAccess.Name = "simpleButtonTestConnectionAccess";
            this.tablePanelAccessPage.SetRow(this.simpleButtonTestConnectionAccess, 8);
            this.simpleButtonTestConnectionAccess.Size = new System.Drawing.Size(371, 22);
            this.simpleButtonTestConnectionAccess.TabIndex = 15;
            this.simpleButtonTestConnectionAccess.Text = "Test connection";
            this.simpleButtonTestConnectionAccess.Visible = false;
            this.simpleButtonTestConnectionAccess.Click += new System.EventHandler(this.simpleButtonTestConnectionAccess_Click);
            // 
            // checkEditUseForAllProfiles
            // 
            this.tablePanelAccessPage.SetColumn(this.checkEditUseForAllProfiles, 0);
            this.checkEditUseForAllProfiles.EditValue = true;
            this.checkEditUseForAllProfiles.Location = new System.Drawing.Point(2, 267);
            this.checkEditUseForAllProfiles.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditUseForAllProfiles.Name = "checkEditUseForAllProfiles";
            this.checkEditUseForAllProfiles.Properties.Caption = "Use for all profiles";
            this.tablePanelAccessPage.SetRow(this.checkEditUseForAllProfiles, 11);
            this.checkEditUseForAllProfiles.Size = new System.Drawing.Size(213, 20);
            this.checkEditUseForAllProfiles.TabIndex = 18;
            // 
            // labelAccessConfirmPassword
            // 
            this.tablePanelAccessPage.SetColumn(this.labelAccessConfirmPassword, 0);
            this.labelAccessConfirmPassword.Location = new System.Drawing.Point(2, 192);
            this.labelAccessConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelAccessConfirmPassword.Name = "labelAccessConfirmPassword";
            this.tablePanelAccessPage.SetRow(this.labelAccessConfirmPassword, 7);
            this.labelAccessConfirmPassword.Size = new System.Drawing.Size(86, 13);
            this.labelAccessConfirmPassword.TabIndex = 13;
            this.labelAccessConfirmPassword.Text = "Confirm Password";
            // 
            // textEditAccessConfirmPassword
            // 
            this.tablePanelAccessPage.SetColumn(this.textEditAccessConfirmPassword, 1);
            this.textEditAccessConfirmPassword.Location = new System.Drawing.Point(219, 189);
            this.textEditAccessConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditAccessConfirmPassword.Name = "textEditAccessConfirmPassword";
            this.textEditAccessConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanelAccessPage.SetRow(this.textEditAccessConfirmPassword, 7);
            this.textEditAccessConfirmPassword.Size = new System.Drawing.Size(371, 20);
            this.textEditAccessConfirmPassword.TabIndex = 14;
            this.textEditAccessConfirmPassword.EditValueChanged += new System.EventHandler(this.textEditAccessConfirmPassword_EditValueChanged);
            // 
            // textEditAccessPassword
            // 
            this.tablePanelAccessPage.SetColumn(this.textEditAccessPassword, 1);
            this.textEditAccessPassword.Location = new System.Drawing.Point(219, 163);
            this.textEditAccessPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditAccessPassword.Name = "textEditAccessPassword";
            this.textEditAccessPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanelAccessPage.SetRow(this.textEditAccessPassword, 6);
            this.textEditAccessPassword.Size = new System.Drawing.Size(371, 20);
            this.textEditAccessPassword.TabIndex = 12;
            this.textEditAccessPassword.EditValueChanged += new System.EventHandler(this.textEditAccessPassword_EditValueChanged);
            // 
            // textEditAccessUsername
            // 
            this.tablePanelAccessPage.SetColumn(this.textEditAccessUsername, 1);
            this.textEditAccessUsername.Location = new System.Drawing.Point(219, 137);
            this.textEditAccessUsername.Margin = new System.Windows.Forms.Padding(2);
            this.textEditAccessUsername.Name = "textEditAccessUsername";
            this.tablePanelAccessPage.SetRow(this.textEditAccessUsername, 5);
            this.textEditAccessUsername.Size = new System.Drawing.Size(371, 20);
            this.textEditAccessUsername.TabIndex = 10;
            this.textEditAccessUsername.EditValueChanged += new System.EventHandler(this.textEditAccessUsername_EditValueChanged);
            // 
            // textEditAccessDatabaseName
            // 
            this.tablePanelAccessPage.SetColumn(this.textEditAccessDatabaseName, 1);
            this.textEditAccessDatabaseName.Location = new System.Drawing.Point(219, 85);
            this.textEditAccessDatabaseName.Margin = new System.Windows.Forms.Padding(2);
            this.textEditAccessDatabaseName.Name = "textEditAccessDatabaseName";
            this.tablePanelAccessPage.SetRow(this.textEditAccessDatabaseName, 3);
            this.textEditAccessDatabaseName.Size = new System.Drawing.Size(371, 20);
            this.textEditAccessDatabaseName.TabIndex = 6;
            this.textEditAccessDatabaseName.EditValueChanged += new System.EventHandler(this.textEditAccessDatabaseName_EditValueChanged);
            // 
            // textEditAccessDatabaseServer
            // 
            this.tablePanelAccessPage.SetColumn(this.textEditAccessDatabaseServer, 1);
            this.textEditAccessDatabaseServer.Location = new System.Drawing.Point(219, 59);
            this.textEditAccessDatabaseServer.Margin = new System.Windows.Forms.Padding(2);
            this.textEditAccessDatabaseServer.Name = "textEditAccessDatabaseServer";
            this.tablePanelAccessPage.SetRow(this.textEditAccessDatabaseServer, 2);
            this.textEditAccessDatabaseServer.Size = new System.Drawing.Size(371, 20);
            this.textEditAccessDatabaseServer.TabIndex = 4;
            this.textEditAccessDatabaseServer.EditValueChanged += new System.EventHandler(this.textEditAccessDatabaseServer_EditValueChanged);
            // 
            // textEditEnvironmentName
            // 
            this.tablePanelAccessPage.SetColumn(this.textEditEnvironmentName, 1);
            this.textEditEnvironmentName.Location = new System.Drawing.Point(219, 33);
            this.textEditEnvironmentName.Margin = new System.Windows.Forms.Padding(2);
            this.textEditEnvironmentName.Name = "textEditEnvironmentName";
            this.tablePanelAccessPage.SetRow(this.textEditEnvironmentName, 1);
            this.textEditEnvironmentName.Size = new System.Drawing.Size(371, 20);
            this.textEditEnvironmentName.TabIndex = 2;
            this.textEditEnvironmentName.EditValueChanged += new System.EventHandler(this.textEditEnvironmentName_EditValueChanged);
            // 
            // labelAccessPassword
            // 
            this.tablePanelAccessPage.SetColumn(this.labelAccessPassword, 0);
            this.labelAccessPassword.Location = new System.Drawing.Point(2, 166);
            this.labelAccessPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelAccessPassword.Name = "labelAccessPassword";
            this.tablePanelAccessPage.SetRow(this.labelAccessPassword, 6);
            this.labelAccessPassword.Size = new System.Drawing.Size(46, 13);
            this.labelAccessPassword.TabIndex = 11;
            this.labelAccessPassword.Text = "Password";
            // 
            // labelAccessUsername
            // 
            this.tablePanelAccessPage.SetColumn(this.labelAccessUsername, 0);
            this.labelAccessUsername.Location = new System.Drawing.Point(2, 140);
            this.labelAccessUsername.Margin = new System.Windows.Forms.Padding(2);
            this.labelAccessUsername.Name = "labelAccessUsername";
            this.tablePanelAccessPage.SetRow(this.labelAccessUsername, 5);
            this.labelAccessUsername.Size = new System.Drawing.Size(48, 13);
            this.labelAccessUsername.TabIndex = 9;
            this.labelAccessUsername.Text = "Username";
            // 
            // labelAccessDatabaseName
            // 
            this.tablePanelAccessPage.SetColumn(this.labelAccessDatabaseName, 0);
            this.labelAccessDatabaseName.Location = new System.Drawing.Point(2, 88);
            this.labelAccessDatabaseName.Margin = new System.Windows.Forms.Padding(2);
            this.labelAccessDatabaseName.Name = "labelAccessDatabaseName";
            this.tablePanelAccessPage.SetRow(this.labelAccessDatabaseName, 3);
            this.labelAccessDatabaseName.Size = new System.Drawing.Size(76, 13);
            this.labelAccessDatabaseName.TabIndex = 5;
            this.labelAccessDatabaseName.Text = "Database Name";
            // 
            // labelAccessDatabaseServer
            // 
            this.tablePanelAccessPage.SetColumn(this.labelAccessDatabaseServer, 0);
            this.labelAccessDatabaseServer.Location = new System.Drawing.Point(2, 62);
            this.labelAccessDatabaseServer.Margin = new System.Windows.Forms.Padding(2);
            this.labelAccessDatabaseServer.Name = "labelAccessDatabaseServer";
            this.tablePanelAccessPage.SetRow(this.labelAccessDatabaseServer, 2);
            this.labelAccessDatabaseServer.Size = new System.Drawing.Size(62, 13);
            this.labelAccessDatabaseServer.TabIndex = 3;
            this.labelAccessDatabaseServer.Text = "Server Name";
            // 
            // labelEnvironmentName
            // 
            this.tablePanelAccessPage.SetColumn(this.labelEnvironmentName, 0);
            this.labelEnvironmentName.Location = new System.Drawing.Point(2, 36);
            this.labelEnvironmentName.Margin = new System.Windows.Forms.Padding(2);
            this.labelEnvironmentName.Name = "labelEnvironmentName";
            this.tablePanelAccessPage.SetRow(this.labelEnvironmentName, 1);
            this.labelEnvironmentName.Size = new System.Drawing.Size(90, 13);
            this.labelEnvironmentName.TabIndex = 1;
            this.labelEnvironmentName.Text = "Environment Name";
            // 
            // radioGroupDatabaseLocation
            // 
            this.tablePanelAccessPage.SetColumn(this.radioGroupDatabaseLocation, 0);
            this.tablePanelAccessPage.SetColumnSpan(this.radioGroupDatabaseLocation, 2);
            this.radioGroupDatabaseLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupDatabaseLocation.Location = new System.Drawing.Point(2, 2);
            this.radioGroupDatabaseLocation.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupDatabaseLocation.Name = "radioGroupDatabaseLocation";
            this.radioGroupDatabaseLocation.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Database Location"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Database SecureString")});
            this.tablePanelAccessPage.SetRow(this.radioGroupDatabaseLocation, 0);
            this.radioGroupDatabaseLocation.Size = new System.Drawing.Size(588, 26);
            this.radioGroupDatabaseLocation.TabIndex = 0;
            this.radioGroupDatabaseLocation.SelectedIndexChanged += new System.EventHandler(this.radioGroupDatabaseLocation_SelectedIndexChanged);
            // 
            // wizardPageExecuteSql
            // 
            this.wizardPageExecuteSql.Controls.Add(this.simpleButtonErrorDetails);
            this.wizardPageExecuteSql.Controls.Add(this.labelExecutionStatus);
            this.wizardPageExecuteSql.Controls.Add(this.progressBarControl1);
            this.wizardPageExecuteSql.Controls.Add(this.labelExecutionStep);
            this.wizardPageExecuteSql.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageExecuteSql.Name = "wizardPageExecuteSql";
            this.wizardPageExecuteSql.Size = new System.Drawing.Size(592, 290);
            // 
            // simpleButtonErrorDetails
            // 
            this.simpleButtonErrorDetails.Location = new System.Drawing.Point(31, 194);
            this.simpleButtonErrorDetails.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonErrorDetails.Name = "simpleButtonErrorDetails";
            this.simpleButtonErrorDetails.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonErrorDetails.TabIndex = 4;
            this.simpleButtonErrorDetails.Text = "Details";
            this.simpleButtonErrorDetails.Visible = false;
            this.simpleButtonErrorDetails.Click += new System.EventHandler(this.simpleButtonErrorDetails_Click);
            // 
            // labelExecutionStatus
            // 
            this.labelExecutionStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExecutionStatus.Appearance.Options.UseTextOptions = true;
            this.labelExecutionStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelExecutionStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelExecutionStatus.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelExecutionStatus.Location = new System.Drawing.Point(31, 120);
            this.labelExecutionStatus.Margin = new System.Windows.Forms.Padding(2);
            this.labelExecutionStatus.Name = "labelExecutionStatus";
            this.labelExecutionStatus.Size = new System.Drawing.Size(532, 70);
            this.labelExecutionStatus.TabIndex = 3;
            this.labelExecutionStatus.Text = "SQL-Details";
            this.labelExecutionStatus.Visible = false;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(31, 79);
            this.progressBarControl1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(532, 18);
            this.progressBarControl1.TabIndex = 2;
            // 
            // labelExecutionStep
            // 
            this.labelExecutionStep.Location = new System.Drawing.Point(31, 55);
            this.labelExecutionStep.Margin = new System.Windows.Forms.Padding(2);
            this.labelExecutionStep.Name = "labelExecutionStep";
            this.labelExecutionStep.Size = new System.Drawing.Size(71, 13);
            this.labelExecutionStep.TabIndex = 0;
            this.labelExecutionStep.Text = "Execution step";
            // 
            // backgroundWorkerDatabaseCreate
            // 
            this.backgroundWorkerDatabaseCreate.WorkerReportsProgress = true;
            // 
            // DatabaseEnvWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 433);
            this.Controls.Add(this.wizardControl1);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseEnvWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DatabaseEnvWizard";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageSelectAction.ResumeLayout(false);
            this.wizardPageSelectAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConnectAfterCreate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAction.Properties)).EndInit();
            this.wizardPageCreationAccess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCreateNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDatabaseServer.Properties)).EndInit();
            this.wizardPageLicense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.tablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseEvalLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLicensePath.Properties)).EndInit();
            this.wizardPageAccessUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelAccessPage)).EndInit();
            this.tablePanelAccessPage.ResumeLayout(false);
            this.tablePanelAccessPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAccessAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditEncryptedString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseForAllProfiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccessDatabaseServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEnvironmentName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDatabaseLocation.Properties)).EndInit();
            this.wizardPageExecuteSql.ResumeLayout(false);
            this.wizardPageExecuteSql.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectAction;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.CheckEdit checkEditConnectAfterCreate;
        private DevExpress.XtraEditors.RadioGroup radioGroupAction;
        private DevExpress.XtraWizard.WizardPage wizardPageCreationAccess;
        private DevExpress.XtraWizard.WizardPage wizardPageLicense;
        private DevExpress.XtraWizard.WizardPage wizardPageAccessUser;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLicensePath;
        private DevExpress.XtraEditors.CheckEdit checkEditUseEvalLicense;
        private DevExpress.XtraEditors.LabelControl labelLicensePath;
        private DevExpress.XtraEditors.LabelControl labelDatabaseName;
        private DevExpress.XtraEditors.LabelControl labelDatabaseServer;
        private DevExpress.XtraEditors.TextEdit textEditDatabaseServer;
        private DevExpress.XtraEditors.LabelControl labelConfirmPassword;
        private DevExpress.XtraEditors.LabelControl labelPassword;
        private DevExpress.XtraEditors.LabelControl labelUsername;
        private DevExpress.XtraEditors.LabelControl labelSqlExpressSACreds;
        private DevExpress.XtraEditors.TextEdit textEditUsername;
        private DevExpress.XtraEditors.TextEdit textEditDatabaseName;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditConfirmPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelInfoSQLExpress;
        private DevExpress.Utils.Layout.TablePanel tablePanel2;
        private DevExpress.Utils.Layout.TablePanel tablePanelAccessPage;
        private DevExpress.XtraEditors.RadioGroup radioGroupDatabaseLocation;
        private DevExpress.XtraEditors.LabelControl labelEnvironmentName;
        private DevExpress.XtraEditors.LabelControl labelAccessDatabaseName;
        private DevExpress.XtraEditors.LabelControl labelAccessDatabaseServer;
        private DevExpress.XtraEditors.TextEdit textEditAccessPassword;
        private DevExpress.XtraEditors.TextEdit textEditAccessUsername;
        private DevExpress.XtraEditors.TextEdit textEditAccessDatabaseName;
        private DevExpress.XtraEditors.TextEdit textEditAccessDatabaseServer;
        private DevExpress.XtraEditors.TextEdit textEditEnvironmentName;
        private DevExpress.XtraEditors.LabelControl labelAccessPassword;
        private DevExpress.XtraEditors.LabelControl labelAccessUsername;
        private DevExpress.XtraEditors.CheckEdit checkEditUseForAllProfiles;
        private DevExpress.XtraEditors.LabelControl labelAccessConfirmPassword;
        private DevExpress.XtraEditors.TextEdit textEditAccessConfirmPassword;
        private DevExpress.XtraWizard.WizardPage wizardPageExecuteSql;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDatabaseCreate;
        private DevExpress.XtraEditors.LabelControl labelExecutionStatus;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelExecutionStep;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.RadioGroup radioGroupCreateNew;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTestConnectionAccess;
        private DevExpress.XtraEditors.LabelControl labelInfoEncrypted;
        private DevExpress.XtraEditors.MemoEdit memoEditEncryptedString;
        private DevExpress.XtraEditors.SimpleButton simpleButtonErrorDetails;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthentication;
        private DevExpress.XtraEditors.LabelControl labelControlAuthentication;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAccessAuthentication;
        private DevExpress.XtraEditors.LabelControl labelAccessAuthentication;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCreateAdvancedSettings;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAccessAdvancedSettings;
    }
}
