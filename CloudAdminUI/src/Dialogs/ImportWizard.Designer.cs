namespace CloudAdminUI.Dialogs
{
    partial class ImportWizard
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
            this.radioGroupAction = new DevExpress.XtraEditors.RadioGroup();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPageRdp = new DevExpress.XtraWizard.WizardPage();
            this.simpleButtonRemoveRdpFile = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddRdpFile = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxRdpFiles = new DevExpress.XtraEditors.ListBoxControl();
            this.labelRdpListOfFiles = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerEditRDPRootConnection = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelRdpDestination = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageRdpOptions = new DevExpress.XtraWizard.WizardPage();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditSaveRdpSettings = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditRdpGateway = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRdpPrograms = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRdpResources = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRdpExperience = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRdpConnection = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRdpCredentials = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditRdpDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelRdpGateway = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpPrograms = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpResources = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpExperience = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpConnection = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpCredentials = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpDisplay = new DevExpress.XtraEditors.LabelControl();
            this.labelRdpChooseImportOptions = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageSource = new DevExpress.XtraWizard.WizardPage();
            this.tablePanel2 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditOverwrite = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroupSyncIgnoreAction = new DevExpress.XtraEditors.RadioGroup();
            this.popupContainerEditApplications = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerEditCredentials = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerEditConnections = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelDestApplications = new DevExpress.XtraEditors.LabelControl();
            this.labelDestCredentials = new DevExpress.XtraEditors.LabelControl();
            this.labelDestConnections = new DevExpress.XtraEditors.LabelControl();
            this.labelDestination = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditSource = new DevExpress.XtraEditors.ButtonEdit();
            this.labelSource = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageAD = new DevExpress.XtraWizard.WizardPage();
            this.tablePanel3 = new DevExpress.Utils.Layout.TablePanel();
            this.listBoxADServer = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButtonRemoveFromList = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddFromList = new DevExpress.XtraEditors.SimpleButton();
            this.labelAddRemoveServer = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditADFieldMapping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.popupContainerEditADRootConnection = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelADFieldMapping = new DevExpress.XtraEditors.LabelControl();
            this.labelADRootConnections = new DevExpress.XtraEditors.LabelControl();
            this.labelADRootInfo = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageRdeSelectItems = new DevExpress.XtraWizard.WizardPage();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.wizardPageStatus = new DevExpress.XtraWizard.WizardPage();
            this.gridControlStatus = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.svgImageCollectionStatus = new DevExpress.Utils.SvgImageCollection(this.components);
            this.gridColumnAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.labelCurrentAction = new DevExpress.XtraEditors.LabelControl();
            this.backgroundWorkerImportRDE = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerImportCSV = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerAD = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerRdp = new System.ComponentModel.BackgroundWorker();
            this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageSelectAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAction.Properties)).BeginInit();
            this.wizardPageRdp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxRdpFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditRDPRootConnection.Properties)).BeginInit();
            this.wizardPageRdpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSaveRdpSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpGateway.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpPrograms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpResources.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpExperience.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpDisplay.Properties)).BeginInit();
            this.wizardPageSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOverwrite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSyncIgnoreAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditApplications.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditConnections.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSource.Properties)).BeginInit();
            this.wizardPageAD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel3)).BeginInit();
            this.tablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxADServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditADFieldMapping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditADRootConnection.Properties)).BeginInit();
            this.wizardPageRdeSelectItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.wizardPageStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSelectAction);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageRdp);
            this.wizardControl1.Controls.Add(this.wizardPageRdpOptions);
            this.wizardControl1.Controls.Add(this.wizardPageSource);
            this.wizardControl1.Controls.Add(this.wizardPageAD);
            this.wizardControl1.Controls.Add(this.wizardPageRdeSelectItems);
            this.wizardControl1.Controls.Add(this.wizardPageStatus);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.ImageOptions.ImageWidth = 123;
            this.wizardControl1.Margin = new System.Windows.Forms.Padding(2);
            this.wizardControl1.MinimumSize = new System.Drawing.Size(67, 65);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSelectAction,
            this.wizardPageRdp,
            this.wizardPageRdpOptions,
            this.wizardPageSource,
            this.wizardPageAD,
            this.wizardPageRdeSelectItems,
            this.wizardPageStatus,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(640, 389);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Margin = new System.Windows.Forms.Padding(2);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(485, 257);
            this.welcomeWizardPage1.Visible = false;
            // 
            // wizardPageSelectAction
            // 
            this.wizardPageSelectAction.Controls.Add(this.radioGroupAction);
            this.wizardPageSelectAction.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageSelectAction.Name = "wizardPageSelectAction";
            this.wizardPageSelectAction.Size = new System.Drawing.Size(608, 246);
            // 
            // radioGroupAction
            // 
            this.radioGroupAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupAction.EditValue = "rde";
            this.radioGroupAction.Location = new System.Drawing.Point(0, 0);
            this.radioGroupAction.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupAction.Name = "radioGroupAction";
            this.radioGroupAction.Properties.Columns = 1;
            this.radioGroupAction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("rde", "Rde"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("csv", "Csv"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ad", "AD"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("rdp", "Rdp")});
            this.radioGroupAction.Properties.ItemVertAlignment = DevExpress.XtraEditors.RadioItemVertAlignment.Top;
            this.radioGroupAction.Size = new System.Drawing.Size(608, 246);
            this.radioGroupAction.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Margin = new System.Windows.Forms.Padding(2);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(485, 257);
            // 
            // wizardPageRdp
            // 
            this.wizardPageRdp.Controls.Add(this.simpleButtonRemoveRdpFile);
            this.wizardPageRdp.Controls.Add(this.simpleButtonAddRdpFile);
            this.wizardPageRdp.Controls.Add(this.listBoxRdpFiles);
            this.wizardPageRdp.Controls.Add(this.labelRdpListOfFiles);
            this.wizardPageRdp.Controls.Add(this.popupContainerEditRDPRootConnection);
            this.wizardPageRdp.Controls.Add(this.labelRdpDestination);
            this.wizardPageRdp.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageRdp.Name = "wizardPageRdp";
            this.wizardPageRdp.Size = new System.Drawing.Size(608, 246);
            // 
            // simpleButtonRemoveRdpFile
            // 
            this.simpleButtonRemoveRdpFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonRemoveRdpFile.Location = new System.Drawing.Point(79, 221);
            this.simpleButtonRemoveRdpFile.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonRemoveRdpFile.Name = "simpleButtonRemoveRdpFile";
            this.simpleButtonRemoveRdpFile.Size = new System.Drawing.Size(75, 22);
            this.simpleButtonRemoveRdpFile.TabIndex = 5;
            this.simpleButtonRemoveRdpFile.Text = "Remove";
            this.simpleButtonRemoveRdpFile.Click += new System.EventHandler(this.simpleButtonRemoveRdpFile_Click);
            // 
            // simpleButtonAddRdpFile
            // 
            this.simpleButtonAddRdpFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonAddRdpFile.Location = new System.Drawing.Point(0, 221);
            this.simpleButtonAddRdpFile.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonAddRdpFile.Name = "simpleButtonAddRdpFile";
            this.simpleButtonAddRdpFile.Size = new System.Drawing.Size(75, 22);
            this.simpleButtonAddRdpFile.TabIndex = 4;
            this.simpleButtonAddRdpFile.Text = "Add";
            this.simpleButtonAddRdpFile.Click += new System.EventHandler(this.simpleButtonAddRdpFile_Click);
            // 
            // listBoxRdpFiles
            // 
            this.listBoxRdpFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxRdpFiles.Location = new System.Drawing.Point(0, 49);
            this.listBoxRdpFiles.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxRdpFiles.Name = "listBoxRdpFiles";
            this.listBoxRdpFiles.Size = new System.Drawing.Size(606, 166);
            this.listBoxRdpFiles.TabIndex = 3;
            this.listBoxRdpFiles.SelectedIndexChanged += new System.EventHandler(this.listBoxRdpFiles_SelectedIndexChanged);
            // 
            // labelRdpListOfFiles
            // 
            this.labelRdpListOfFiles.Location = new System.Drawing.Point(2, 33);
            this.labelRdpListOfFiles.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpListOfFiles.Name = "labelRdpListOfFiles";
            this.labelRdpListOfFiles.Size = new System.Drawing.Size(51, 13);
            this.labelRdpListOfFiles.TabIndex = 2;
            this.labelRdpListOfFiles.Text = "List of files";
            // 
            // popupContainerEditRDPRootConnection
            // 
            this.popupContainerEditRDPRootConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.popupContainerEditRDPRootConnection.Location = new System.Drawing.Point(184, 0);
            this.popupContainerEditRDPRootConnection.Margin = new System.Windows.Forms.Padding(2);
            this.popupContainerEditRDPRootConnection.Name = "popupContainerEditRDPRootConnection";
            this.popupContainerEditRDPRootConnection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEditRDPRootConnection.Size = new System.Drawing.Size(422, 20);
            this.popupContainerEditRDPRootConnection.TabIndex = 1;
            // 
            // labelRdpDestination
            // 
            this.labelRdpDestination.Location = new System.Drawing.Point(0, 2);
            this.labelRdpDestination.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpDestination.Name = "labelRdpDestination";
            this.labelRdpDestination.Size = new System.Drawing.Size(54, 13);
            this.labelRdpDestination.TabIndex = 0;
            this.labelRdpDestination.Text = "Destination";
            // 
            // wizardPageRdpOptions
            // 
            this.wizardPageRdpOptions.Controls.Add(this.tablePanel1);
            this.wizardPageRdpOptions.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageRdpOptions.Name = "wizardPageRdpOptions";
            this.wizardPageRdpOptions.Size = new System.Drawing.Size(608, 246);
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 40F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60F)});
            this.tablePanel1.Controls.Add(this.checkEditSaveRdpSettings);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpGateway);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpPrograms);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpResources);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpExperience);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpConnection);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpCredentials);
            this.tablePanel1.Controls.Add(this.comboBoxEditRdpDisplay);
            this.tablePanel1.Controls.Add(this.labelRdpGateway);
            this.tablePanel1.Controls.Add(this.labelRdpPrograms);
            this.tablePanel1.Controls.Add(this.labelRdpResources);
            this.tablePanel1.Controls.Add(this.labelRdpExperience);
            this.tablePanel1.Controls.Add(this.labelRdpConnection);
            this.tablePanel1.Controls.Add(this.labelRdpCredentials);
            this.tablePanel1.Controls.Add(this.labelRdpDisplay);
            this.tablePanel1.Controls.Add(this.labelRdpChooseImportOptions);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(2);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(608, 246);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditSaveRdpSettings
            // 
            this.tablePanel1.SetColumn(this.checkEditSaveRdpSettings, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSaveRdpSettings, 2);
            this.checkEditSaveRdpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditSaveRdpSettings.Location = new System.Drawing.Point(26, 217);
            this.checkEditSaveRdpSettings.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditSaveRdpSettings.Name = "checkEditSaveRdpSettings";
            this.checkEditSaveRdpSettings.Properties.Caption = "Save settings for next use";
            this.tablePanel1.SetRow(this.checkEditSaveRdpSettings, 8);
            this.checkEditSaveRdpSettings.Size = new System.Drawing.Size(580, 22);
            this.checkEditSaveRdpSettings.TabIndex = 15;
            // 
            // comboBoxEditRdpGateway
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpGateway, 2);
            this.comboBoxEditRdpGateway.Location = new System.Drawing.Point(260, 192);
            this.comboBoxEditRdpGateway.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpGateway.Name = "comboBoxEditRdpGateway";
            this.comboBoxEditRdpGateway.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpGateway.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpGateway, 7);
            this.comboBoxEditRdpGateway.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpGateway.TabIndex = 14;
            // 
            // comboBoxEditRdpPrograms
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpPrograms, 2);
            this.comboBoxEditRdpPrograms.Location = new System.Drawing.Point(260, 166);
            this.comboBoxEditRdpPrograms.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpPrograms.Name = "comboBoxEditRdpPrograms";
            this.comboBoxEditRdpPrograms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpPrograms.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpPrograms, 6);
            this.comboBoxEditRdpPrograms.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpPrograms.TabIndex = 13;
            // 
            // comboBoxEditRdpResources
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpResources, 2);
            this.comboBoxEditRdpResources.Location = new System.Drawing.Point(260, 140);
            this.comboBoxEditRdpResources.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpResources.Name = "comboBoxEditRdpResources";
            this.comboBoxEditRdpResources.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpResources.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpResources, 5);
            this.comboBoxEditRdpResources.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpResources.TabIndex = 12;
            // 
            // comboBoxEditRdpExperience
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpExperience, 2);
            this.comboBoxEditRdpExperience.Location = new System.Drawing.Point(260, 114);
            this.comboBoxEditRdpExperience.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpExperience.Name = "comboBoxEditRdpExperience";
            this.comboBoxEditRdpExperience.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpExperience.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpExperience, 4);
            this.comboBoxEditRdpExperience.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpExperience.TabIndex = 11;
            // 
            // comboBoxEditRdpConnection
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpConnection, 2);
            this.comboBoxEditRdpConnection.Location = new System.Drawing.Point(260, 88);
            this.comboBoxEditRdpConnection.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpConnection.Name = "comboBoxEditRdpConnection";
            this.comboBoxEditRdpConnection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpConnection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpConnection, 3);
            this.comboBoxEditRdpConnection.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpConnection.TabIndex = 10;
            // 
            // comboBoxEditRdpCredentials
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpCredentials, 2);
            this.comboBoxEditRdpCredentials.Location = new System.Drawing.Point(260, 62);
            this.comboBoxEditRdpCredentials.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpCredentials.Name = "comboBoxEditRdpCredentials";
            this.comboBoxEditRdpCredentials.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpCredentials.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpCredentials, 2);
            this.comboBoxEditRdpCredentials.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpCredentials.TabIndex = 9;
            // 
            // comboBoxEditRdpDisplay
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditRdpDisplay, 2);
            this.comboBoxEditRdpDisplay.Location = new System.Drawing.Point(260, 36);
            this.comboBoxEditRdpDisplay.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditRdpDisplay.Name = "comboBoxEditRdpDisplay";
            this.comboBoxEditRdpDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRdpDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditRdpDisplay, 1);
            this.comboBoxEditRdpDisplay.Size = new System.Drawing.Size(346, 20);
            this.comboBoxEditRdpDisplay.TabIndex = 8;
            // 
            // labelRdpGateway
            // 
            this.tablePanel1.SetColumn(this.labelRdpGateway, 1);
            this.labelRdpGateway.Location = new System.Drawing.Point(26, 195);
            this.labelRdpGateway.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpGateway.Name = "labelRdpGateway";
            this.tablePanel1.SetRow(this.labelRdpGateway, 7);
            this.labelRdpGateway.Size = new System.Drawing.Size(60, 13);
            this.labelRdpGateway.TabIndex = 7;
            this.labelRdpGateway.Text = "RD Gateway";
            // 
            // labelRdpPrograms
            // 
            this.tablePanel1.SetColumn(this.labelRdpPrograms, 1);
            this.labelRdpPrograms.Location = new System.Drawing.Point(26, 169);
            this.labelRdpPrograms.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpPrograms.Name = "labelRdpPrograms";
            this.tablePanel1.SetRow(this.labelRdpPrograms, 6);
            this.labelRdpPrograms.Size = new System.Drawing.Size(45, 13);
            this.labelRdpPrograms.TabIndex = 6;
            this.labelRdpPrograms.Text = "Programs";
            // 
            // labelRdpResources
            // 
            this.tablePanel1.SetColumn(this.labelRdpResources, 1);
            this.labelRdpResources.Location = new System.Drawing.Point(26, 143);
            this.labelRdpResources.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpResources.Name = "labelRdpResources";
            this.tablePanel1.SetRow(this.labelRdpResources, 5);
            this.labelRdpResources.Size = new System.Drawing.Size(50, 13);
            this.labelRdpResources.TabIndex = 5;
            this.labelRdpResources.Text = "Resources";
            // 
            // labelRdpExperience
            // 
            this.tablePanel1.SetColumn(this.labelRdpExperience, 1);
            this.labelRdpExperience.Location = new System.Drawing.Point(26, 117);
            this.labelRdpExperience.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpExperience.Name = "labelRdpExperience";
            this.tablePanel1.SetRow(this.labelRdpExperience, 4);
            this.labelRdpExperience.Size = new System.Drawing.Size(53, 13);
            this.labelRdpExperience.TabIndex = 4;
            this.labelRdpExperience.Text = "Experience";
            // 
            // labelRdpConnection
            // 
            this.tablePanel1.SetColumn(this.labelRdpConnection, 1);
            this.labelRdpConnection.Location = new System.Drawing.Point(26, 91);
            this.labelRdpConnection.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpConnection.Name = "labelRdpConnection";
            this.tablePanel1.SetRow(this.labelRdpConnection, 3);
            this.labelRdpConnection.Size = new System.Drawing.Size(137, 13);
            this.labelRdpConnection.TabIndex = 3;
            this.labelRdpConnection.Text = "Connection (RDP properties)";
            // 
            // labelRdpCredentials
            // 
            this.tablePanel1.SetColumn(this.labelRdpCredentials, 1);
            this.labelRdpCredentials.Location = new System.Drawing.Point(26, 65);
            this.labelRdpCredentials.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpCredentials.Name = "labelRdpCredentials";
            this.tablePanel1.SetRow(this.labelRdpCredentials, 2);
            this.labelRdpCredentials.Size = new System.Drawing.Size(54, 13);
            this.labelRdpCredentials.TabIndex = 2;
            this.labelRdpCredentials.Text = "Credentials";
            // 
            // labelRdpDisplay
            // 
            this.tablePanel1.SetColumn(this.labelRdpDisplay, 1);
            this.labelRdpDisplay.Location = new System.Drawing.Point(26, 39);
            this.labelRdpDisplay.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpDisplay.Name = "labelRdpDisplay";
            this.tablePanel1.SetRow(this.labelRdpDisplay, 1);
            this.labelRdpDisplay.Size = new System.Drawing.Size(74, 13);
            this.labelRdpDisplay.TabIndex = 1;
            this.labelRdpDisplay.Text = "Display Options";
            // 
            // labelRdpChooseImportOptions
            // 
            this.tablePanel1.SetColumn(this.labelRdpChooseImportOptions, 0);
            this.tablePanel1.SetColumnSpan(this.labelRdpChooseImportOptions, 3);
            this.labelRdpChooseImportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRdpChooseImportOptions.Location = new System.Drawing.Point(2, 2);
            this.labelRdpChooseImportOptions.Margin = new System.Windows.Forms.Padding(2);
            this.labelRdpChooseImportOptions.Name = "labelRdpChooseImportOptions";
            this.tablePanel1.SetRow(this.labelRdpChooseImportOptions, 0);
            this.labelRdpChooseImportOptions.Size = new System.Drawing.Size(604, 29);
            this.labelRdpChooseImportOptions.TabIndex = 0;
            this.labelRdpChooseImportOptions.Text = "Choose Import Options";
            // 
            // wizardPageSource
            // 
            this.wizardPageSource.Controls.Add(this.tablePanel2);
            this.wizardPageSource.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageSource.Name = "wizardPageSource";
            this.wizardPageSource.Size = new System.Drawing.Size(608, 246);
            // 
            // tablePanel2
            // 
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33.16F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 71.84F)});
            this.tablePanel2.Controls.Add(this.textEditPassword);
            this.tablePanel2.Controls.Add(this.labelControlPassword);
            this.tablePanel2.Controls.Add(this.checkEditOverwrite);
            this.tablePanel2.Controls.Add(this.radioGroupSyncIgnoreAction);
            this.tablePanel2.Controls.Add(this.popupContainerEditApplications);
            this.tablePanel2.Controls.Add(this.popupContainerEditCredentials);
            this.tablePanel2.Controls.Add(this.popupContainerEditConnections);
            this.tablePanel2.Controls.Add(this.labelDestApplications);
            this.tablePanel2.Controls.Add(this.labelDestCredentials);
            this.tablePanel2.Controls.Add(this.labelDestConnections);
            this.tablePanel2.Controls.Add(this.labelDestination);
            this.tablePanel2.Controls.Add(this.buttonEditSource);
            this.tablePanel2.Controls.Add(this.labelSource);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(0, 0);
            this.tablePanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel2.Size = new System.Drawing.Size(608, 246);
            this.tablePanel2.TabIndex = 0;
            // 
            // checkEditOverwrite
            // 
            this.tablePanel2.SetColumn(this.checkEditOverwrite, 1);
            this.tablePanel2.SetColumnSpan(this.checkEditOverwrite, 2);
            this.checkEditOverwrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditOverwrite.EditValue = true;
            this.checkEditOverwrite.Location = new System.Drawing.Point(26, 217);
            this.checkEditOverwrite.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditOverwrite.Name = "checkEditOverwrite";
            this.checkEditOverwrite.Properties.Caption = "Overwrite existing data";
            this.tablePanel2.SetRow(this.checkEditOverwrite, 8);
            this.checkEditOverwrite.Size = new System.Drawing.Size(580, 22);
            this.checkEditOverwrite.TabIndex = 10;
            // 
            // radioGroupSyncIgnoreAction
            // 
            this.tablePanel2.SetColumn(this.radioGroupSyncIgnoreAction, 0);
            this.tablePanel2.SetColumnSpan(this.radioGroupSyncIgnoreAction, 3);
            this.radioGroupSyncIgnoreAction.EditValue = "sync";
            this.radioGroupSyncIgnoreAction.Location = new System.Drawing.Point(2, 165);
            this.radioGroupSyncIgnoreAction.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroupSyncIgnoreAction.Name = "radioGroupSyncIgnoreAction";
            this.radioGroupSyncIgnoreAction.Properties.Columns = 1;
            this.radioGroupSyncIgnoreAction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("import", "Import data and ignore existing IDs"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("sync", "Sync data if exists else import data")});
            this.tablePanel2.SetRow(this.radioGroupSyncIgnoreAction, 6);
            this.tablePanel2.SetRowSpan(this.radioGroupSyncIgnoreAction, 2);
            this.radioGroupSyncIgnoreAction.Size = new System.Drawing.Size(604, 48);
            this.radioGroupSyncIgnoreAction.TabIndex = 9;
            this.radioGroupSyncIgnoreAction.SelectedIndexChanged += new System.EventHandler(this.radioGroupSyncIgnoreAction_SelectedIndexChanged);
            // 
            // popupContainerEditApplications
            // 
            this.tablePanel2.SetColumn(this.popupContainerEditApplications, 2);
            this.popupContainerEditApplications.Location = new System.Drawing.Point(210, 140);
            this.popupContainerEditApplications.Margin = new System.Windows.Forms.Padding(2);
            this.popupContainerEditApplications.Name = "popupContainerEditApplications";
            this.popupContainerEditApplications.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel2.SetRow(this.popupContainerEditApplications, 5);
            this.popupContainerEditApplications.Size = new System.Drawing.Size(396, 20);
            this.popupContainerEditApplications.TabIndex = 8;
            // 
            // popupContainerEditCredentials
            // 
            this.tablePanel2.SetColumn(this.popupContainerEditCredentials, 2);
            this.popupContainerEditCredentials.Location = new System.Drawing.Point(210, 114);
            this.popupContainerEditCredentials.Margin = new System.Windows.Forms.Padding(2);
            this.popupContainerEditCredentials.Name = "popupContainerEditCredentials";
            this.popupContainerEditCredentials.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel2.SetRow(this.popupContainerEditCredentials, 4);
            this.popupContainerEditCredentials.Size = new System.Drawing.Size(396, 20);
            this.popupContainerEditCredentials.TabIndex = 7;
            // 
            // popupContainerEditConnections
            // 
            this.tablePanel2.SetColumn(this.popupContainerEditConnections, 2);
            this.popupContainerEditConnections.Location = new System.Drawing.Point(210, 88);
            this.popupContainerEditConnections.Margin = new System.Windows.Forms.Padding(2);
            this.popupContainerEditConnections.Name = "popupContainerEditConnections";
            this.popupContainerEditConnections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel2.SetRow(this.popupContainerEditConnections, 3);
            this.popupContainerEditConnections.Size = new System.Drawing.Size(396, 20);
            this.popupContainerEditConnections.TabIndex = 6;
            // 
            // labelDestApplications
            // 
            this.tablePanel2.SetColumn(this.labelDestApplications, 1);
            this.labelDestApplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestApplications.Location = new System.Drawing.Point(26, 139);
            this.labelDestApplications.Margin = new System.Windows.Forms.Padding(2);
            this.labelDestApplications.Name = "labelDestApplications";
            this.tablePanel2.SetRow(this.labelDestApplications, 5);
            this.labelDestApplications.Size = new System.Drawing.Size(180, 22);
            this.labelDestApplications.TabIndex = 5;
            this.labelDestApplications.Text = "Apps";
            // 
            // labelDestCredentials
            // 
            this.tablePanel2.SetColumn(this.labelDestCredentials, 1);
            this.labelDestCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestCredentials.Location = new System.Drawing.Point(26, 113);
            this.labelDestCredentials.Margin = new System.Windows.Forms.Padding(2);
            this.labelDestCredentials.Name = "labelDestCredentials";
            this.tablePanel2.SetRow(this.labelDestCredentials, 4);
            this.labelDestCredentials.Size = new System.Drawing.Size(180, 22);
            this.labelDestCredentials.TabIndex = 4;
            this.labelDestCredentials.Text = "Creds";
            // 
            // labelDestConnections
            // 
            this.tablePanel2.SetColumn(this.labelDestConnections, 1);
            this.labelDestConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestConnections.Location = new System.Drawing.Point(26, 87);
            this.labelDestConnections.Margin = new System.Windows.Forms.Padding(2);
            this.labelDestConnections.Name = "labelDestConnections";
            this.tablePanel2.SetRow(this.labelDestConnections, 3);
            this.labelDestConnections.Size = new System.Drawing.Size(180, 22);
            this.labelDestConnections.TabIndex = 3;
            this.labelDestConnections.Text = "Conns";
            // 
            // labelDestination
            // 
            this.tablePanel2.SetColumn(this.labelDestination, 0);
            this.tablePanel2.SetColumnSpan(this.labelDestination, 3);
            this.labelDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestination.Location = new System.Drawing.Point(2, 61);
            this.labelDestination.Margin = new System.Windows.Forms.Padding(2);
            this.labelDestination.Name = "labelDestination";
            this.tablePanel2.SetRow(this.labelDestination, 2);
            this.labelDestination.Size = new System.Drawing.Size(604, 22);
            this.labelDestination.TabIndex = 2;
            this.labelDestination.Text = "Destination for objects that do not match a valid parent object";
            // 
            // buttonEditSource
            // 
            this.tablePanel2.SetColumn(this.buttonEditSource, 2);
            this.buttonEditSource.Location = new System.Drawing.Point(210, 6);
            this.buttonEditSource.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditSource.Name = "buttonEditSource";
            this.buttonEditSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel2.SetRow(this.buttonEditSource, 0);
            this.buttonEditSource.Size = new System.Drawing.Size(396, 20);
            this.buttonEditSource.TabIndex = 1;
            // 
            // labelSource
            // 
            this.tablePanel2.SetColumn(this.labelSource, 0);
            this.tablePanel2.SetColumnSpan(this.labelSource, 2);
            this.labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSource.Location = new System.Drawing.Point(2, 2);
            this.labelSource.Margin = new System.Windows.Forms.Padding(2);
            this.labelSource.Name = "labelSource";
            this.tablePanel2.SetRow(this.labelSource, 0);
            this.labelSource.Size = new System.Drawing.Size(204, 29);
            this.labelSource.TabIndex = 0;
            this.labelSource.Text = "Source file";
            // 
            // wizardPageAD
            // 
            this.wizardPageAD.Controls.Add(this.tablePanel3);
            this.wizardPageAD.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageAD.Name = "wizardPageAD";
            this.wizardPageAD.Size = new System.Drawing.Size(608, 246);
            // 
            // tablePanel3
            // 
            this.tablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 46.84F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 83.72F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 117.3333F)});
            this.tablePanel3.Controls.Add(this.listBoxADServer);
            this.tablePanel3.Controls.Add(this.simpleButtonRemoveFromList);
            this.tablePanel3.Controls.Add(this.simpleButtonAddFromList);
            this.tablePanel3.Controls.Add(this.labelAddRemoveServer);
            this.tablePanel3.Controls.Add(this.comboBoxEditADFieldMapping);
            this.tablePanel3.Controls.Add(this.popupContainerEditADRootConnection);
            this.tablePanel3.Controls.Add(this.labelADFieldMapping);
            this.tablePanel3.Controls.Add(this.labelADRootConnections);
            this.tablePanel3.Controls.Add(this.labelADRootInfo);
            this.tablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel3.Location = new System.Drawing.Point(0, 0);
            this.tablePanel3.Margin = new System.Windows.Forms.Padding(2);
            this.tablePanel3.Name = "tablePanel3";
            this.tablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel3.Size = new System.Drawing.Size(608, 246);
            this.tablePanel3.TabIndex = 0;
            // 
            // listBoxADServer
            // 
            this.tablePanel3.SetColumn(this.listBoxADServer, 1);
            this.tablePanel3.SetColumnSpan(this.listBoxADServer, 2);
            this.listBoxADServer.DisplayMember = "Text";
            this.listBoxADServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxADServer.Location = new System.Drawing.Point(26, 106);
            this.listBoxADServer.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxADServer.MultiColumn = true;
            this.listBoxADServer.Name = "listBoxADServer";
            this.tablePanel3.SetRow(this.listBoxADServer, 4);
            this.tablePanel3.SetRowSpan(this.listBoxADServer, 3);
            this.listBoxADServer.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxADServer.Size = new System.Drawing.Size(462, 138);
            this.listBoxADServer.TabIndex = 8;
            this.listBoxADServer.ValueMember = "Id";
            this.listBoxADServer.SelectedIndexChanged += new System.EventHandler(this.listBoxADServer_SelectedIndexChanged);
            // 
            // simpleButtonRemoveFromList
            // 
            this.tablePanel3.SetColumn(this.simpleButtonRemoveFromList, 3);
            this.simpleButtonRemoveFromList.Location = new System.Drawing.Point(493, 132);
            this.simpleButtonRemoveFromList.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonRemoveFromList.Name = "simpleButtonRemoveFromList";
            this.tablePanel3.SetRow(this.simpleButtonRemoveFromList, 5);
            this.simpleButtonRemoveFromList.Size = new System.Drawing.Size(113, 22);
            this.simpleButtonRemoveFromList.TabIndex = 7;
            this.simpleButtonRemoveFromList.Text = "Remove";
            this.simpleButtonRemoveFromList.Click += new System.EventHandler(this.simpleButtonRemoveFromList_Click);
            // 
            // simpleButtonAddFromList
            // 
            this.tablePanel3.SetColumn(this.simpleButtonAddFromList, 3);
            this.simpleButtonAddFromList.Location = new System.Drawing.Point(493, 106);
            this.simpleButtonAddFromList.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonAddFromList.Name = "simpleButtonAddFromList";
            this.tablePanel3.SetRow(this.simpleButtonAddFromList, 4);
            this.simpleButtonAddFromList.Size = new System.Drawing.Size(113, 22);
            this.simpleButtonAddFromList.TabIndex = 6;
            this.simpleButtonAddFromList.Text = "Add";
            this.simpleButtonAddFromList.Click += new System.EventHandler(this.simpleButtonAddFromList_Click);
            // 
            // labelAddRemoveServer
            // 
            this.tablePanel3.SetColumn(this.labelAddRemoveServer, 0);
            this.tablePanel3.SetColumnSpan(this.labelAddRemoveServer, 4);
            this.labelAddRemoveServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAddRemoveServer.Location = new System.Drawing.Point(2, 80);
            this.labelAddRemoveServer.Margin = new System.Windows.Forms.Padding(2);
            this.labelAddRemoveServer.Name = "labelAddRemoveServer";
            this.tablePanel3.SetRow(this.labelAddRemoveServer, 3);
            this.labelAddRemoveServer.Size = new System.Drawing.Size(604, 22);
            this.labelAddRemoveServer.TabIndex = 5;
            this.labelAddRemoveServer.Text = "Add/remove servers to import";
            // 
            // comboBoxEditADFieldMapping
            // 
            this.tablePanel3.SetColumn(this.comboBoxEditADFieldMapping, 2);
            this.tablePanel3.SetColumnSpan(this.comboBoxEditADFieldMapping, 2);
            this.comboBoxEditADFieldMapping.Location = new System.Drawing.Point(193, 55);
            this.comboBoxEditADFieldMapping.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditADFieldMapping.Name = "comboBoxEditADFieldMapping";
            this.comboBoxEditADFieldMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditADFieldMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel3.SetRow(this.comboBoxEditADFieldMapping, 2);
            this.comboBoxEditADFieldMapping.Size = new System.Drawing.Size(413, 20);
            this.comboBoxEditADFieldMapping.TabIndex = 4;
            // 
            // popupContainerEditADRootConnection
            // 
            this.tablePanel3.SetColumn(this.popupContainerEditADRootConnection, 2);
            this.tablePanel3.SetColumnSpan(this.popupContainerEditADRootConnection, 2);
            this.popupContainerEditADRootConnection.Location = new System.Drawing.Point(193, 29);
            this.popupContainerEditADRootConnection.Margin = new System.Windows.Forms.Padding(2);
            this.popupContainerEditADRootConnection.Name = "popupContainerEditADRootConnection";
            this.popupContainerEditADRootConnection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel3.SetRow(this.popupContainerEditADRootConnection, 1);
            this.popupContainerEditADRootConnection.Size = new System.Drawing.Size(413, 20);
            this.popupContainerEditADRootConnection.TabIndex = 3;
            // 
            // labelADFieldMapping
            // 
            this.tablePanel3.SetColumn(this.labelADFieldMapping, 1);
            this.labelADFieldMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelADFieldMapping.Location = new System.Drawing.Point(26, 54);
            this.labelADFieldMapping.Margin = new System.Windows.Forms.Padding(2);
            this.labelADFieldMapping.Name = "labelADFieldMapping";
            this.tablePanel3.SetRow(this.labelADFieldMapping, 2);
            this.labelADFieldMapping.Size = new System.Drawing.Size(163, 22);
            this.labelADFieldMapping.TabIndex = 2;
            this.labelADFieldMapping.Text = "Field Mapping";
            // 
            // labelADRootConnections
            // 
            this.tablePanel3.SetColumn(this.labelADRootConnections, 1);
            this.labelADRootConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelADRootConnections.Location = new System.Drawing.Point(26, 28);
            this.labelADRootConnections.Margin = new System.Windows.Forms.Padding(2);
            this.labelADRootConnections.Name = "labelADRootConnections";
            this.tablePanel3.SetRow(this.labelADRootConnections, 1);
            this.labelADRootConnections.Size = new System.Drawing.Size(163, 22);
            this.labelADRootConnections.TabIndex = 1;
            this.labelADRootConnections.Text = "Connections";
            // 
            // labelADRootInfo
            // 
            this.tablePanel3.SetColumn(this.labelADRootInfo, 0);
            this.tablePanel3.SetColumnSpan(this.labelADRootInfo, 4);
            this.labelADRootInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelADRootInfo.Location = new System.Drawing.Point(2, 2);
            this.labelADRootInfo.Margin = new System.Windows.Forms.Padding(2);
            this.labelADRootInfo.Name = "labelADRootInfo";
            this.tablePanel3.SetRow(this.labelADRootInfo, 0);
            this.labelADRootInfo.Size = new System.Drawing.Size(604, 22);
            this.labelADRootInfo.TabIndex = 0;
            this.labelADRootInfo.Text = "Destination for objects that do not match a valid parent object";
            // 
            // wizardPageRdeSelectItems
            // 
            this.wizardPageRdeSelectItems.Controls.Add(this.treeList1);
            this.wizardPageRdeSelectItems.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageRdeSelectItems.Name = "wizardPageRdeSelectItems";
            this.wizardPageRdeSelectItems.Size = new System.Drawing.Size(608, 246);
            // 
            // treeList1
            // 
            this.treeList1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeList1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.treeList1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.treeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.FixedLineWidth = 1;
            this.treeList1.HorzScrollStep = 2;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Margin = new System.Windows.Forms.Padding(2);
            this.treeList1.MinWidth = 16;
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeList1.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            this.treeList1.Size = new System.Drawing.Size(608, 246);
            this.treeList1.TabIndex = 2;
            this.treeList1.TreeLevelWidth = 12;
            // 
            // wizardPageStatus
            // 
            this.wizardPageStatus.Controls.Add(this.gridControlStatus);
            this.wizardPageStatus.Controls.Add(this.labelCurrentAction);
            this.wizardPageStatus.Margin = new System.Windows.Forms.Padding(2);
            this.wizardPageStatus.Name = "wizardPageStatus";
            this.wizardPageStatus.Size = new System.Drawing.Size(608, 246);
            // 
            // gridControlStatus
            // 
            this.gridControlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStatus.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.gridControlStatus.Location = new System.Drawing.Point(0, 37);
            this.gridControlStatus.MainView = this.gridView1;
            this.gridControlStatus.Margin = new System.Windows.Forms.Padding(2);
            this.gridControlStatus.Name = "gridControlStatus";
            this.gridControlStatus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemImageComboBox1});
            this.gridControlStatus.Size = new System.Drawing.Size(608, 209);
            this.gridControlStatus.TabIndex = 1;
            this.gridControlStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnStatus,
            this.gridColumnAction,
            this.gridColumnDetails});
            this.gridView1.DetailHeight = 227;
            this.gridView1.GridControl = this.gridControlStatus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnStatus
            // 
            this.gridColumnStatus.AppearanceCell.Options.UseImage = true;
            this.gridColumnStatus.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColumnStatus.FieldName = "CurrentStatus";
            this.gridColumnStatus.Name = "gridColumnStatus";
            this.gridColumnStatus.OptionsColumn.AllowEdit = false;
            this.gridColumnStatus.Visible = true;
            this.gridColumnStatus.VisibleIndex = 0;
            this.gridColumnStatus.Width = 45;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "2", 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "3", 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "4", 4)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.svgImageCollectionStatus;
            this.repositoryItemImageComboBox1.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.None;
            // 
            // gridColumnAction
            // 
            this.gridColumnAction.Caption = "Action";
            this.gridColumnAction.FieldName = "Action";
            this.gridColumnAction.Name = "gridColumnAction";
            this.gridColumnAction.OptionsColumn.AllowEdit = false;
            this.gridColumnAction.Visible = true;
            this.gridColumnAction.VisibleIndex = 1;
            this.gridColumnAction.Width = 330;
            // 
            // gridColumnDetails
            // 
            this.gridColumnDetails.Caption = "Details";
            this.gridColumnDetails.FieldName = "Details";
            this.gridColumnDetails.Name = "gridColumnDetails";
            this.gridColumnDetails.OptionsColumn.AllowEdit = false;
            this.gridColumnDetails.Visible = true;
            this.gridColumnDetails.VisibleIndex = 2;
            this.gridColumnDetails.Width = 208;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // labelCurrentAction
            // 
            this.labelCurrentAction.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelCurrentAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCurrentAction.Location = new System.Drawing.Point(0, 0);
            this.labelCurrentAction.Margin = new System.Windows.Forms.Padding(2);
            this.labelCurrentAction.Name = "labelCurrentAction";
            this.labelCurrentAction.Size = new System.Drawing.Size(608, 37);
            this.labelCurrentAction.TabIndex = 0;
            this.labelCurrentAction.Text = "CurrentAction";
            // 
            // backgroundWorkerImportRDE
            // 
            this.backgroundWorkerImportRDE.WorkerReportsProgress = true;
            this.backgroundWorkerImportRDE.WorkerSupportsCancellation = true;
            // 
            // backgroundWorkerImportCSV
            // 
            this.backgroundWorkerImportCSV.WorkerReportsProgress = true;
            this.backgroundWorkerImportCSV.WorkerSupportsCancellation = true;
            // 
            // backgroundWorkerAD
            // 
            this.backgroundWorkerAD.WorkerReportsProgress = true;
            this.backgroundWorkerAD.WorkerSupportsCancellation = true;
            // 
            // backgroundWorkerRdp
            // 
            this.backgroundWorkerRdp.WorkerReportsProgress = true;
            this.backgroundWorkerRdp.WorkerSupportsCancellation = true;
            // 
            // labelControlPassword
            // 
            this.tablePanel2.SetColumn(this.labelControlPassword, 0);
            this.tablePanel2.SetColumnSpan(this.labelControlPassword, 2);
            this.labelControlPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPassword.Location = new System.Drawing.Point(2, 35);
            this.labelControlPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlPassword.Name = "labelControlPassword";
            this.tablePanel2.SetRow(this.labelControlPassword, 1);
            this.labelControlPassword.Size = new System.Drawing.Size(204, 22);
            this.labelControlPassword.TabIndex = 11;
            this.labelControlPassword.Text = "Password";
            // 
            // textEditPassword
            // 
            this.tablePanel2.SetColumn(this.textEditPassword, 2);
            this.textEditPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditPassword.Location = new System.Drawing.Point(211, 36);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.UseSystemPasswordChar = true;
            this.tablePanel2.SetRow(this.textEditPassword, 1);
            this.textEditPassword.Size = new System.Drawing.Size(394, 20);
            this.textEditPassword.TabIndex = 12;
            // 
            // ImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 389);
            this.Controls.Add(this.wizardControl1);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportWizard";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageSelectAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAction.Properties)).EndInit();
            this.wizardPageRdp.ResumeLayout(false);
            this.wizardPageRdp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxRdpFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditRDPRootConnection.Properties)).EndInit();
            this.wizardPageRdpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSaveRdpSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpGateway.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpPrograms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpResources.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpExperience.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRdpDisplay.Properties)).EndInit();
            this.wizardPageSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.tablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOverwrite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSyncIgnoreAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditApplications.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditConnections.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSource.Properties)).EndInit();
            this.wizardPageAD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel3)).EndInit();
            this.tablePanel3.ResumeLayout(false);
            this.tablePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxADServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditADFieldMapping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditADRootConnection.Properties)).EndInit();
            this.wizardPageRdeSelectItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.wizardPageStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectAction;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageRdp;
        private DevExpress.XtraWizard.WizardPage wizardPageRdpOptions;
        private DevExpress.XtraWizard.WizardPage wizardPageSource;
        private DevExpress.XtraWizard.WizardPage wizardPageAD;
        private DevExpress.XtraWizard.WizardPage wizardPageRdeSelectItems;
        private DevExpress.XtraWizard.WizardPage wizardPageStatus;
        private DevExpress.XtraEditors.RadioGroup radioGroupAction;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditRDPRootConnection;
        private DevExpress.XtraEditors.LabelControl labelRdpDestination;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveRdpFile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddRdpFile;
        private DevExpress.XtraEditors.ListBoxControl listBoxRdpFiles;
        private DevExpress.XtraEditors.LabelControl labelRdpListOfFiles;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpGateway;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpPrograms;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpResources;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpExperience;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpConnection;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpCredentials;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRdpDisplay;
        private DevExpress.XtraEditors.LabelControl labelRdpGateway;
        private DevExpress.XtraEditors.LabelControl labelRdpPrograms;
        private DevExpress.XtraEditors.LabelControl labelRdpResources;
        private DevExpress.XtraEditors.LabelControl labelRdpExperience;
        private DevExpress.XtraEditors.LabelControl labelRdpConnection;
        private DevExpress.XtraEditors.LabelControl labelRdpCredentials;
        private DevExpress.XtraEditors.LabelControl labelRdpDisplay;
        private DevExpress.XtraEditors.LabelControl labelRdpChooseImportOptions;
        private DevExpress.XtraEditors.CheckEdit checkEditSaveRdpSettings;
        private DevExpress.Utils.Layout.TablePanel tablePanel2;
        private DevExpress.XtraEditors.LabelControl labelSource;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSource;
        private DevExpress.XtraEditors.LabelControl labelDestination;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditApplications;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCredentials;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditConnections;
        private DevExpress.XtraEditors.LabelControl labelDestApplications;
        private DevExpress.XtraEditors.LabelControl labelDestCredentials;
        private DevExpress.XtraEditors.LabelControl labelDestConnections;
        private DevExpress.XtraEditors.RadioGroup radioGroupSyncIgnoreAction;
        private DevExpress.XtraEditors.CheckEdit checkEditOverwrite;
        private DevExpress.Utils.Layout.TablePanel tablePanel3;
        private DevExpress.XtraEditors.LabelControl labelADRootInfo;
        private DevExpress.XtraEditors.LabelControl labelADFieldMapping;
        private DevExpress.XtraEditors.LabelControl labelADRootConnections;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditADFieldMapping;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditADRootConnection;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveFromList;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddFromList;
        private DevExpress.XtraEditors.LabelControl labelAddRemoveServer;
        private DevExpress.XtraEditors.ListBoxControl listBoxADServer;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraGrid.GridControl gridControlStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelCurrentAction;
        private System.ComponentModel.BackgroundWorker backgroundWorkerImportRDE;
        private System.ComponentModel.BackgroundWorker backgroundWorkerImportCSV;
        private System.ComponentModel.BackgroundWorker backgroundWorkerAD;
        private System.ComponentModel.BackgroundWorker backgroundWorkerRdp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAction;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetails;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionStatus;
        private DevExpress.XtraEditors.LabelControl labelControlPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
    }
}
