namespace PlugInHttp.Controls
{
    partial class ConnectionPropertiesControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.textEditLanguage = new DevExpress.XtraEditors.TextEdit();
            this.labelControlLanguage = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditBrowser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditDelayAction = new DevExpress.XtraEditors.TextEdit();
            this.labelDelayPageAction = new DevExpress.XtraEditors.LabelControl();
            this.checkEditSubmitPage = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSubmit = new DevExpress.XtraEditors.CheckEdit();
            this.labelReadDoc = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonParseDoc = new DevExpress.XtraEditors.SimpleButton();
            this.labelAssignedFields = new DevExpress.XtraEditors.LabelControl();
            this.labelFormBasedAssignments = new DevExpress.XtraEditors.LabelControl();
            this.checkEditIgnoreSecurityCert = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditStandardBrowser = new DevExpress.XtraEditors.CheckEdit();
            this.labelAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.labelCustomBrowser = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditKioskMode = new DevExpress.XtraEditors.CheckEdit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBrowser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDelayAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSubmitPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSubmit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreSecurityCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStandardBrowser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKioskMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdd,
            this.toolStripMenuItemRemove});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 48);
            // 
            // toolStripMenuItemAdd
            // 
            this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
            this.toolStripMenuItemAdd.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemAdd.Text = "Add";
            // 
            // toolStripMenuItemRemove
            // 
            this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
            this.toolStripMenuItemRemove.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemRemove.Text = "Remove";
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33.11F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 71.89F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditKioskMode);
            this.tablePanel1.Controls.Add(this.checkEdit9);
            this.tablePanel1.Controls.Add(this.textEditLanguage);
            this.tablePanel1.Controls.Add(this.labelControlLanguage);
            this.tablePanel1.Controls.Add(this.checkEdit8);
            this.tablePanel1.Controls.Add(this.checkEdit7);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.comboBoxEditAuthentication);
            this.tablePanel1.Controls.Add(this.comboBoxEditBrowser);
            this.tablePanel1.Controls.Add(this.textEditDelayAction);
            this.tablePanel1.Controls.Add(this.labelDelayPageAction);
            this.tablePanel1.Controls.Add(this.checkEditSubmitPage);
            this.tablePanel1.Controls.Add(this.checkEditSubmit);
            this.tablePanel1.Controls.Add(this.labelReadDoc);
            this.tablePanel1.Controls.Add(this.simpleButtonParseDoc);
            this.tablePanel1.Controls.Add(this.labelAssignedFields);
            this.tablePanel1.Controls.Add(this.labelFormBasedAssignments);
            this.tablePanel1.Controls.Add(this.checkEditIgnoreSecurityCert);
            this.tablePanel1.Controls.Add(this.checkEditStandardBrowser);
            this.tablePanel1.Controls.Add(this.labelAuthentication);
            this.tablePanel1.Controls.Add(this.labelCustomBrowser);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 120F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(772, 485);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditLanguage
            // 
            this.tablePanel1.SetColumn(this.textEditLanguage, 2);
            this.textEditLanguage.EditValue = "";
            this.textEditLanguage.Location = new System.Drawing.Point(255, 114);
            this.textEditLanguage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditLanguage.Name = "textEditLanguage";
            this.tablePanel1.SetRow(this.textEditLanguage, 4);
            this.textEditLanguage.Size = new System.Drawing.Size(490, 20);
            this.textEditLanguage.TabIndex = 24;
            // 
            // labelControlLanguage
            // 
            this.labelControlLanguage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelControlLanguage, 1);
            this.labelControlLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlLanguage.Location = new System.Drawing.Point(27, 113);
            this.labelControlLanguage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControlLanguage.Name = "labelControlLanguage";
            this.tablePanel1.SetRow(this.labelControlLanguage, 4);
            this.labelControlLanguage.Size = new System.Drawing.Size(222, 22);
            this.labelControlLanguage.TabIndex = 23;
            this.labelControlLanguage.Text = "Language";
            // 
            // checkEdit8
            // 
            this.tablePanel1.SetColumn(this.checkEdit8, 0);
            this.checkEdit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit8.Location = new System.Drawing.Point(3, 113);
            this.checkEdit8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit8.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit8.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit8, 4);
            this.checkEdit8.Size = new System.Drawing.Size(18, 22);
            this.checkEdit8.TabIndex = 22;
            this.checkEdit8.Tag = "MultiEdit:HttpLanguage";
            this.checkEdit8.Visible = false;
            // 
            // checkEdit7
            // 
            this.tablePanel1.SetColumn(this.checkEdit7, 0);
            this.checkEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit7.Location = new System.Drawing.Point(3, 448);
            this.checkEdit7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit7.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit7.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit7, 13);
            this.checkEdit7.Size = new System.Drawing.Size(18, 22);
            this.checkEdit7.TabIndex = 19;
            this.checkEdit7.Tag = "MultiEdit:HttpDelayPageAction";
            this.checkEdit7.Visible = false;
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 422);
            this.checkEdit6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 12);
            this.checkEdit6.Size = new System.Drawing.Size(18, 22);
            this.checkEdit6.TabIndex = 17;
            this.checkEdit6.Tag = "MultiEdit:HttpAutoSubmitPage";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 396);
            this.checkEdit5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 11);
            this.checkEdit5.Size = new System.Drawing.Size(18, 22);
            this.checkEdit5.TabIndex = 15;
            this.checkEdit5.Tag = "MultiEdit:HttpAutoSubmitUsername";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 139);
            this.checkEdit4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 5);
            this.checkEdit4.Size = new System.Drawing.Size(18, 22);
            this.checkEdit4.TabIndex = 9;
            this.checkEdit4.Tag = "MultiEdit:HttpIgnoreCert";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 87);
            this.checkEdit3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 3);
            this.checkEdit3.Size = new System.Drawing.Size(18, 22);
            this.checkEdit3.TabIndex = 6;
            this.checkEdit3.Tag = "MultiEdit:HttpAuth";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 61);
            this.checkEdit2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 2);
            this.checkEdit2.Size = new System.Drawing.Size(18, 22);
            this.checkEdit2.TabIndex = 3;
            this.checkEdit2.Tag = "MultiEdit:HttpCustomBrowser";
            this.checkEdit2.Visible = false;
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(3, 35);
            this.checkEdit1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 1);
            this.checkEdit1.Size = new System.Drawing.Size(18, 22);
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.Tag = "MultiEdit:HttpUseStandardBrowser";
            this.checkEdit1.Visible = false;
            // 
            // comboBoxEditAuthentication
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditAuthentication, 2);
            this.comboBoxEditAuthentication.Location = new System.Drawing.Point(255, 88);
            this.comboBoxEditAuthentication.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxEditAuthentication.Name = "comboBoxEditAuthentication";
            this.comboBoxEditAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditAuthentication, 3);
            this.comboBoxEditAuthentication.Size = new System.Drawing.Size(490, 20);
            this.comboBoxEditAuthentication.TabIndex = 8;
            // 
            // comboBoxEditBrowser
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditBrowser, 2);
            this.comboBoxEditBrowser.Location = new System.Drawing.Point(255, 62);
            this.comboBoxEditBrowser.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxEditBrowser.Name = "comboBoxEditBrowser";
            this.comboBoxEditBrowser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditBrowser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditBrowser, 2);
            this.comboBoxEditBrowser.Size = new System.Drawing.Size(490, 20);
            this.comboBoxEditBrowser.TabIndex = 5;
            // 
            // textEditDelayAction
            // 
            this.tablePanel1.SetColumn(this.textEditDelayAction, 2);
            this.textEditDelayAction.EditValue = "0";
            this.textEditDelayAction.Location = new System.Drawing.Point(255, 449);
            this.textEditDelayAction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEditDelayAction.Name = "textEditDelayAction";
            this.textEditDelayAction.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.textEditDelayAction.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.textEditDelayAction.Properties.MaskSettings.Set("mask", "d");
            this.tablePanel1.SetRow(this.textEditDelayAction, 13);
            this.textEditDelayAction.Size = new System.Drawing.Size(490, 20);
            this.textEditDelayAction.TabIndex = 21;
            // 
            // labelDelayPageAction
            // 
            this.tablePanel1.SetColumn(this.labelDelayPageAction, 1);
            this.labelDelayPageAction.Location = new System.Drawing.Point(27, 452);
            this.labelDelayPageAction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelDelayPageAction.Name = "labelDelayPageAction";
            this.tablePanel1.SetRow(this.labelDelayPageAction, 13);
            this.labelDelayPageAction.Size = new System.Drawing.Size(159, 13);
            this.labelDelayPageAction.TabIndex = 20;
            this.labelDelayPageAction.Text = "Delay (in sec) before page action";
            // 
            // checkEditSubmitPage
            // 
            this.tablePanel1.SetColumn(this.checkEditSubmitPage, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSubmitPage, 2);
            this.checkEditSubmitPage.Location = new System.Drawing.Point(27, 423);
            this.checkEditSubmitPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditSubmitPage.Name = "checkEditSubmitPage";
            this.checkEditSubmitPage.Properties.Caption = "Auto submit page content";
            this.tablePanel1.SetRow(this.checkEditSubmitPage, 12);
            this.checkEditSubmitPage.Size = new System.Drawing.Size(718, 20);
            this.checkEditSubmitPage.TabIndex = 18;
            // 
            // checkEditSubmit
            // 
            this.tablePanel1.SetColumn(this.checkEditSubmit, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditSubmit, 2);
            this.checkEditSubmit.Location = new System.Drawing.Point(27, 397);
            this.checkEditSubmit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditSubmit.Name = "checkEditSubmit";
            this.checkEditSubmit.Properties.Caption = "Auto Submit username/password input";
            this.tablePanel1.SetRow(this.checkEditSubmit, 11);
            this.checkEditSubmit.Size = new System.Drawing.Size(718, 20);
            this.checkEditSubmit.TabIndex = 16;
            // 
            // labelReadDoc
            // 
            this.tablePanel1.SetColumn(this.labelReadDoc, 2);
            this.labelReadDoc.Location = new System.Drawing.Point(255, 374);
            this.labelReadDoc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelReadDoc.Name = "labelReadDoc";
            this.tablePanel1.SetRow(this.labelReadDoc, 10);
            this.labelReadDoc.Size = new System.Drawing.Size(43, 13);
            this.labelReadDoc.TabIndex = 14;
            this.labelReadDoc.Text = "ReadDoc";
            this.labelReadDoc.Visible = false;
            // 
            // simpleButtonParseDoc
            // 
            this.tablePanel1.SetColumn(this.simpleButtonParseDoc, 1);
            this.simpleButtonParseDoc.Location = new System.Drawing.Point(27, 370);
            this.simpleButtonParseDoc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.simpleButtonParseDoc.Name = "simpleButtonParseDoc";
            this.tablePanel1.SetRow(this.simpleButtonParseDoc, 10);
            this.simpleButtonParseDoc.Size = new System.Drawing.Size(222, 22);
            this.simpleButtonParseDoc.TabIndex = 13;
            this.simpleButtonParseDoc.Text = "ParseDoc";
            this.simpleButtonParseDoc.Click += new System.EventHandler(this.simpleButtonParseDoc_Click);
            // 
            // labelAssignedFields
            // 
            this.labelAssignedFields.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelAssignedFields, 1);
            this.labelAssignedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAssignedFields.Location = new System.Drawing.Point(27, 224);
            this.labelAssignedFields.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelAssignedFields.Name = "labelAssignedFields";
            this.tablePanel1.SetRow(this.labelAssignedFields, 8);
            this.labelAssignedFields.Size = new System.Drawing.Size(222, 22);
            this.labelAssignedFields.TabIndex = 12;
            this.labelAssignedFields.Text = "Assigned Fields";
            // 
            // labelFormBasedAssignments
            // 
            this.labelFormBasedAssignments.Appearance.FontSizeDelta = 1;
            this.labelFormBasedAssignments.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelFormBasedAssignments.Appearance.Options.UseFont = true;
            this.labelFormBasedAssignments.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelFormBasedAssignments, 0);
            this.tablePanel1.SetColumnSpan(this.labelFormBasedAssignments, 3);
            this.labelFormBasedAssignments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFormBasedAssignments.Location = new System.Drawing.Point(3, 191);
            this.labelFormBasedAssignments.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelFormBasedAssignments.Name = "labelFormBasedAssignments";
            this.tablePanel1.SetRow(this.labelFormBasedAssignments, 7);
            this.labelFormBasedAssignments.Size = new System.Drawing.Size(742, 29);
            this.labelFormBasedAssignments.TabIndex = 11;
            this.labelFormBasedAssignments.Text = "Form Based Assignments";
            // 
            // checkEditIgnoreSecurityCert
            // 
            this.tablePanel1.SetColumn(this.checkEditIgnoreSecurityCert, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditIgnoreSecurityCert, 2);
            this.checkEditIgnoreSecurityCert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditIgnoreSecurityCert.Location = new System.Drawing.Point(27, 139);
            this.checkEditIgnoreSecurityCert.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditIgnoreSecurityCert.Name = "checkEditIgnoreSecurityCert";
            this.checkEditIgnoreSecurityCert.Properties.Caption = "Ignore 'Security certificate problems' with GeckoFX";
            this.tablePanel1.SetRow(this.checkEditIgnoreSecurityCert, 5);
            this.checkEditIgnoreSecurityCert.Size = new System.Drawing.Size(718, 22);
            this.checkEditIgnoreSecurityCert.TabIndex = 10;
            // 
            // checkEditStandardBrowser
            // 
            this.tablePanel1.SetColumn(this.checkEditStandardBrowser, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditStandardBrowser, 2);
            this.checkEditStandardBrowser.Location = new System.Drawing.Point(27, 36);
            this.checkEditStandardBrowser.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditStandardBrowser.Name = "checkEditStandardBrowser";
            this.checkEditStandardBrowser.Properties.Caption = "Use browser defined in application settings";
            this.tablePanel1.SetRow(this.checkEditStandardBrowser, 1);
            this.checkEditStandardBrowser.Size = new System.Drawing.Size(718, 20);
            this.checkEditStandardBrowser.TabIndex = 2;
            this.checkEditStandardBrowser.CheckedChanged += new System.EventHandler(this.checkEditStandardBrowser_CheckedChanged);
            // 
            // labelAuthentication
            // 
            this.labelAuthentication.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelAuthentication, 1);
            this.labelAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAuthentication.Location = new System.Drawing.Point(27, 87);
            this.labelAuthentication.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelAuthentication.Name = "labelAuthentication";
            this.tablePanel1.SetRow(this.labelAuthentication, 3);
            this.labelAuthentication.Size = new System.Drawing.Size(222, 22);
            this.labelAuthentication.TabIndex = 7;
            this.labelAuthentication.Text = "Authentication";
            // 
            // labelCustomBrowser
            // 
            this.labelCustomBrowser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelCustomBrowser, 1);
            this.labelCustomBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCustomBrowser.Location = new System.Drawing.Point(27, 61);
            this.labelCustomBrowser.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelCustomBrowser.Name = "labelCustomBrowser";
            this.tablePanel1.SetRow(this.labelCustomBrowser, 2);
            this.labelCustomBrowser.Size = new System.Drawing.Size(222, 22);
            this.labelCustomBrowser.TabIndex = 4;
            this.labelCustomBrowser.Text = "Custom browser control";
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 3);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 2);
            this.labelGeneral.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(742, 29);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // checkEdit9
            // 
            this.tablePanel1.SetColumn(this.checkEdit9, 0);
            this.checkEdit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit9.Location = new System.Drawing.Point(3, 165);
            this.checkEdit9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit9.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit9.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit9, 6);
            this.checkEdit9.Size = new System.Drawing.Size(18, 22);
            this.checkEdit9.TabIndex = 25;
            this.checkEdit9.Tag = "MultiEdit:HttpKioskMode";
            this.checkEdit9.Visible = false;
            // 
            // checkEditKioskMode
            // 
            this.tablePanel1.SetColumn(this.checkEditKioskMode, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditKioskMode, 2);
            this.checkEditKioskMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditKioskMode.Location = new System.Drawing.Point(27, 165);
            this.checkEditKioskMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditKioskMode.Name = "checkEditKioskMode";
            this.checkEditKioskMode.Properties.Caption = "Run in Kiosk-Mode";
            this.tablePanel1.SetRow(this.checkEditKioskMode, 6);
            this.checkEditKioskMode.Size = new System.Drawing.Size(718, 22);
            this.checkEditKioskMode.TabIndex = 26;
            // 
            // ConnectionPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ConnectionPropertiesControl";
            this.Size = new System.Drawing.Size(772, 485);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBrowser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDelayAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSubmitPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSubmit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreSecurityCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStandardBrowser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKioskMode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemove;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditStandardBrowser;
        private DevExpress.XtraEditors.LabelControl labelAuthentication;
        private DevExpress.XtraEditors.LabelControl labelCustomBrowser;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthentication;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBrowser;
        private DevExpress.XtraEditors.TextEdit textEditDelayAction;
        private DevExpress.XtraEditors.LabelControl labelDelayPageAction;
        private DevExpress.XtraEditors.CheckEdit checkEditSubmitPage;
        private DevExpress.XtraEditors.CheckEdit checkEditSubmit;
        private DevExpress.XtraEditors.LabelControl labelReadDoc;
        private DevExpress.XtraEditors.SimpleButton simpleButtonParseDoc;
        private DevExpress.XtraEditors.LabelControl labelAssignedFields;
        private DevExpress.XtraEditors.LabelControl labelFormBasedAssignments;
        private DevExpress.XtraEditors.CheckEdit checkEditIgnoreSecurityCert;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.TextEdit textEditLanguage;
        private DevExpress.XtraEditors.LabelControl labelControlLanguage;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEditKioskMode;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
    }
}
