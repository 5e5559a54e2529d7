namespace PlugInAzure.Controls
{
    partial class AzureSync
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditCacheUser = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditAuthType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlAuthType = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditResourceGroups = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditClientId = new DevExpress.XtraEditors.TextEdit();
            this.labelControlClientId = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.textEditTenantId = new DevExpress.XtraEditors.TextEdit();
            this.labelControlTenantId = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.textEditSubscriptionId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlLastSync = new DevExpress.XtraEditors.LabelControl();
            this.checkEditNoDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit21 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit20 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit15 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit14 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditIgnoreDestinationStructure = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFlat = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditCompare = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.labelCompareField = new DevExpress.XtraEditors.LabelControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelFieldMapping = new DevExpress.XtraEditors.LabelControl();
            this.labelResourceGroup = new DevExpress.XtraEditors.LabelControl();
            this.labelSubscription = new DevExpress.XtraEditors.LabelControl();
            this.labelSource = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCacheUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditResourceGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClientId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTenantId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubscriptionId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNoDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit20.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreDestinationStructure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompare.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.83F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 57.14F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60.03F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditCacheUser);
            this.tablePanel1.Controls.Add(this.comboBoxEditAuthType);
            this.tablePanel1.Controls.Add(this.labelControlAuthType);
            this.tablePanel1.Controls.Add(this.labelControlAuthentication);
            this.tablePanel1.Controls.Add(this.buttonEditResourceGroups);
            this.tablePanel1.Controls.Add(this.textEditClientId);
            this.tablePanel1.Controls.Add(this.labelControlClientId);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.textEditTenantId);
            this.tablePanel1.Controls.Add(this.labelControlTenantId);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.textEditSubscriptionId);
            this.tablePanel1.Controls.Add(this.labelControl1);
            this.tablePanel1.Controls.Add(this.checkEdit11);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.labelControlLastSync);
            this.tablePanel1.Controls.Add(this.checkEditNoDescription);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.checkEdit21);
            this.tablePanel1.Controls.Add(this.checkEdit20);
            this.tablePanel1.Controls.Add(this.checkEdit15);
            this.tablePanel1.Controls.Add(this.checkEdit14);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.checkEditIgnoreDestinationStructure);
            this.tablePanel1.Controls.Add(this.checkEditFlat);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.comboBoxEditCompare);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelCompareField);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.labelFieldMapping);
            this.tablePanel1.Controls.Add(this.labelResourceGroup);
            this.tablePanel1.Controls.Add(this.labelSubscription);
            this.tablePanel1.Controls.Add(this.labelSource);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(604, 739);
            this.tablePanel1.TabIndex = 0;
            // 
            // checkEditCacheUser
            // 
            this.tablePanel1.SetColumn(this.checkEditCacheUser, 2);
            this.tablePanel1.SetColumnSpan(this.checkEditCacheUser, 2);
            this.checkEditCacheUser.Enabled = false;
            this.checkEditCacheUser.Location = new System.Drawing.Point(163, 251);
            this.checkEditCacheUser.Name = "checkEditCacheUser";
            this.checkEditCacheUser.Properties.Caption = "Cache user data";
            this.tablePanel1.SetRow(this.checkEditCacheUser, 9);
            this.checkEditCacheUser.Size = new System.Drawing.Size(414, 20);
            this.checkEditCacheUser.TabIndex = 74;
            // 
            // comboBoxEditAuthType
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditAuthType, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditAuthType, 2);
            this.comboBoxEditAuthType.Location = new System.Drawing.Point(162, 225);
            this.comboBoxEditAuthType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditAuthType.Name = "comboBoxEditAuthType";
            this.comboBoxEditAuthType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAuthType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditAuthType, 8);
            this.comboBoxEditAuthType.Size = new System.Drawing.Size(416, 20);
            this.comboBoxEditAuthType.TabIndex = 73;
            // 
            // labelControlAuthType
            // 
            this.tablePanel1.SetColumn(this.labelControlAuthType, 1);
            this.labelControlAuthType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlAuthType.Location = new System.Drawing.Point(26, 224);
            this.labelControlAuthType.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlAuthType.Name = "labelControlAuthType";
            this.tablePanel1.SetRow(this.labelControlAuthType, 8);
            this.labelControlAuthType.Size = new System.Drawing.Size(132, 22);
            this.labelControlAuthType.TabIndex = 72;
            this.labelControlAuthType.Text = "Type";
            // 
            // labelControlAuthentication
            // 
            this.labelControlAuthentication.Appearance.FontSizeDelta = 1;
            this.labelControlAuthentication.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlAuthentication.Appearance.Options.UseFont = true;
            this.labelControlAuthentication.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelControlAuthentication, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlAuthentication, 4);
            this.labelControlAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlAuthentication.Location = new System.Drawing.Point(2, 198);
            this.labelControlAuthentication.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlAuthentication.Name = "labelControlAuthentication";
            this.tablePanel1.SetRow(this.labelControlAuthentication, 7);
            this.labelControlAuthentication.Size = new System.Drawing.Size(576, 22);
            this.labelControlAuthentication.TabIndex = 71;
            this.labelControlAuthentication.Text = "Authentication";
            // 
            // buttonEditResourceGroups
            // 
            this.tablePanel1.SetColumn(this.buttonEditResourceGroups, 2);
            this.tablePanel1.SetColumnSpan(this.buttonEditResourceGroups, 2);
            this.buttonEditResourceGroups.Location = new System.Drawing.Point(163, 114);
            this.buttonEditResourceGroups.Name = "buttonEditResourceGroups";
            this.buttonEditResourceGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditResourceGroups.Properties.ReadOnly = true;
            this.tablePanel1.SetRow(this.buttonEditResourceGroups, 4);
            this.buttonEditResourceGroups.Size = new System.Drawing.Size(414, 20);
            this.buttonEditResourceGroups.TabIndex = 70;
            // 
            // textEditClientId
            // 
            this.tablePanel1.SetColumn(this.textEditClientId, 2);
            this.tablePanel1.SetColumnSpan(this.textEditClientId, 2);
            this.textEditClientId.Location = new System.Drawing.Point(163, 88);
            this.textEditClientId.Name = "textEditClientId";
            this.tablePanel1.SetRow(this.textEditClientId, 3);
            this.textEditClientId.Size = new System.Drawing.Size(414, 20);
            this.textEditClientId.TabIndex = 69;
            // 
            // labelControlClientId
            // 
            this.tablePanel1.SetColumn(this.labelControlClientId, 1);
            this.labelControlClientId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlClientId.Location = new System.Drawing.Point(26, 87);
            this.labelControlClientId.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlClientId.Name = "labelControlClientId";
            this.tablePanel1.SetRow(this.labelControlClientId, 3);
            this.labelControlClientId.Size = new System.Drawing.Size(132, 22);
            this.labelControlClientId.TabIndex = 68;
            this.labelControlClientId.Text = "Client-Id";
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(2, 87);
            this.checkEdit3.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 3);
            this.checkEdit3.Size = new System.Drawing.Size(20, 22);
            this.checkEdit3.TabIndex = 67;
            this.checkEdit3.Tag = "MultiEdit:";
            this.checkEdit3.Visible = false;
            // 
            // textEditTenantId
            // 
            this.tablePanel1.SetColumn(this.textEditTenantId, 2);
            this.tablePanel1.SetColumnSpan(this.textEditTenantId, 2);
            this.textEditTenantId.Location = new System.Drawing.Point(163, 36);
            this.textEditTenantId.Name = "textEditTenantId";
            this.tablePanel1.SetRow(this.textEditTenantId, 1);
            this.textEditTenantId.Size = new System.Drawing.Size(414, 20);
            this.textEditTenantId.TabIndex = 66;
            this.textEditTenantId.EditValueChanged += new System.EventHandler(this.textEditTenantId_EditValueChanged);
            // 
            // labelControlTenantId
            // 
            this.tablePanel1.SetColumn(this.labelControlTenantId, 1);
            this.labelControlTenantId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlTenantId.Location = new System.Drawing.Point(26, 35);
            this.labelControlTenantId.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlTenantId.Name = "labelControlTenantId";
            this.tablePanel1.SetRow(this.labelControlTenantId, 1);
            this.labelControlTenantId.Size = new System.Drawing.Size(132, 22);
            this.labelControlTenantId.TabIndex = 65;
            this.labelControlTenantId.Text = "Tenant-Id";
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(2, 35);
            this.checkEdit2.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 1);
            this.checkEdit2.Size = new System.Drawing.Size(20, 22);
            this.checkEdit2.TabIndex = 64;
            this.checkEdit2.Tag = "MultiEdit:";
            this.checkEdit2.Visible = false;
            // 
            // textEditSubscriptionId
            // 
            this.tablePanel1.SetColumn(this.textEditSubscriptionId, 2);
            this.tablePanel1.SetColumnSpan(this.textEditSubscriptionId, 2);
            this.textEditSubscriptionId.Location = new System.Drawing.Point(163, 62);
            this.textEditSubscriptionId.Name = "textEditSubscriptionId";
            this.tablePanel1.SetRow(this.textEditSubscriptionId, 2);
            this.textEditSubscriptionId.Size = new System.Drawing.Size(414, 20);
            this.textEditSubscriptionId.TabIndex = 62;
            this.textEditSubscriptionId.EditValueChanged += new System.EventHandler(this.textEditSubscriptionId_EditValueChanged);
            // 
            // labelControl1
            // 
            this.tablePanel1.SetColumn(this.labelControl1, 2);
            this.labelControl1.Location = new System.Drawing.Point(163, 469);
            this.labelControl1.Name = "labelControl1";
            this.tablePanel1.SetRow(this.labelControl1, 17);
            this.labelControl1.Size = new System.Drawing.Size(0, 13);
            this.labelControl1.TabIndex = 61;
            // 
            // checkEdit11
            // 
            this.tablePanel1.SetColumn(this.checkEdit11, 0);
            this.checkEdit11.Location = new System.Drawing.Point(3, 466);
            this.checkEdit11.Name = "checkEdit11";
            this.checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit11.Properties.Caption = "checkEdit11";
            this.tablePanel1.SetRow(this.checkEdit11, 17);
            this.checkEdit11.Size = new System.Drawing.Size(18, 20);
            this.checkEdit11.TabIndex = 60;
            this.checkEdit11.Tag = "MultiEdit:";
            this.checkEdit11.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Location = new System.Drawing.Point(3, 440);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "checkEdit4";
            this.tablePanel1.SetRow(this.checkEdit4, 16);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 59;
            this.checkEdit4.Tag = "MultiEdit:";
            this.checkEdit4.Visible = false;
            // 
            // labelControlLastSync
            // 
            this.tablePanel1.SetColumn(this.labelControlLastSync, 2);
            this.tablePanel1.SetColumnSpan(this.labelControlLastSync, 2);
            this.labelControlLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlLastSync.Location = new System.Drawing.Point(163, 440);
            this.labelControlLastSync.Name = "labelControlLastSync";
            this.tablePanel1.SetRow(this.labelControlLastSync, 16);
            this.labelControlLastSync.Size = new System.Drawing.Size(414, 20);
            this.labelControlLastSync.TabIndex = 58;
            this.labelControlLastSync.Text = "Last sync...";
            // 
            // checkEditNoDescription
            // 
            this.tablePanel1.SetColumn(this.checkEditNoDescription, 2);
            this.tablePanel1.SetColumnSpan(this.checkEditNoDescription, 2);
            this.checkEditNoDescription.Location = new System.Drawing.Point(163, 173);
            this.checkEditNoDescription.Name = "checkEditNoDescription";
            this.checkEditNoDescription.Properties.Caption = "Ignore description field";
            this.tablePanel1.SetRow(this.checkEditNoDescription, 6);
            this.checkEditNoDescription.Size = new System.Drawing.Size(414, 20);
            this.checkEditNoDescription.TabIndex = 23;
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(3, 173);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "checkEdit1";
            this.tablePanel1.SetRow(this.checkEdit1, 6);
            this.checkEdit1.Size = new System.Drawing.Size(18, 20);
            this.checkEdit1.TabIndex = 22;
            this.checkEdit1.Tag = "MultiEdit:";
            this.checkEdit1.Visible = false;
            // 
            // checkEdit21
            // 
            this.tablePanel1.SetColumn(this.checkEdit21, 0);
            this.checkEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit21.Location = new System.Drawing.Point(2, 387);
            this.checkEdit21.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit21.Name = "checkEdit21";
            this.checkEdit21.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit21.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit21.Properties.Caption = "checkEdit21";
            this.tablePanel1.SetRow(this.checkEdit21, 14);
            this.checkEdit21.Size = new System.Drawing.Size(20, 22);
            this.checkEdit21.TabIndex = 54;
            this.checkEdit21.Tag = "MultiEdit:";
            this.checkEdit21.Visible = false;
            // 
            // checkEdit20
            // 
            this.tablePanel1.SetColumn(this.checkEdit20, 0);
            this.checkEdit20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit20.Location = new System.Drawing.Point(2, 361);
            this.checkEdit20.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit20.Name = "checkEdit20";
            this.checkEdit20.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit20.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit20.Properties.Caption = "checkEdit20";
            this.tablePanel1.SetRow(this.checkEdit20, 13);
            this.checkEdit20.Size = new System.Drawing.Size(20, 22);
            this.checkEdit20.TabIndex = 50;
            this.checkEdit20.Tag = "MultiEdit:";
            this.checkEdit20.Visible = false;
            // 
            // checkEdit15
            // 
            this.tablePanel1.SetColumn(this.checkEdit15, 0);
            this.checkEdit15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit15.Location = new System.Drawing.Point(2, 335);
            this.checkEdit15.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit15.Name = "checkEdit15";
            this.checkEdit15.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit15.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit15.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit15, 12);
            this.checkEdit15.Size = new System.Drawing.Size(20, 22);
            this.checkEdit15.TabIndex = 37;
            this.checkEdit15.Tag = "MultiEdit:";
            this.checkEdit15.Visible = false;
            // 
            // checkEdit14
            // 
            this.tablePanel1.SetColumn(this.checkEdit14, 0);
            this.checkEdit14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit14.Location = new System.Drawing.Point(2, 309);
            this.checkEdit14.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit14.Name = "checkEdit14";
            this.checkEdit14.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit14.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit14.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit14, 11);
            this.checkEdit14.Size = new System.Drawing.Size(20, 22);
            this.checkEdit14.TabIndex = 34;
            this.checkEdit14.Tag = "MultiEdit:";
            this.checkEdit14.Visible = false;
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(2, 113);
            this.checkEdit8.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 4);
            this.checkEdit8.Size = new System.Drawing.Size(20, 22);
            this.checkEdit8.TabIndex = 9;
            this.checkEdit8.Tag = "MultiEdit:";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(2, 61);
            this.checkEdit6.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 2);
            this.checkEdit6.Size = new System.Drawing.Size(20, 22);
            this.checkEdit6.TabIndex = 6;
            this.checkEdit6.Tag = "MultiEdit:";
            this.checkEdit6.Visible = false;
            // 
            // simpleButtonCommandLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
            this.simpleButtonCommandLine.Location = new System.Drawing.Point(367, 413);
            this.simpleButtonCommandLine.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
            this.tablePanel1.SetRow(this.simpleButtonCommandLine, 15);
            this.simpleButtonCommandLine.Size = new System.Drawing.Size(211, 22);
            this.simpleButtonCommandLine.TabIndex = 57;
            this.simpleButtonCommandLine.Text = "Command Line";
            this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Location = new System.Drawing.Point(162, 413);
            this.simpleButtonSync.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 15);
            this.simpleButtonSync.Size = new System.Drawing.Size(201, 22);
            this.simpleButtonSync.TabIndex = 56;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // checkEditIgnoreDestinationStructure
            // 
            this.tablePanel1.SetColumn(this.checkEditIgnoreDestinationStructure, 2);
            this.tablePanel1.SetColumnSpan(this.checkEditIgnoreDestinationStructure, 2);
            this.checkEditIgnoreDestinationStructure.Location = new System.Drawing.Point(162, 388);
            this.checkEditIgnoreDestinationStructure.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditIgnoreDestinationStructure.Name = "checkEditIgnoreDestinationStructure";
            this.checkEditIgnoreDestinationStructure.Properties.Caption = "Ignore destination structure (moved objects)";
            this.tablePanel1.SetRow(this.checkEditIgnoreDestinationStructure, 14);
            this.checkEditIgnoreDestinationStructure.Size = new System.Drawing.Size(416, 20);
            this.checkEditIgnoreDestinationStructure.TabIndex = 55;
            // 
            // checkEditFlat
            // 
            this.tablePanel1.SetColumn(this.checkEditFlat, 2);
            this.tablePanel1.SetColumnSpan(this.checkEditFlat, 2);
            this.checkEditFlat.Location = new System.Drawing.Point(162, 362);
            this.checkEditFlat.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditFlat.Name = "checkEditFlat";
            this.checkEditFlat.Properties.Caption = "Sync all objects to this folder (flat sync)";
            this.tablePanel1.SetRow(this.checkEditFlat, 13);
            this.checkEditFlat.Size = new System.Drawing.Size(416, 20);
            this.checkEditFlat.TabIndex = 51;
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(162, 336);
            this.comboBoxEditDeleteObjects.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 12);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(416, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 39;
            // 
            // comboBoxEditCompare
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCompare, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCompare, 2);
            this.comboBoxEditCompare.Location = new System.Drawing.Point(162, 310);
            this.comboBoxEditCompare.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditCompare.Name = "comboBoxEditCompare";
            this.comboBoxEditCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCompare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCompare, 11);
            this.comboBoxEditCompare.Size = new System.Drawing.Size(416, 20);
            this.comboBoxEditCompare.TabIndex = 36;
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDeleteObjects.Location = new System.Drawing.Point(26, 335);
            this.labelDeleteObjects.Margin = new System.Windows.Forms.Padding(2);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 12);
            this.labelDeleteObjects.Size = new System.Drawing.Size(132, 22);
            this.labelDeleteObjects.TabIndex = 38;
            this.labelDeleteObjects.Text = "Delete objects";
            // 
            // labelCompareField
            // 
            this.tablePanel1.SetColumn(this.labelCompareField, 1);
            this.labelCompareField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCompareField.Location = new System.Drawing.Point(26, 309);
            this.labelCompareField.Margin = new System.Windows.Forms.Padding(2);
            this.labelCompareField.Name = "labelCompareField";
            this.tablePanel1.SetRow(this.labelCompareField, 11);
            this.labelCompareField.Size = new System.Drawing.Size(132, 22);
            this.labelCompareField.TabIndex = 35;
            this.labelCompareField.Text = "CompareField";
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
            this.labelOptions.Location = new System.Drawing.Point(2, 276);
            this.labelOptions.Margin = new System.Windows.Forms.Padding(2);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 10);
            this.labelOptions.Size = new System.Drawing.Size(576, 29);
            this.labelOptions.TabIndex = 33;
            this.labelOptions.Text = "Options";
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
            this.labelFieldMapping.Location = new System.Drawing.Point(2, 139);
            this.labelFieldMapping.Margin = new System.Windows.Forms.Padding(2);
            this.labelFieldMapping.Name = "labelFieldMapping";
            this.tablePanel1.SetRow(this.labelFieldMapping, 5);
            this.labelFieldMapping.Size = new System.Drawing.Size(576, 29);
            this.labelFieldMapping.TabIndex = 17;
            this.labelFieldMapping.Text = "Field Mapping";
            // 
            // labelResourceGroup
            // 
            this.tablePanel1.SetColumn(this.labelResourceGroup, 1);
            this.labelResourceGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelResourceGroup.Location = new System.Drawing.Point(26, 113);
            this.labelResourceGroup.Margin = new System.Windows.Forms.Padding(2);
            this.labelResourceGroup.Name = "labelResourceGroup";
            this.tablePanel1.SetRow(this.labelResourceGroup, 4);
            this.labelResourceGroup.Size = new System.Drawing.Size(132, 22);
            this.labelResourceGroup.TabIndex = 10;
            this.labelResourceGroup.Text = "Resource Groups";
            // 
            // labelSubscription
            // 
            this.tablePanel1.SetColumn(this.labelSubscription, 1);
            this.labelSubscription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSubscription.Location = new System.Drawing.Point(26, 61);
            this.labelSubscription.Margin = new System.Windows.Forms.Padding(2);
            this.labelSubscription.Name = "labelSubscription";
            this.tablePanel1.SetRow(this.labelSubscription, 2);
            this.labelSubscription.Size = new System.Drawing.Size(132, 22);
            this.labelSubscription.TabIndex = 7;
            this.labelSubscription.Text = "Subscription-Id";
            // 
            // labelSource
            // 
            this.labelSource.Appearance.FontSizeDelta = 1;
            this.labelSource.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelSource.Appearance.Options.UseFont = true;
            this.labelSource.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelSource, 0);
            this.tablePanel1.SetColumnSpan(this.labelSource, 4);
            this.labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSource.Location = new System.Drawing.Point(2, 2);
            this.labelSource.Margin = new System.Windows.Forms.Padding(2);
            this.labelSource.Name = "labelSource";
            this.tablePanel1.SetRow(this.labelSource, 0);
            this.labelSource.Size = new System.Drawing.Size(576, 29);
            this.labelSource.TabIndex = 0;
            this.labelSource.Text = "Source";
            // 
            // AzureSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Name = "AzureSync";
            this.Size = new System.Drawing.Size(604, 739);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCacheUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditResourceGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClientId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTenantId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubscriptionId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNoDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreDestinationStructure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompare.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCompare;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelCompareField;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelFieldMapping;
        private DevExpress.XtraEditors.LabelControl labelResourceGroup;
        private DevExpress.XtraEditors.LabelControl labelSubscription;
        private DevExpress.XtraEditors.LabelControl labelSource;
        private DevExpress.XtraEditors.CheckEdit checkEdit21;
        private DevExpress.XtraEditors.CheckEdit checkEdit20;
        private DevExpress.XtraEditors.CheckEdit checkEdit15;
        private DevExpress.XtraEditors.CheckEdit checkEdit14;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.CheckEdit checkEditIgnoreDestinationStructure;
        private DevExpress.XtraEditors.CheckEdit checkEditFlat;
        private DevExpress.XtraEditors.CheckEdit checkEditNoDescription;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControlLastSync;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit11;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditSubscriptionId;
        private DevExpress.XtraEditors.TextEdit textEditTenantId;
        private DevExpress.XtraEditors.LabelControl labelControlTenantId;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditResourceGroups;
        private DevExpress.XtraEditors.TextEdit textEditClientId;
        private DevExpress.XtraEditors.LabelControl labelControlClientId;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.LabelControl labelControlAuthType;
        private DevExpress.XtraEditors.LabelControl labelControlAuthentication;
        private DevExpress.XtraEditors.CheckEdit checkEditCacheUser;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthType;
    }
}
