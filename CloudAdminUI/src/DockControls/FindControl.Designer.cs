namespace CloudAdminUI.DockControls
{
    partial class FindControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonStart;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConnect;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGoto;
        private DevExpress.XtraEditors.LabelControl labelIn;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditIn;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAttribute;
        private DevExpress.XtraEditors.LabelControl labelAttribute;
        private DevExpress.XtraEditors.TextEdit textEditFind;
        private DevExpress.XtraEditors.LabelControl labelFind;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPath;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDestination;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIpAddress;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCustom1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCustom2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCustom3;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditLoadAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUsername;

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
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.checkEditLoadAll = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonStart = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonConnect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonGoto = new DevExpress.XtraEditors.SimpleButton();
            this.labelIn = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditIn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditAttribute = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAttribute = new DevExpress.XtraEditors.LabelControl();
            this.textEditFind = new DevExpress.XtraEditors.TextEdit();
            this.labelFind = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDestination = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIpAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCustom1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCustom2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCustom3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridColumnUsername = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditIn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAttribute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoTabOrder = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 125F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 65F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 125F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 25F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 125F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 75F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 105F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 105F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 105F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30F)});
            this.tablePanel1.Controls.Add(this.checkEditLoadAll);
            this.tablePanel1.Controls.Add(this.simpleButtonStart);
            this.tablePanel1.Controls.Add(this.simpleButtonConnect);
            this.tablePanel1.Controls.Add(this.simpleButtonGoto);
            this.tablePanel1.Controls.Add(this.labelIn);
            this.tablePanel1.Controls.Add(this.comboBoxEditIn);
            this.tablePanel1.Controls.Add(this.comboBoxEditAttribute);
            this.tablePanel1.Controls.Add(this.labelAttribute);
            this.tablePanel1.Controls.Add(this.textEditFind);
            this.tablePanel1.Controls.Add(this.labelFind);
            this.tablePanel1.Controls.Add(this.simpleButtonRefresh);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(1021, 33);
            this.tablePanel1.TabIndex = 3;
            // 
            // checkEditLoadAll
            // 
            this.tablePanel1.SetColumn(this.checkEditLoadAll, 7);
            this.checkEditLoadAll.Location = new System.Drawing.Point(548, 3);
            this.checkEditLoadAll.Name = "checkEditLoadAll";
            this.checkEditLoadAll.Properties.Caption = "Load all";
            this.tablePanel1.SetRow(this.checkEditLoadAll, 0);
            this.checkEditLoadAll.Size = new System.Drawing.Size(69, 20);
            this.checkEditLoadAll.TabIndex = 10;
            // 
            // simpleButtonStart
            // 
            this.tablePanel1.SetColumn(this.simpleButtonStart, 10);
            this.simpleButtonStart.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.simpleButtonStart.Location = new System.Drawing.Point(833, 3);
            this.simpleButtonStart.Name = "simpleButtonStart";
            this.tablePanel1.SetRow(this.simpleButtonStart, 0);
            this.simpleButtonStart.Size = new System.Drawing.Size(99, 20);
            this.simpleButtonStart.TabIndex = 9;
            this.simpleButtonStart.Text = "Start";
            this.simpleButtonStart.Click += new System.EventHandler(this.simpleButtonStart_Click);
            // 
            // simpleButtonConnect
            // 
            this.tablePanel1.SetColumn(this.simpleButtonConnect, 9);
            this.simpleButtonConnect.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.simpleButtonConnect.Location = new System.Drawing.Point(728, 3);
            this.simpleButtonConnect.Name = "simpleButtonConnect";
            this.tablePanel1.SetRow(this.simpleButtonConnect, 0);
            this.simpleButtonConnect.Size = new System.Drawing.Size(99, 20);
            this.simpleButtonConnect.TabIndex = 8;
            this.simpleButtonConnect.Text = "Connect";
            this.simpleButtonConnect.Click += new System.EventHandler(this.simpleButtonConnect_Click);
            // 
            // simpleButtonGoto
            // 
            this.tablePanel1.SetColumn(this.simpleButtonGoto, 8);
            this.simpleButtonGoto.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.simpleButtonGoto.Location = new System.Drawing.Point(623, 3);
            this.simpleButtonGoto.Name = "simpleButtonGoto";
            this.tablePanel1.SetRow(this.simpleButtonGoto, 0);
            this.simpleButtonGoto.Size = new System.Drawing.Size(99, 20);
            this.simpleButtonGoto.TabIndex = 7;
            this.simpleButtonGoto.Text = "Goto";
            this.simpleButtonGoto.Click += new System.EventHandler(this.simpleButtonGoto_Click);
            // 
            // labelIn
            // 
            this.tablePanel1.SetColumn(this.labelIn, 5);
            this.labelIn.Location = new System.Drawing.Point(398, 6);
            this.labelIn.Name = "labelIn";
            this.tablePanel1.SetRow(this.labelIn, 0);
            this.labelIn.Size = new System.Drawing.Size(8, 13);
            this.labelIn.TabIndex = 6;
            this.labelIn.Text = "in";
            // 
            // comboBoxEditIn
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditIn, 6);
            this.comboBoxEditIn.Location = new System.Drawing.Point(423, 3);
            this.comboBoxEditIn.Name = "comboBoxEditIn";
            this.comboBoxEditIn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditIn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditIn, 0);
            this.comboBoxEditIn.Size = new System.Drawing.Size(119, 20);
            this.comboBoxEditIn.TabIndex = 5;
            this.comboBoxEditIn.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditIn_SelectedIndexChanged);
            // 
            // comboBoxEditAttribute
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditAttribute, 4);
            this.comboBoxEditAttribute.Location = new System.Drawing.Point(273, 3);
            this.comboBoxEditAttribute.Name = "comboBoxEditAttribute";
            this.comboBoxEditAttribute.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAttribute.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditAttribute, 0);
            this.comboBoxEditAttribute.Size = new System.Drawing.Size(119, 20);
            this.comboBoxEditAttribute.TabIndex = 4;
            this.comboBoxEditAttribute.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditAttribute_SelectedIndexChanged);
            // 
            // labelAttribute
            // 
            this.tablePanel1.SetColumn(this.labelAttribute, 3);
            this.labelAttribute.Location = new System.Drawing.Point(208, 6);
            this.labelAttribute.Name = "labelAttribute";
            this.tablePanel1.SetRow(this.labelAttribute, 0);
            this.labelAttribute.Size = new System.Drawing.Size(43, 13);
            this.labelAttribute.TabIndex = 3;
            this.labelAttribute.Text = "Attribute";
            // 
            // textEditFind
            // 
            this.tablePanel1.SetColumn(this.textEditFind, 2);
            this.textEditFind.Location = new System.Drawing.Point(83, 3);
            this.textEditFind.Name = "textEditFind";
            this.tablePanel1.SetRow(this.textEditFind, 0);
            this.textEditFind.Size = new System.Drawing.Size(119, 20);
            this.textEditFind.TabIndex = 1;
            this.textEditFind.EditValueChanged += new System.EventHandler(this.textEditFind_EditValueChanged);
            // 
            // labelFind
            // 
            this.tablePanel1.SetColumn(this.labelFind, 1);
            this.labelFind.Location = new System.Drawing.Point(33, 6);
            this.labelFind.Name = "labelFind";
            this.tablePanel1.SetRow(this.labelFind, 0);
            this.labelFind.Size = new System.Drawing.Size(20, 13);
            this.labelFind.TabIndex = 1;
            this.labelFind.Text = "Find";
            // 
            // simpleButtonRefresh
            // 
            this.tablePanel1.SetColumn(this.simpleButtonRefresh, 0);
            this.simpleButtonRefresh.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.simpleButtonRefresh.Location = new System.Drawing.Point(3, 3);
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            this.tablePanel1.SetRow(this.simpleButtonRefresh, 0);
            this.simpleButtonRefresh.Size = new System.Drawing.Size(24, 20);
            this.simpleButtonRefresh.TabIndex = 2;
            this.simpleButtonRefresh.Text = "Refresh";
            this.simpleButtonRefresh.Click += new System.EventHandler(this.simpleButtonRefresh_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 33);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridControl1.Size = new System.Drawing.Size(1021, 319);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gridView1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.gridView1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnImage,
            this.gridColumnName,
            this.gridColumnDescription,
            this.gridColumnType,
            this.gridColumnPath,
            this.gridColumnDestination,
            this.gridColumnUsername,
            this.gridColumnIpAddress,
            this.gridColumnCustom1,
            this.gridColumnCustom2,
            this.gridColumnCustom3});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnImage
            // 
            this.gridColumnImage.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColumnImage.FieldName = "ImageIndex";
            this.gridColumnImage.Name = "gridColumnImage";
            this.gridColumnImage.OptionsColumn.ShowCaption = false;
            this.gridColumnImage.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumnImage.OptionsFilter.AllowFilter = false;
            this.gridColumnImage.Visible = true;
            this.gridColumnImage.VisibleIndex = 0;
            this.gridColumnImage.Width = 30;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = "Name";
            this.gridColumnName.FieldName = "DisplayName";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 1;
            this.gridColumnName.Width = 93;
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.Caption = "Description";
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            this.gridColumnDescription.Visible = true;
            this.gridColumnDescription.VisibleIndex = 2;
            this.gridColumnDescription.Width = 93;
            // 
            // gridColumnType
            // 
            this.gridColumnType.Caption = "Type";
            this.gridColumnType.FieldName = "TypeText";
            this.gridColumnType.Name = "gridColumnType";
            this.gridColumnType.Visible = true;
            this.gridColumnType.VisibleIndex = 3;
            this.gridColumnType.Width = 93;
            // 
            // gridColumnPath
            // 
            this.gridColumnPath.Caption = "Path";
            this.gridColumnPath.FieldName = "DisplayPath";
            this.gridColumnPath.Name = "gridColumnPath";
            this.gridColumnPath.Visible = true;
            this.gridColumnPath.VisibleIndex = 4;
            this.gridColumnPath.Width = 93;
            // 
            // gridColumnDestination
            // 
            this.gridColumnDestination.Caption = "Destination";
            this.gridColumnDestination.FieldName = "Destination";
            this.gridColumnDestination.Name = "gridColumnDestination";
            this.gridColumnDestination.Visible = true;
            this.gridColumnDestination.VisibleIndex = 5;
            this.gridColumnDestination.Width = 93;
            // 
            // gridColumnIpAddress
            // 
            this.gridColumnIpAddress.Caption = "IP address";
            this.gridColumnIpAddress.FieldName = "IpAddress";
            this.gridColumnIpAddress.Name = "gridColumnIpAddress";
            this.gridColumnIpAddress.Visible = true;
            this.gridColumnIpAddress.VisibleIndex = 7;
            this.gridColumnIpAddress.Width = 93;
            // 
            // gridColumnCustom1
            // 
            this.gridColumnCustom1.Caption = "Custom1";
            this.gridColumnCustom1.FieldName = "Custom1";
            this.gridColumnCustom1.Name = "gridColumnCustom1";
            this.gridColumnCustom1.Visible = true;
            this.gridColumnCustom1.VisibleIndex = 8;
            this.gridColumnCustom1.Width = 93;
            // 
            // gridColumnCustom2
            // 
            this.gridColumnCustom2.Caption = "Custom2";
            this.gridColumnCustom2.FieldName = "Custom2";
            this.gridColumnCustom2.Name = "gridColumnCustom2";
            this.gridColumnCustom2.Visible = true;
            this.gridColumnCustom2.VisibleIndex = 9;
            this.gridColumnCustom2.Width = 93;
            // 
            // gridColumnCustom3
            // 
            this.gridColumnCustom3.Caption = "Custom3";
            this.gridColumnCustom3.FieldName = "Custom3";
            this.gridColumnCustom3.Name = "gridColumnCustom3";
            this.gridColumnCustom3.Visible = true;
            this.gridColumnCustom3.VisibleIndex = 10;
            this.gridColumnCustom3.Width = 102;
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            // 
            // gridColumnUsername
            // 
            this.gridColumnUsername.Caption = "User name";
            this.gridColumnUsername.FieldName = "Username";
            this.gridColumnUsername.Name = "gridColumnUsername";
            this.gridColumnUsername.Visible = true;
            this.gridColumnUsername.VisibleIndex = 6;
            // 
            // FindControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.tablePanel1);
            this.Name = "FindControl";
            this.Size = new System.Drawing.Size(1021, 352);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditIn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAttribute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
