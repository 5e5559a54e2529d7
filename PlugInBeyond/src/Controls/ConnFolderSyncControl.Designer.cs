namespace PlugInBeyond.Controls
{
  partial class ConnFolderSyncControl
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

    private void InitializeComponent()
    {
      this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
      this.labelControlLastSyncedCount = new DevExpress.XtraEditors.LabelControl();
      this.comboBoxEditMapping = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControlMapping = new DevExpress.XtraEditors.LabelControl();
      this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
      this.labelControlLastSync = new DevExpress.XtraEditors.LabelControl();
      this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
      this.checkEdit21 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit15 = new DevExpress.XtraEditors.CheckEdit();
      this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
      this.simpleButtonCommandLine = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
      this.checkEditIgnoreDestinationStructure = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
      this.labelOptions = new DevExpress.XtraEditors.LabelControl();
      this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
      this.labelLogin = new DevExpress.XtraEditors.LabelControl();
      this.labelControlLastSyncAccountDetails = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
      this.tablePanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMapping.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreDestinationStructure.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // tablePanel1
      // 
      this.tablePanel1.AutoScroll = true;
      this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 44.31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 57.14F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 53.55F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
      this.tablePanel1.Controls.Add(this.labelControlLastSyncAccountDetails);
      this.tablePanel1.Controls.Add(this.labelControlLastSyncedCount);
      this.tablePanel1.Controls.Add(this.comboBoxEditMapping);
      this.tablePanel1.Controls.Add(this.labelControlMapping);
      this.tablePanel1.Controls.Add(this.checkEdit1);
      this.tablePanel1.Controls.Add(this.labelControl1);
      this.tablePanel1.Controls.Add(this.checkEdit11);
      this.tablePanel1.Controls.Add(this.checkEdit4);
      this.tablePanel1.Controls.Add(this.labelControlLastSync);
      this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
      this.tablePanel1.Controls.Add(this.checkEdit21);
      this.tablePanel1.Controls.Add(this.checkEdit15);
      this.tablePanel1.Controls.Add(this.checkEdit9);
      this.tablePanel1.Controls.Add(this.simpleButtonCommandLine);
      this.tablePanel1.Controls.Add(this.simpleButtonSync);
      this.tablePanel1.Controls.Add(this.checkEditIgnoreDestinationStructure);
      this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
      this.tablePanel1.Controls.Add(this.labelDeleteObjects);
      this.tablePanel1.Controls.Add(this.labelOptions);
      this.tablePanel1.Controls.Add(this.labelCredentials);
      this.tablePanel1.Controls.Add(this.labelLogin);
      this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tablePanel1.Location = new System.Drawing.Point(0, 0);
      this.tablePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.tablePanel1.Name = "tablePanel1";
      this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
      this.tablePanel1.Size = new System.Drawing.Size(893, 503);
      this.tablePanel1.TabIndex = 0;
      // 
      // labelControlLastSyncedCount
      // 
      this.tablePanel1.SetColumn(this.labelControlLastSyncedCount, 2);
      this.tablePanel1.SetColumnSpan(this.labelControlLastSyncedCount, 2);
      this.labelControlLastSyncedCount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelControlLastSyncedCount.Location = new System.Drawing.Point(270, 227);
      this.labelControlLastSyncedCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelControlLastSyncedCount.Name = "labelControlLastSyncedCount";
      this.tablePanel1.SetRow(this.labelControlLastSyncedCount, 8);
      this.labelControlLastSyncedCount.Size = new System.Drawing.Size(595, 16);
      this.labelControlLastSyncedCount.TabIndex = 65;
      this.labelControlLastSyncedCount.Text = "Last synced count...";
      // 
      // comboBoxEditMapping
      // 
      this.tablePanel1.SetColumn(this.comboBoxEditMapping, 2);
      this.tablePanel1.SetColumnSpan(this.comboBoxEditMapping, 2);
      this.comboBoxEditMapping.Location = new System.Drawing.Point(270, 97);
      this.comboBoxEditMapping.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.comboBoxEditMapping.Name = "comboBoxEditMapping";
      this.comboBoxEditMapping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboBoxEditMapping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.tablePanel1.SetRow(this.comboBoxEditMapping, 3);
      this.comboBoxEditMapping.Size = new System.Drawing.Size(595, 20);
      this.comboBoxEditMapping.TabIndex = 64;
      // 
      // labelControlMapping
      // 
      this.tablePanel1.SetColumn(this.labelControlMapping, 1);
      this.labelControlMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelControlMapping.Location = new System.Drawing.Point(28, 97);
      this.labelControlMapping.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelControlMapping.Name = "labelControlMapping";
      this.tablePanel1.SetRow(this.labelControlMapping, 3);
      this.labelControlMapping.Size = new System.Drawing.Size(234, 16);
      this.labelControlMapping.TabIndex = 63;
      this.labelControlMapping.Text = "Field mapping";
      // 
      // checkEdit1
      // 
      this.tablePanel1.SetColumn(this.checkEdit1, 0);
      this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkEdit1.Location = new System.Drawing.Point(4, 97);
      this.checkEdit1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEdit1.Name = "checkEdit1";
      this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
      this.checkEdit1.Properties.Caption = "";
      this.tablePanel1.SetRow(this.checkEdit1, 3);
      this.checkEdit1.Size = new System.Drawing.Size(16, 16);
      this.checkEdit1.TabIndex = 62;
      this.checkEdit1.Tag = "MultiEdit:";
      this.checkEdit1.Visible = false;
      // 
      // labelControl1
      // 
      this.tablePanel1.SetColumn(this.labelControl1, 2);
      this.labelControl1.Location = new System.Drawing.Point(275, 234);
      this.labelControl1.Margin = new System.Windows.Forms.Padding(9, 12, 9, 12);
      this.labelControl1.Name = "labelControl1";
      this.tablePanel1.SetRow(this.labelControl1, 8);
      this.labelControl1.Size = new System.Drawing.Size(0, 2);
      this.labelControl1.TabIndex = 61;
      // 
      // checkEdit11
      // 
      this.tablePanel1.SetColumn(this.checkEdit11, 0);
      this.checkEdit11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkEdit11.Location = new System.Drawing.Point(4, 227);
      this.checkEdit11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEdit11.Name = "checkEdit11";
      this.checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
      this.checkEdit11.Properties.Caption = "checkEdit11";
      this.tablePanel1.SetRow(this.checkEdit11, 8);
      this.checkEdit11.Size = new System.Drawing.Size(16, 16);
      this.checkEdit11.TabIndex = 60;
      this.checkEdit11.Tag = "MultiEdit:";
      this.checkEdit11.Visible = false;
      // 
      // checkEdit4
      // 
      this.tablePanel1.SetColumn(this.checkEdit4, 0);
      this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkEdit4.Location = new System.Drawing.Point(4, 201);
      this.checkEdit4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEdit4.Name = "checkEdit4";
      this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
      this.checkEdit4.Properties.Caption = "checkEdit4";
      this.tablePanel1.SetRow(this.checkEdit4, 7);
      this.checkEdit4.Size = new System.Drawing.Size(16, 16);
      this.checkEdit4.TabIndex = 59;
      this.checkEdit4.Tag = "MultiEdit:";
      this.checkEdit4.Visible = false;
      // 
      // labelControlLastSync
      // 
      this.tablePanel1.SetColumn(this.labelControlLastSync, 2);
      this.tablePanel1.SetColumnSpan(this.labelControlLastSync, 2);
      this.labelControlLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelControlLastSync.Location = new System.Drawing.Point(270, 201);
      this.labelControlLastSync.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelControlLastSync.Name = "labelControlLastSync";
      this.tablePanel1.SetRow(this.labelControlLastSync, 7);
      this.labelControlLastSync.Size = new System.Drawing.Size(595, 16);
      this.labelControlLastSync.TabIndex = 58;
      this.labelControlLastSync.Text = "Last sync...";
      // 
      // popupContainerEditCreds
      // 
      this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
      this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
      this.popupContainerEditCreds.Location = new System.Drawing.Point(270, 38);
      this.popupContainerEditCreds.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.popupContainerEditCreds.Name = "popupContainerEditCreds";
      this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.tablePanel1.SetRow(this.popupContainerEditCreds, 1);
      this.popupContainerEditCreds.Size = new System.Drawing.Size(595, 20);
      this.popupContainerEditCreds.TabIndex = 16;
      // 
      // checkEdit21
      // 
      this.tablePanel1.SetColumn(this.checkEdit21, 0);
      this.checkEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkEdit21.Location = new System.Drawing.Point(4, 149);
      this.checkEdit21.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEdit21.Name = "checkEdit21";
      this.checkEdit21.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.checkEdit21.Properties.Appearance.Options.UseBackColor = true;
      this.checkEdit21.Properties.Caption = "checkEdit21";
      this.tablePanel1.SetRow(this.checkEdit21, 5);
      this.checkEdit21.Size = new System.Drawing.Size(16, 16);
      this.checkEdit21.TabIndex = 54;
      this.checkEdit21.Tag = "MultiEdit:";
      this.checkEdit21.Visible = false;
      // 
      // checkEdit15
      // 
      this.tablePanel1.SetColumn(this.checkEdit15, 0);
      this.checkEdit15.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkEdit15.Location = new System.Drawing.Point(4, 123);
      this.checkEdit15.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEdit15.Name = "checkEdit15";
      this.checkEdit15.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.checkEdit15.Properties.Appearance.Options.UseBackColor = true;
      this.checkEdit15.Properties.Caption = "";
      this.tablePanel1.SetRow(this.checkEdit15, 4);
      this.checkEdit15.Size = new System.Drawing.Size(16, 16);
      this.checkEdit15.TabIndex = 37;
      this.checkEdit15.Tag = "MultiEdit:";
      this.checkEdit15.Visible = false;
      // 
      // checkEdit9
      // 
      this.tablePanel1.SetColumn(this.checkEdit9, 0);
      this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkEdit9.Location = new System.Drawing.Point(4, 38);
      this.checkEdit9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEdit9.Name = "checkEdit9";
      this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
      this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
      this.checkEdit9.Properties.Caption = "";
      this.tablePanel1.SetRow(this.checkEdit9, 1);
      this.checkEdit9.Size = new System.Drawing.Size(16, 16);
      this.checkEdit9.TabIndex = 14;
      this.checkEdit9.Tag = "MultiEdit:";
      this.checkEdit9.Visible = false;
      // 
      // simpleButtonCommandLine
      // 
      this.tablePanel1.SetColumn(this.simpleButtonCommandLine, 3);
      this.simpleButtonCommandLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.simpleButtonCommandLine.Location = new System.Drawing.Point(580, 173);
      this.simpleButtonCommandLine.Name = "simpleButtonCommandLine";
      this.tablePanel1.SetRow(this.simpleButtonCommandLine, 6);
      this.simpleButtonCommandLine.Size = new System.Drawing.Size(286, 20);
      this.simpleButtonCommandLine.TabIndex = 57;
      this.simpleButtonCommandLine.Text = "Command Line";
      this.simpleButtonCommandLine.Click += new System.EventHandler(this.simpleButtonCommandLine_Click);
      // 
      // simpleButtonSync
      // 
      this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
      this.simpleButtonSync.Dock = System.Windows.Forms.DockStyle.Fill;
      this.simpleButtonSync.Location = new System.Drawing.Point(269, 173);
      this.simpleButtonSync.Name = "simpleButtonSync";
      this.tablePanel1.SetRow(this.simpleButtonSync, 6);
      this.simpleButtonSync.Size = new System.Drawing.Size(306, 20);
      this.simpleButtonSync.TabIndex = 56;
      this.simpleButtonSync.Text = "Sync";
      this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
      // 
      // checkEditIgnoreDestinationStructure
      // 
      this.tablePanel1.SetColumn(this.checkEditIgnoreDestinationStructure, 2);
      this.tablePanel1.SetColumnSpan(this.checkEditIgnoreDestinationStructure, 2);
      this.checkEditIgnoreDestinationStructure.Location = new System.Drawing.Point(270, 149);
      this.checkEditIgnoreDestinationStructure.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.checkEditIgnoreDestinationStructure.Name = "checkEditIgnoreDestinationStructure";
      this.checkEditIgnoreDestinationStructure.Properties.Caption = "Ignore destination structure (moved objects)";
      this.tablePanel1.SetRow(this.checkEditIgnoreDestinationStructure, 5);
      this.checkEditIgnoreDestinationStructure.Size = new System.Drawing.Size(595, 20);
      this.checkEditIgnoreDestinationStructure.TabIndex = 55;
      // 
      // comboBoxEditDeleteObjects
      // 
      this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
      this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
      this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(270, 123);
      this.comboBoxEditDeleteObjects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
      this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 4);
      this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(595, 20);
      this.comboBoxEditDeleteObjects.TabIndex = 39;
      // 
      // labelDeleteObjects
      // 
      this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
      this.labelDeleteObjects.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelDeleteObjects.Location = new System.Drawing.Point(28, 123);
      this.labelDeleteObjects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelDeleteObjects.Name = "labelDeleteObjects";
      this.tablePanel1.SetRow(this.labelDeleteObjects, 4);
      this.labelDeleteObjects.Size = new System.Drawing.Size(234, 16);
      this.labelDeleteObjects.TabIndex = 38;
      this.labelDeleteObjects.Text = "Delete objects";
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
      this.labelOptions.Location = new System.Drawing.Point(4, 64);
      this.labelOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelOptions.Name = "labelOptions";
      this.tablePanel1.SetRow(this.labelOptions, 2);
      this.labelOptions.Size = new System.Drawing.Size(861, 23);
      this.labelOptions.TabIndex = 33;
      this.labelOptions.Text = "Options";
      // 
      // labelCredentials
      // 
      this.tablePanel1.SetColumn(this.labelCredentials, 1);
      this.labelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCredentials.Location = new System.Drawing.Point(28, 38);
      this.labelCredentials.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelCredentials.Name = "labelCredentials";
      this.tablePanel1.SetRow(this.labelCredentials, 1);
      this.labelCredentials.Size = new System.Drawing.Size(234, 16);
      this.labelCredentials.TabIndex = 15;
      this.labelCredentials.Text = "Credentials";
      // 
      // labelLogin
      // 
      this.labelLogin.Appearance.FontSizeDelta = 1;
      this.labelLogin.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.labelLogin.Appearance.Options.UseFont = true;
      this.labelLogin.Appearance.Options.UseForeColor = true;
      this.tablePanel1.SetColumn(this.labelLogin, 0);
      this.tablePanel1.SetColumnSpan(this.labelLogin, 4);
      this.labelLogin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLogin.Location = new System.Drawing.Point(4, 5);
      this.labelLogin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelLogin.Name = "labelLogin";
      this.tablePanel1.SetRow(this.labelLogin, 0);
      this.labelLogin.Size = new System.Drawing.Size(861, 23);
      this.labelLogin.TabIndex = 0;
      this.labelLogin.Text = "Login";
      // 
      // labelControlLastSyncAccountDetails
      // 
      this.tablePanel1.SetColumn(this.labelControlLastSyncAccountDetails, 2);
      this.tablePanel1.SetColumnSpan(this.labelControlLastSyncAccountDetails, 2);
      this.labelControlLastSyncAccountDetails.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelControlLastSyncAccountDetails.Location = new System.Drawing.Point(270, 253);
      this.labelControlLastSyncAccountDetails.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.labelControlLastSyncAccountDetails.Name = "labelControlLastSyncAccountDetails";
      this.tablePanel1.SetRow(this.labelControlLastSyncAccountDetails, 9);
      this.labelControlLastSyncAccountDetails.Size = new System.Drawing.Size(595, 13);
      this.labelControlLastSyncAccountDetails.TabIndex = 66;
      this.labelControlLastSyncAccountDetails.Text = "Last synced account details...";
      // 
      // ConnFolderSyncControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tablePanel1);
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.Name = "ConnFolderSyncControl";
      this.Size = new System.Drawing.Size(893, 503);
      ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
      this.tablePanel1.ResumeLayout(false);
      this.tablePanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMapping.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit21.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreDestinationStructure.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    private DevExpress.Utils.Layout.TablePanel tablePanel1;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
    private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
    private DevExpress.XtraEditors.LabelControl labelOptions;
    private DevExpress.XtraEditors.LabelControl labelCredentials;
    private DevExpress.XtraEditors.LabelControl labelLogin;
    private DevExpress.XtraEditors.CheckEdit checkEdit21;
    private DevExpress.XtraEditors.CheckEdit checkEdit15;
    private DevExpress.XtraEditors.CheckEdit checkEdit9;
    private DevExpress.XtraEditors.SimpleButton simpleButtonCommandLine;
    private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
    private DevExpress.XtraEditors.CheckEdit checkEditIgnoreDestinationStructure;
    private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
    private DevExpress.XtraEditors.LabelControl labelControlLastSync;
    private DevExpress.XtraEditors.CheckEdit checkEdit4;
    private DevExpress.XtraEditors.CheckEdit checkEdit11;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMapping;
    private DevExpress.XtraEditors.LabelControl labelControlMapping;
    private DevExpress.XtraEditors.CheckEdit checkEdit1;
    private DevExpress.XtraEditors.LabelControl labelControlLastSyncedCount;
    private DevExpress.XtraEditors.LabelControl labelControlLastSyncAccountDetails;
  }
}
