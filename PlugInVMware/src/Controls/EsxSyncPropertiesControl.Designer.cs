namespace PlugInVMware.Controls
{
    partial class EsxSyncPropertiesControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            this.textEditHost = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditMapping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCustom1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCustom2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCustom3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditSyncType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCompare = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditFlat = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIgnoreStructure = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            this.checkEditMultiEditStructure = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMultiEditFlat = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMultiEditCompare = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMultiEditCustom3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMultiEditCustom2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMultiEditCustom1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelCompareField = new DevExpress.XtraEditors.LabelControl();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.labelSyncType = new DevExpress.XtraEditors.LabelControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelCustom3 = new DevExpress.XtraEditors.LabelControl();
            this.labelCustom2 = new DevExpress.XtraEditors.LabelControl();
            this.labelCustom1 = new DevExpress.XtraEditors.LabelControl();
            this.labelProtocol = new DevExpress.XtraEditors.LabelControl();
            this.labelNameMapping = new DevExpress.XtraEditors.LabelControl();
            this.labelFieldMapping = new DevExpress.XtraEditors.LabelControl();
            this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
            this.labelHost = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMapping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSyncType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreStructure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditStructure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCompare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.73F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60.97F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 56.3F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.textEditHost);
            this.tablePanel1.Controls.Add(this.comboBoxEditMapping);
            this.tablePanel1.Controls.Add(this.comboBoxEditProtocol);
            this.tablePanel1.Controls.Add(this.comboBoxEditCustom1);
            this.tablePanel1.Controls.Add(this.comboBoxEditCustom2);
            this.tablePanel1.Controls.Add(this.comboBoxEditCustom3);
            this.tablePanel1.Controls.Add(this.comboBoxEditSyncType);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.comboBoxEditCompare);
            this.tablePanel1.Controls.Add(this.checkEditFlat);
            this.tablePanel1.Controls.Add(this.checkEditIgnoreStructure);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.checkEditMultiEditStructure);
            this.tablePanel1.Controls.Add(this.checkEditMultiEditFlat);
            this.tablePanel1.Controls.Add(this.checkEditMultiEditCompare);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEditMultiEditCustom3);
            this.tablePanel1.Controls.Add(this.checkEditMultiEditCustom2);
            this.tablePanel1.Controls.Add(this.checkEditMultiEditCustom1);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelCompareField);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelSyncType);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.labelCustom3);
            this.tablePanel1.Controls.Add(this.labelCustom2);
            this.tablePanel1.Controls.Add(this.labelCustom1);
            this.tablePanel1.Controls.Add(this.labelProtocol);
            this.tablePanel1.Controls.Add(this.labelNameMapping);
            this.tablePanel1.Controls.Add(this.labelFieldMapping);
            this.tablePanel1.Controls.Add(this.labelCredentials);
            this.tablePanel1.Controls.Add(this.labelHost);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(663, 598);
            this.tablePanel1.TabIndex = 0;
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupContainerEditCreds.Location = new System.Drawing.Point(177, 62);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(459, 20);
            this.popupContainerEditCreds.TabIndex = 6;
            // 
            // textEditHost
            // 
            this.tablePanel1.SetColumn(this.textEditHost, 2);
            this.tablePanel1.SetColumnSpan(this.textEditHost, 2);
            this.textEditHost.Location = new System.Drawing.Point(177, 36);
            this.textEditHost.Name = "textEditHost";
            this.tablePanel1.SetRow(this.textEditHost, 1);
            this.textEditHost.Size = new System.Drawing.Size(459, 20);
            this.textEditHost.TabIndex = 3;
            // 
            // comboBoxEditMapping
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditMapping, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditMapping, 2);
            this.comboBoxEditMapping.Location = new System.Drawing.Point(177, 121);
            this.comboBoxEditMapping.Name = "comboBoxEditMapping";
            this.comboBoxEditMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditMapping, 4);
            this.comboBoxEditMapping.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditMapping.TabIndex = 10;
            // 
            // comboBoxEditProtocol
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditProtocol, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditProtocol, 2);
            this.comboBoxEditProtocol.Location = new System.Drawing.Point(177, 147);
            this.comboBoxEditProtocol.Name = "comboBoxEditProtocol";
            this.comboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditProtocol, 5);
            this.comboBoxEditProtocol.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditProtocol.TabIndex = 13;
            // 
            // comboBoxEditCustom1
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCustom1, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCustom1, 2);
            this.comboBoxEditCustom1.Location = new System.Drawing.Point(177, 173);
            this.comboBoxEditCustom1.Name = "comboBoxEditCustom1";
            this.comboBoxEditCustom1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCustom1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCustom1, 6);
            this.comboBoxEditCustom1.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditCustom1.TabIndex = 16;
            // 
            // comboBoxEditCustom2
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCustom2, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCustom2, 2);
            this.comboBoxEditCustom2.Location = new System.Drawing.Point(177, 199);
            this.comboBoxEditCustom2.Name = "comboBoxEditCustom2";
            this.comboBoxEditCustom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCustom2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCustom2, 7);
            this.comboBoxEditCustom2.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditCustom2.TabIndex = 19;
            // 
            // comboBoxEditCustom3
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCustom3, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCustom3, 2);
            this.comboBoxEditCustom3.Location = new System.Drawing.Point(177, 225);
            this.comboBoxEditCustom3.Name = "comboBoxEditCustom3";
            this.comboBoxEditCustom3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCustom3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCustom3, 8);
            this.comboBoxEditCustom3.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditCustom3.TabIndex = 22;
            // 
            // comboBoxEditSyncType
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditSyncType, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditSyncType, 2);
            this.comboBoxEditSyncType.Location = new System.Drawing.Point(177, 284);
            this.comboBoxEditSyncType.Name = "comboBoxEditSyncType";
            this.comboBoxEditSyncType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditSyncType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditSyncType, 10);
            this.comboBoxEditSyncType.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditSyncType.TabIndex = 26;
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(177, 310);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 11);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 29;
            // 
            // comboBoxEditCompare
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCompare, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCompare, 2);
            this.comboBoxEditCompare.Location = new System.Drawing.Point(177, 336);
            this.comboBoxEditCompare.Name = "comboBoxEditCompare";
            this.comboBoxEditCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCompare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCompare, 12);
            this.comboBoxEditCompare.Size = new System.Drawing.Size(459, 20);
            this.comboBoxEditCompare.TabIndex = 32;
            // 
            // checkEditFlat
            // 
            this.tablePanel1.SetColumn(this.checkEditFlat, 2);
            this.tablePanel1.SetColumnSpan(this.checkEditFlat, 2);
            this.checkEditFlat.Location = new System.Drawing.Point(177, 362);
            this.checkEditFlat.Name = "checkEditFlat";
            this.checkEditFlat.Properties.Caption = "Flat sync";
            this.tablePanel1.SetRow(this.checkEditFlat, 13);
            this.checkEditFlat.Size = new System.Drawing.Size(459, 20);
            this.checkEditFlat.TabIndex = 34;
            this.checkEditFlat.CheckedChanged += new System.EventHandler(this.checkEditFlat_CheckedChanged);
            // 
            // checkEditIgnoreStructure
            // 
            this.tablePanel1.SetColumn(this.checkEditIgnoreStructure, 2);
            this.tablePanel1.SetColumnSpan(this.checkEditIgnoreStructure, 2);
            this.checkEditIgnoreStructure.Location = new System.Drawing.Point(177, 388);
            this.checkEditIgnoreStructure.Name = "checkEditIgnoreStructure";
            this.checkEditIgnoreStructure.Properties.Caption = "Ignore destination Structure";
            this.tablePanel1.SetRow(this.checkEditIgnoreStructure, 14);
            this.checkEditIgnoreStructure.Size = new System.Drawing.Size(459, 20);
            this.checkEditIgnoreStructure.TabIndex = 36;
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(419, 414);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 15);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(217, 20);
            this.simpleButtonCommandLine.TabIndex = 38;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Location = new System.Drawing.Point(177, 414);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 15);
            this.simpleButtonSync.Size = new System.Drawing.Size(236, 20);
            this.simpleButtonSync.TabIndex = 37;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // labelLastSync
            // 
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.tablePanel1.SetColumnSpan(this.labelLastSync, 2);
            this.labelLastSync.Location = new System.Drawing.Point(177, 443);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 16);
            this.labelLastSync.Size = new System.Drawing.Size(45, 13);
            this.labelLastSync.TabIndex = 39;
            this.labelLastSync.Text = "Last sync";
            // 
            // checkEditMultiEditStructure
            // 
            this.tablePanel1.SetColumn(this.checkEditMultiEditStructure, 0);
            this.checkEditMultiEditStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditMultiEditStructure.Location = new System.Drawing.Point(3, 388);
            this.checkEditMultiEditStructure.Name = "checkEditMultiEditStructure";
            this.checkEditMultiEditStructure.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEditMultiEditStructure.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMultiEditStructure.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEditMultiEditStructure, 14);
            this.checkEditMultiEditStructure.Size = new System.Drawing.Size(18, 20);
            this.checkEditMultiEditStructure.TabIndex = 35;
            this.checkEditMultiEditStructure.Tag = "MultiEdit:VMIncludeFolderStructure";
            this.checkEditMultiEditStructure.Visible = false;
            // 
            // checkEditMultiEditFlat
            // 
            this.tablePanel1.SetColumn(this.checkEditMultiEditFlat, 0);
            this.checkEditMultiEditFlat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditMultiEditFlat.Location = new System.Drawing.Point(3, 362);
            this.checkEditMultiEditFlat.Name = "checkEditMultiEditFlat";
            this.checkEditMultiEditFlat.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEditMultiEditFlat.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMultiEditFlat.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEditMultiEditFlat, 13);
            this.checkEditMultiEditFlat.Size = new System.Drawing.Size(18, 20);
            this.checkEditMultiEditFlat.TabIndex = 33;
            this.checkEditMultiEditFlat.Tag = "MultiEdit:VMFlatSync";
            this.checkEditMultiEditFlat.Visible = false;
            // 
            // checkEditMultiEditCompare
            // 
            this.tablePanel1.SetColumn(this.checkEditMultiEditCompare, 0);
            this.checkEditMultiEditCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditMultiEditCompare.Location = new System.Drawing.Point(3, 336);
            this.checkEditMultiEditCompare.Name = "checkEditMultiEditCompare";
            this.checkEditMultiEditCompare.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEditMultiEditCompare.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMultiEditCompare.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEditMultiEditCompare, 12);
            this.checkEditMultiEditCompare.Size = new System.Drawing.Size(18, 20);
            this.checkEditMultiEditCompare.TabIndex = 30;
            this.checkEditMultiEditCompare.Tag = "MultiEdit:VMCompareField";
            this.checkEditMultiEditCompare.Visible = false;
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(3, 310);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 11);
            this.checkEdit9.Size = new System.Drawing.Size(18, 20);
            this.checkEdit9.TabIndex = 27;
            this.checkEdit9.Tag = "MultiEdit:VMDeleteObjects";
            this.checkEdit9.Visible = false;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 284);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 10);
            this.checkEdit8.Size = new System.Drawing.Size(18, 20);
            this.checkEdit8.TabIndex = 24;
            this.checkEdit8.Tag = "MultiEdit:VMType";
            this.checkEdit8.Visible = false;
            // 
            // checkEditMultiEditCustom3
            // 
            this.tablePanel1.SetColumn(this.checkEditMultiEditCustom3, 0);
            this.checkEditMultiEditCustom3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditMultiEditCustom3.Location = new System.Drawing.Point(3, 225);
            this.checkEditMultiEditCustom3.Name = "checkEditMultiEditCustom3";
            this.checkEditMultiEditCustom3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEditMultiEditCustom3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMultiEditCustom3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEditMultiEditCustom3, 8);
            this.checkEditMultiEditCustom3.Size = new System.Drawing.Size(18, 20);
            this.checkEditMultiEditCustom3.TabIndex = 20;
            this.checkEditMultiEditCustom3.Tag = "MultiEdit:VMCustom3";
            this.checkEditMultiEditCustom3.Visible = false;
            // 
            // checkEditMultiEditCustom2
            // 
            this.tablePanel1.SetColumn(this.checkEditMultiEditCustom2, 0);
            this.checkEditMultiEditCustom2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditMultiEditCustom2.Location = new System.Drawing.Point(3, 199);
            this.checkEditMultiEditCustom2.Name = "checkEditMultiEditCustom2";
            this.checkEditMultiEditCustom2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEditMultiEditCustom2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMultiEditCustom2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEditMultiEditCustom2, 7);
            this.checkEditMultiEditCustom2.Size = new System.Drawing.Size(18, 20);
            this.checkEditMultiEditCustom2.TabIndex = 17;
            this.checkEditMultiEditCustom2.Tag = "MultiEdit:VMCustom2";
            this.checkEditMultiEditCustom2.Visible = false;
            // 
            // checkEditMultiEditCustom1
            // 
            this.tablePanel1.SetColumn(this.checkEditMultiEditCustom1, 0);
            this.checkEditMultiEditCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditMultiEditCustom1.Location = new System.Drawing.Point(3, 173);
            this.checkEditMultiEditCustom1.Name = "checkEditMultiEditCustom1";
            this.checkEditMultiEditCustom1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEditMultiEditCustom1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMultiEditCustom1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEditMultiEditCustom1, 6);
            this.checkEditMultiEditCustom1.Size = new System.Drawing.Size(18, 20);
            this.checkEditMultiEditCustom1.TabIndex = 14;
            this.checkEditMultiEditCustom1.Tag = "MultiEdit:VMCustom1";
            this.checkEditMultiEditCustom1.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 147);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 5);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 11;
            this.checkEdit4.Tag = "MultiEdit:VMProtocol";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 121);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 4);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 8;
            this.checkEdit3.Tag = "MultiEdit:VMNameMapping";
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
            this.checkEdit2.Tag = "MultiEdit:VMCredentials";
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
            this.checkEdit1.Tag = "MultiEdit:VMEsxHost";
            this.checkEdit1.Visible = false;
            // 
            // labelCompareField
            // 
            this.tablePanel1.SetColumn(this.labelCompareField, 1);
            this.labelCompareField.Location = new System.Drawing.Point(27, 339);
            this.labelCompareField.Name = "labelCompareField";
            this.tablePanel1.SetRow(this.labelCompareField, 12);
            this.labelCompareField.Size = new System.Drawing.Size(68, 13);
            this.labelCompareField.TabIndex = 31;
            this.labelCompareField.Text = "Compare Field";
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 313);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 11);
            this.labelDeleteObjects.Size = new System.Drawing.Size(71, 13);
            this.labelDeleteObjects.TabIndex = 28;
            this.labelDeleteObjects.Text = "Delete Objects";
            // 
            // labelSyncType
            // 
            this.tablePanel1.SetColumn(this.labelSyncType, 1);
            this.labelSyncType.Location = new System.Drawing.Point(27, 287);
            this.labelSyncType.Name = "labelSyncType";
            this.tablePanel1.SetRow(this.labelSyncType, 10);
            this.labelSyncType.Size = new System.Drawing.Size(24, 13);
            this.labelSyncType.TabIndex = 25;
            this.labelSyncType.Text = "Type";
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
            this.labelOptions.Location = new System.Drawing.Point(3, 251);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 9);
            this.labelOptions.Size = new System.Drawing.Size(633, 27);
            this.labelOptions.TabIndex = 23;
            this.labelOptions.Text = "Options";
            // 
            // labelCustom3
            // 
            this.tablePanel1.SetColumn(this.labelCustom3, 1);
            this.labelCustom3.Location = new System.Drawing.Point(27, 228);
            this.labelCustom3.Name = "labelCustom3";
            this.tablePanel1.SetRow(this.labelCustom3, 8);
            this.labelCustom3.Size = new System.Drawing.Size(42, 13);
            this.labelCustom3.TabIndex = 21;
            this.labelCustom3.Text = "Custom3";
            // 
            // labelCustom2
            // 
            this.tablePanel1.SetColumn(this.labelCustom2, 1);
            this.labelCustom2.Location = new System.Drawing.Point(27, 202);
            this.labelCustom2.Name = "labelCustom2";
            this.tablePanel1.SetRow(this.labelCustom2, 7);
            this.labelCustom2.Size = new System.Drawing.Size(42, 13);
            this.labelCustom2.TabIndex = 18;
            this.labelCustom2.Text = "Custom2";
            // 
            // labelCustom1
            // 
            this.tablePanel1.SetColumn(this.labelCustom1, 1);
            this.labelCustom1.Location = new System.Drawing.Point(27, 176);
            this.labelCustom1.Name = "labelCustom1";
            this.tablePanel1.SetRow(this.labelCustom1, 6);
            this.labelCustom1.Size = new System.Drawing.Size(42, 13);
            this.labelCustom1.TabIndex = 15;
            this.labelCustom1.Text = "Custom1";
            // 
            // labelProtocol
            // 
            this.tablePanel1.SetColumn(this.labelProtocol, 1);
            this.labelProtocol.Location = new System.Drawing.Point(27, 150);
            this.labelProtocol.Name = "labelProtocol";
            this.tablePanel1.SetRow(this.labelProtocol, 5);
            this.labelProtocol.Size = new System.Drawing.Size(39, 13);
            this.labelProtocol.TabIndex = 12;
            this.labelProtocol.Text = "Protocol";
            // 
            // labelNameMapping
            // 
            this.tablePanel1.SetColumn(this.labelNameMapping, 1);
            this.labelNameMapping.Location = new System.Drawing.Point(27, 124);
            this.labelNameMapping.Name = "labelNameMapping";
            this.tablePanel1.SetRow(this.labelNameMapping, 4);
            this.labelNameMapping.Size = new System.Drawing.Size(27, 13);
            this.labelNameMapping.TabIndex = 9;
            this.labelNameMapping.Tag = "";
            this.labelNameMapping.Text = "Name";
            // 
            // labelFieldMapping
            // 
            this.labelFieldMapping.Appearance.FontSizeDelta = 1;
            this.labelFieldMapping.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelFieldMapping.Appearance.Options.UseFont = true;
            this.labelFieldMapping.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelFieldMapping, 0);
            this.tablePanel1.SetColumnSpan(this.labelFieldMapping, 4);
            this.labelFieldMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFieldMapping.Location = new System.Drawing.Point(3, 88);
            this.labelFieldMapping.Name = "labelFieldMapping";
            this.tablePanel1.SetRow(this.labelFieldMapping, 3);
            this.labelFieldMapping.Size = new System.Drawing.Size(633, 27);
            this.labelFieldMapping.TabIndex = 7;
            this.labelFieldMapping.Text = "Field Mapping";
            // 
            // labelCredentials
            // 
            this.tablePanel1.SetColumn(this.labelCredentials, 1);
            this.labelCredentials.Location = new System.Drawing.Point(27, 65);
            this.labelCredentials.Name = "labelCredentials";
            this.tablePanel1.SetRow(this.labelCredentials, 2);
            this.labelCredentials.Size = new System.Drawing.Size(54, 13);
            this.labelCredentials.TabIndex = 5;
            this.labelCredentials.Text = "Credentials";
            // 
            // labelHost
            // 
            this.tablePanel1.SetColumn(this.labelHost, 1);
            this.labelHost.Location = new System.Drawing.Point(27, 39);
            this.labelHost.Name = "labelHost";
            this.tablePanel1.SetRow(this.labelHost, 1);
            this.labelHost.Size = new System.Drawing.Size(22, 13);
            this.labelHost.TabIndex = 2;
            this.labelHost.Text = "Host";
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
            this.labelGeneral.Size = new System.Drawing.Size(633, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 466);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 17);
            this.checkEdit5.Size = new System.Drawing.Size(18, 20);
            this.checkEdit5.TabIndex = 40;
            this.checkEdit5.Tag = "MultiEdit:Dummy";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 440);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 16);
            this.checkEdit6.Size = new System.Drawing.Size(18, 20);
            this.checkEdit6.TabIndex = 41;
            this.checkEdit6.Tag = "MultiEdit:Dummy";
            this.checkEdit6.Visible = false;
            // 
            // EsxSyncPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "EsxSyncPropertiesControl";
            this.Size = new System.Drawing.Size(663, 598);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMapping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCustom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSyncType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreStructure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditStructure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCompare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditCustom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditHost;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMapping;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProtocol;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCustom3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSyncType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCompare;
        private DevExpress.XtraEditors.CheckEdit checkEditFlat;
        private DevExpress.XtraEditors.CheckEdit checkEditIgnoreStructure;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditStructure;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditFlat;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCompare;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCustom3;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCustom2;
        private DevExpress.XtraEditors.CheckEdit checkEditMultiEditCustom1;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelCompareField;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelSyncType;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelCustom3;
        private DevExpress.XtraEditors.LabelControl labelCustom2;
        private DevExpress.XtraEditors.LabelControl labelCustom1;
        private DevExpress.XtraEditors.LabelControl labelProtocol;
        private DevExpress.XtraEditors.LabelControl labelNameMapping;
        private DevExpress.XtraEditors.LabelControl labelFieldMapping;
        private DevExpress.XtraEditors.LabelControl labelCredentials;
        private DevExpress.XtraEditors.LabelControl labelHost;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
    }
}
