using DevExpress.XtraEditors;

namespace CloudAdminUI.Dialogs
{
	partial class CustomPropertiesDialog
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkEditMultiEditInfos = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.labelMultiEditInfos = new System.Windows.Forms.Label();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeList1 = new CloudAdminUI.Dialogs.TreeListWithoutSpace();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.panelDetailControl = new System.Windows.Forms.Panel();
			this.tablePanelUsage = new DevExpress.Utils.Layout.TablePanel();
			this.comboBoxEditUsageForAll = new DevExpress.XtraEditors.ComboBoxEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItemRemoveDefaultValues = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRemovePersonalValues = new DevExpress.XtraBars.BarButtonItem();
			this.checkEditUseForAll = new DevExpress.XtraEditors.CheckEdit();
			this.dropDownButtonPersonal = new DevExpress.XtraEditors.DropDownButton();
			this.popupMenuPersonal = new DevExpress.XtraBars.PopupMenu(this.components);
			this.dropDownButtonDefault = new DevExpress.XtraEditors.DropDownButton();
			this.popupMenuDefault = new DevExpress.XtraBars.PopupMenu(this.components);
			this.simpleButtonInherit = new DevExpress.XtraEditors.SimpleButton();
			this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
			this.comboBoxEditMultiEditUsageForAll = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditMultiEditUseForAll = new DevExpress.XtraEditors.CheckEdit();
			this.comboBoxEditMultiEditUsage = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditMultiEditSetUsage = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditMultiEditRemoveDefaultProps = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditMultiEditRemovePersonalProps = new DevExpress.XtraEditors.CheckEdit();
			this.panelExHeader = new DevExpress.XtraEditors.PanelControl();
			this.labelControlHeader = new DevExpress.XtraEditors.LabelControl();
			this.panelMultiEditItems = new System.Windows.Forms.Panel();
			this.hyperlinkLabelControlAffectedItems = new DevExpress.XtraEditors.HyperlinkLabelControl();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditInfos.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
			this.splitContainerControl1.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
			this.splitContainerControl1.Panel2.SuspendLayout();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanelUsage)).BeginInit();
			this.tablePanelUsage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUsageForAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseForAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuPersonal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDefault)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMultiEditUsageForAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditUseForAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMultiEditUsage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditSetUsage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditRemoveDefaultProps.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditRemovePersonalProps.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelExHeader)).BeginInit();
			this.panelExHeader.SuspendLayout();
			this.panelMultiEditItems.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.checkEditMultiEditInfos);
			this.panel1.Controls.Add(this.simpleButtonPrevious);
			this.panel1.Controls.Add(this.simpleButtonNext);
			this.panel1.Controls.Add(this.simpleButtonOK);
			this.panel1.Controls.Add(this.simpleButtonCancel);
			this.panel1.Controls.Add(this.labelMultiEditInfos);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(5, 371);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(750, 37);
			this.panel1.TabIndex = 4;
			// 
			// checkEditMultiEditInfos
			// 
			this.checkEditMultiEditInfos.Location = new System.Drawing.Point(2, 12);
			this.checkEditMultiEditInfos.Name = "checkEditMultiEditInfos";
			this.checkEditMultiEditInfos.Properties.Appearance.BackColor = System.Drawing.Color.PeachPuff;
			this.checkEditMultiEditInfos.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditMultiEditInfos.Properties.Caption = "";
			this.checkEditMultiEditInfos.Properties.ReadOnly = true;
			this.checkEditMultiEditInfos.Size = new System.Drawing.Size(20, 20);
			this.checkEditMultiEditInfos.TabIndex = 15;
			this.checkEditMultiEditInfos.Visible = false;
			// 
			// simpleButtonPrevious
			// 
			this.simpleButtonPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.simpleButtonPrevious.Location = new System.Drawing.Point(1, 8);
			this.simpleButtonPrevious.Margin = new System.Windows.Forms.Padding(2);
			this.simpleButtonPrevious.Name = "simpleButtonPrevious";
			this.simpleButtonPrevious.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonPrevious.TabIndex = 14;
			this.simpleButtonPrevious.Text = "<<";
			this.simpleButtonPrevious.Click += new System.EventHandler(this.simpleButtonPrevious_Click);
			// 
			// simpleButtonNext
			// 
			this.simpleButtonNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.simpleButtonNext.Location = new System.Drawing.Point(81, 9);
			this.simpleButtonNext.Margin = new System.Windows.Forms.Padding(2);
			this.simpleButtonNext.Name = "simpleButtonNext";
			this.simpleButtonNext.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonNext.TabIndex = 13;
			this.simpleButtonNext.Text = ">>";
			this.simpleButtonNext.Click += new System.EventHandler(this.simpleButtonNext_Click);
			// 
			// simpleButtonOK
			// 
			this.simpleButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButtonOK.Location = new System.Drawing.Point(591, 8);
			this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(2);
			this.simpleButtonOK.Name = "simpleButtonOK";
			this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonOK.TabIndex = 12;
			this.simpleButtonOK.Text = "OK";
			this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Location = new System.Drawing.Point(674, 8);
			this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(2);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonCancel.TabIndex = 11;
			this.simpleButtonCancel.Text = "Cancel";
			// 
			// labelMultiEditInfos
			// 
			this.labelMultiEditInfos.AutoSize = true;
			this.labelMultiEditInfos.Location = new System.Drawing.Point(32, 15);
			this.labelMultiEditInfos.Name = "labelMultiEditInfos";
			this.labelMultiEditInfos.Size = new System.Drawing.Size(35, 13);
			this.labelMultiEditInfos.TabIndex = 10;
			this.labelMultiEditInfos.Text = "label1";
			this.labelMultiEditInfos.Visible = false;
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Location = new System.Drawing.Point(5, 5);
			this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(48, 49, 48, 49);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.Controls.Add(this.panelDetailControl);
			this.splitContainerControl1.Panel2.Controls.Add(this.tablePanelUsage);
			this.splitContainerControl1.Panel2.Controls.Add(this.tablePanel1);
			this.splitContainerControl1.Panel2.Controls.Add(this.panelExHeader);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(750, 366);
			this.splitContainerControl1.SplitterPosition = 220;
			this.splitContainerControl1.TabIndex = 16;
			// 
			// treeList1
			// 
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumn1});
			this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList1.FixedLineWidth = 8;
			this.treeList1.HorzScrollStep = 1;
			this.treeList1.Location = new System.Drawing.Point(0, 0);
			this.treeList1.Margin = new System.Windows.Forms.Padding(0);
			this.treeList1.MinWidth = 110;
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsBehavior.Editable = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsSelection.SelectNodesOnRightClick = true;
			this.treeList1.OptionsView.ShowColumns = false;
			this.treeList1.OptionsView.ShowHorzLines = false;
			this.treeList1.OptionsView.ShowIndicator = false;
			this.treeList1.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.True;
			this.treeList1.OptionsView.ShowVertLines = false;
			this.treeList1.Size = new System.Drawing.Size(220, 366);
			this.treeList1.TabIndex = 0;
			this.treeList1.TreeLevelWidth = 20;
			this.treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "treeListColumn1";
			this.treeListColumn1.FieldName = "treeListColumn1";
			this.treeListColumn1.MinWidth = 100;
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			this.treeListColumn1.Width = 182;
			// 
			// panelDetailControl
			// 
			this.panelDetailControl.AutoScroll = true;
			this.panelDetailControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDetailControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDetailControl.Location = new System.Drawing.Point(0, 195);
			this.panelDetailControl.Margin = new System.Windows.Forms.Padding(0);
			this.panelDetailControl.Name = "panelDetailControl";
			this.panelDetailControl.Padding = new System.Windows.Forms.Padding(4);
			this.panelDetailControl.Size = new System.Drawing.Size(520, 171);
			this.panelDetailControl.TabIndex = 17;
			// 
			// tablePanelUsage
			// 
			this.tablePanelUsage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.tablePanelUsage.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F)});
			this.tablePanelUsage.Controls.Add(this.comboBoxEditUsageForAll);
			this.tablePanelUsage.Controls.Add(this.checkEditUseForAll);
			this.tablePanelUsage.Controls.Add(this.dropDownButtonPersonal);
			this.tablePanelUsage.Controls.Add(this.dropDownButtonDefault);
			this.tablePanelUsage.Controls.Add(this.simpleButtonInherit);
			this.tablePanelUsage.Dock = System.Windows.Forms.DockStyle.Top;
			this.tablePanelUsage.Location = new System.Drawing.Point(0, 127);
			this.tablePanelUsage.Margin = new System.Windows.Forms.Padding(0);
			this.tablePanelUsage.Name = "tablePanelUsage";
			this.tablePanelUsage.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 40F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 1F)});
			this.tablePanelUsage.Size = new System.Drawing.Size(520, 68);
			this.tablePanelUsage.TabIndex = 19;
			// 
			// comboBoxEditUsageForAll
			// 
			this.tablePanelUsage.SetColumn(this.comboBoxEditUsageForAll, 2);
			this.comboBoxEditUsageForAll.Location = new System.Drawing.Point(347, 4);
			this.comboBoxEditUsageForAll.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
			this.comboBoxEditUsageForAll.MenuManager = this.barManager1;
			this.comboBoxEditUsageForAll.Name = "comboBoxEditUsageForAll";
			this.comboBoxEditUsageForAll.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditUsageForAll.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanelUsage.SetRow(this.comboBoxEditUsageForAll, 0);
			this.comboBoxEditUsageForAll.Size = new System.Drawing.Size(171, 20);
			this.comboBoxEditUsageForAll.TabIndex = 26;
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barButtonItemRemoveDefaultValues,
			this.barButtonItemRemovePersonalValues});
			this.barManager1.MaxItemId = 4;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(5, 5);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(750, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(5, 408);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(750, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(5, 5);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 403);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(755, 5);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 403);
			// 
			// barButtonItemRemoveDefaultValues
			// 
			this.barButtonItemRemoveDefaultValues.Caption = "Remove";
			this.barButtonItemRemoveDefaultValues.Id = 0;
			this.barButtonItemRemoveDefaultValues.Name = "barButtonItemRemoveDefaultValues";
			// 
			// barButtonItemRemovePersonalValues
			// 
			this.barButtonItemRemovePersonalValues.Caption = "Remove";
			this.barButtonItemRemovePersonalValues.Id = 1;
			this.barButtonItemRemovePersonalValues.Name = "barButtonItemRemovePersonalValues";
			// 
			// checkEditUseForAll
			// 
			this.tablePanelUsage.SetColumn(this.checkEditUseForAll, 0);
			this.tablePanelUsage.SetColumnSpan(this.checkEditUseForAll, 2);
			this.checkEditUseForAll.Location = new System.Drawing.Point(4, 4);
			this.checkEditUseForAll.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.checkEditUseForAll.MenuManager = this.barManager1;
			this.checkEditUseForAll.Name = "checkEditUseForAll";
			this.checkEditUseForAll.Properties.Appearance.BackColor = System.Drawing.Color.LightGray;
			this.checkEditUseForAll.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditUseForAll.Properties.Caption = "Usage for all users";
			this.tablePanelUsage.SetRow(this.checkEditUseForAll, 0);
			this.checkEditUseForAll.Size = new System.Drawing.Size(343, 20);
			this.checkEditUseForAll.TabIndex = 25;
			this.checkEditUseForAll.CheckedChanged += new System.EventHandler(this.checkEditUseForAll_CheckedChanged);
			// 
			// dropDownButtonPersonal
			// 
			this.dropDownButtonPersonal.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.dropDownButtonPersonal.Appearance.Options.UseTextOptions = true;
			this.dropDownButtonPersonal.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.dropDownButtonPersonal.AutoSize = true;
			this.tablePanelUsage.SetColumn(this.dropDownButtonPersonal, 2);
			this.dropDownButtonPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dropDownButtonPersonal.DropDownControl = this.popupMenuPersonal;
			this.dropDownButtonPersonal.Location = new System.Drawing.Point(346, 27);
			this.dropDownButtonPersonal.Margin = new System.Windows.Forms.Padding(0);
			this.dropDownButtonPersonal.Name = "dropDownButtonPersonal";
			this.tablePanelUsage.SetRow(this.dropDownButtonPersonal, 1);
			this.dropDownButtonPersonal.Size = new System.Drawing.Size(173, 40);
			this.dropDownButtonPersonal.TabIndex = 23;
			this.dropDownButtonPersonal.Text = "Personal";
			this.dropDownButtonPersonal.Click += new System.EventHandler(this.dropDownButtonPersonal_Click);
			// 
			// popupMenuPersonal
			// 
			this.popupMenuPersonal.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemovePersonalValues)});
			this.popupMenuPersonal.Manager = this.barManager1;
			this.popupMenuPersonal.Name = "popupMenuPersonal";
			// 
			// dropDownButtonDefault
			// 
			this.dropDownButtonDefault.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.dropDownButtonDefault.Appearance.Options.UseTextOptions = true;
			this.dropDownButtonDefault.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.dropDownButtonDefault.AutoSize = true;
			this.tablePanelUsage.SetColumn(this.dropDownButtonDefault, 0);
			this.dropDownButtonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dropDownButtonDefault.DropDownControl = this.popupMenuDefault;
			this.dropDownButtonDefault.Location = new System.Drawing.Point(1, 27);
			this.dropDownButtonDefault.Margin = new System.Windows.Forms.Padding(0);
			this.dropDownButtonDefault.Name = "dropDownButtonDefault";
			this.tablePanelUsage.SetRow(this.dropDownButtonDefault, 1);
			this.dropDownButtonDefault.Size = new System.Drawing.Size(173, 40);
			this.dropDownButtonDefault.TabIndex = 22;
			this.dropDownButtonDefault.Text = "Default";
			this.dropDownButtonDefault.Click += new System.EventHandler(this.dropDownButtonDefault_Click);
			// 
			// popupMenuDefault
			// 
			this.popupMenuDefault.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemoveDefaultValues)});
			this.popupMenuDefault.Manager = this.barManager1;
			this.popupMenuDefault.Name = "popupMenuDefault";
			// 
			// simpleButtonInherit
			// 
			this.simpleButtonInherit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.simpleButtonInherit.Appearance.Options.UseTextOptions = true;
			this.simpleButtonInherit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.simpleButtonInherit.AutoSize = true;
			this.tablePanelUsage.SetColumn(this.simpleButtonInherit, 1);
			this.simpleButtonInherit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simpleButtonInherit.Location = new System.Drawing.Point(174, 27);
			this.simpleButtonInherit.Margin = new System.Windows.Forms.Padding(0);
			this.simpleButtonInherit.Name = "simpleButtonInherit";
			this.tablePanelUsage.SetRow(this.simpleButtonInherit, 1);
			this.simpleButtonInherit.Size = new System.Drawing.Size(173, 40);
			this.simpleButtonInherit.TabIndex = 24;
			this.simpleButtonInherit.Text = "Inherited";
			this.simpleButtonInherit.Click += new System.EventHandler(this.simpleButtonInherit_Click);
			// 
			// tablePanel1
			// 
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
			this.tablePanel1.Controls.Add(this.comboBoxEditMultiEditUsageForAll);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditUseForAll);
			this.tablePanel1.Controls.Add(this.comboBoxEditMultiEditUsage);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditSetUsage);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditRemoveDefaultProps);
			this.tablePanel1.Controls.Add(this.checkEditMultiEditRemovePersonalProps);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tablePanel1.Location = new System.Drawing.Point(0, 46);
			this.tablePanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 10F)});
			this.tablePanel1.Size = new System.Drawing.Size(520, 81);
			this.tablePanel1.TabIndex = 18;
			// 
			// comboBoxEditMultiEditUsageForAll
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditMultiEditUsageForAll, 1);
			this.comboBoxEditMultiEditUsageForAll.Location = new System.Drawing.Point(263, 55);
			this.comboBoxEditMultiEditUsageForAll.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.comboBoxEditMultiEditUsageForAll.MenuManager = this.barManager1;
			this.comboBoxEditMultiEditUsageForAll.Name = "comboBoxEditMultiEditUsageForAll";
			this.comboBoxEditMultiEditUsageForAll.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditMultiEditUsageForAll.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditMultiEditUsageForAll, 2);
			this.comboBoxEditMultiEditUsageForAll.Size = new System.Drawing.Size(256, 20);
			this.comboBoxEditMultiEditUsageForAll.TabIndex = 9;
			// 
			// checkEditMultiEditUseForAll
			// 
			this.tablePanel1.SetColumn(this.checkEditMultiEditUseForAll, 0);
			this.checkEditMultiEditUseForAll.Location = new System.Drawing.Point(3, 55);
			this.checkEditMultiEditUseForAll.MenuManager = this.barManager1;
			this.checkEditMultiEditUseForAll.Name = "checkEditMultiEditUseForAll";
			this.checkEditMultiEditUseForAll.Properties.Caption = "Set \"Use active selection for all users\"";
			this.tablePanel1.SetRow(this.checkEditMultiEditUseForAll, 2);
			this.checkEditMultiEditUseForAll.Size = new System.Drawing.Size(254, 20);
			this.checkEditMultiEditUseForAll.TabIndex = 8;
			this.checkEditMultiEditUseForAll.CheckedChanged += new System.EventHandler(this.checkEditMultiEditUseForAll_CheckedChanged);
			// 
			// comboBoxEditMultiEditUsage
			// 
			this.tablePanel1.SetColumn(this.comboBoxEditMultiEditUsage, 1);
			this.comboBoxEditMultiEditUsage.Location = new System.Drawing.Point(263, 29);
			this.comboBoxEditMultiEditUsage.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.comboBoxEditMultiEditUsage.Name = "comboBoxEditMultiEditUsage";
			this.comboBoxEditMultiEditUsage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditMultiEditUsage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.tablePanel1.SetRow(this.comboBoxEditMultiEditUsage, 1);
			this.comboBoxEditMultiEditUsage.Size = new System.Drawing.Size(256, 20);
			this.comboBoxEditMultiEditUsage.TabIndex = 7;
			// 
			// checkEditMultiEditSetUsage
			// 
			this.tablePanel1.SetColumn(this.checkEditMultiEditSetUsage, 0);
			this.checkEditMultiEditSetUsage.Location = new System.Drawing.Point(3, 29);
			this.checkEditMultiEditSetUsage.Name = "checkEditMultiEditSetUsage";
			this.checkEditMultiEditSetUsage.Properties.Caption = "Set usage";
			this.tablePanel1.SetRow(this.checkEditMultiEditSetUsage, 1);
			this.checkEditMultiEditSetUsage.Size = new System.Drawing.Size(254, 20);
			this.checkEditMultiEditSetUsage.TabIndex = 4;
			this.checkEditMultiEditSetUsage.CheckedChanged += new System.EventHandler(this.checkEditMultiEditSetUsage_CheckedChanged);
			// 
			// checkEditMultiEditRemoveDefaultProps
			// 
			this.tablePanel1.SetColumn(this.checkEditMultiEditRemoveDefaultProps, 0);
			this.checkEditMultiEditRemoveDefaultProps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkEditMultiEditRemoveDefaultProps.Location = new System.Drawing.Point(3, 3);
			this.checkEditMultiEditRemoveDefaultProps.Name = "checkEditMultiEditRemoveDefaultProps";
			this.checkEditMultiEditRemoveDefaultProps.Properties.AutoWidth = true;
			this.checkEditMultiEditRemoveDefaultProps.Properties.Caption = "Remove default properties";
			this.tablePanel1.SetRow(this.checkEditMultiEditRemoveDefaultProps, 0);
			this.checkEditMultiEditRemoveDefaultProps.Size = new System.Drawing.Size(254, 20);
			this.checkEditMultiEditRemoveDefaultProps.TabIndex = 5;
			// 
			// checkEditMultiEditRemovePersonalProps
			// 
			this.tablePanel1.SetColumn(this.checkEditMultiEditRemovePersonalProps, 1);
			this.checkEditMultiEditRemovePersonalProps.Location = new System.Drawing.Point(263, 3);
			this.checkEditMultiEditRemovePersonalProps.Name = "checkEditMultiEditRemovePersonalProps";
			this.checkEditMultiEditRemovePersonalProps.Properties.Caption = "Remove personal properties";
			this.tablePanel1.SetRow(this.checkEditMultiEditRemovePersonalProps, 0);
			this.checkEditMultiEditRemovePersonalProps.Size = new System.Drawing.Size(254, 20);
			this.checkEditMultiEditRemovePersonalProps.TabIndex = 6;
			// 
			// panelExHeader
			// 
			this.panelExHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelExHeader.Controls.Add(this.labelControlHeader);
			this.panelExHeader.Controls.Add(this.panelMultiEditItems);
			this.panelExHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelExHeader.Location = new System.Drawing.Point(0, 0);
			this.panelExHeader.Margin = new System.Windows.Forms.Padding(72, 92, 72, 92);
			this.panelExHeader.Name = "panelExHeader";
			this.panelExHeader.Size = new System.Drawing.Size(520, 46);
			this.panelExHeader.TabIndex = 3;
			// 
			// labelControlHeader
			// 
			this.labelControlHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelControlHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelControlHeader.Appearance.Options.UseBackColor = true;
			this.labelControlHeader.Appearance.Options.UseFont = true;
			this.labelControlHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControlHeader.Location = new System.Drawing.Point(2, 2);
			this.labelControlHeader.Margin = new System.Windows.Forms.Padding(48, 49, 48, 49);
			this.labelControlHeader.Name = "labelControlHeader";
			this.labelControlHeader.Padding = new System.Windows.Forms.Padding(6);
			this.labelControlHeader.Size = new System.Drawing.Size(343, 42);
			this.labelControlHeader.TabIndex = 3;
			this.labelControlHeader.Text = "labelControl1";
			// 
			// panelMultiEditItems
			// 
			this.panelMultiEditItems.Controls.Add(this.hyperlinkLabelControlAffectedItems);
			this.panelMultiEditItems.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMultiEditItems.Location = new System.Drawing.Point(345, 2);
			this.panelMultiEditItems.Margin = new System.Windows.Forms.Padding(72, 92, 72, 92);
			this.panelMultiEditItems.Name = "panelMultiEditItems";
			this.panelMultiEditItems.Size = new System.Drawing.Size(173, 42);
			this.panelMultiEditItems.TabIndex = 2;
			this.panelMultiEditItems.Visible = false;
			// 
			// hyperlinkLabelControlAffectedItems
			// 
			this.hyperlinkLabelControlAffectedItems.Appearance.Options.UseTextOptions = true;
			this.hyperlinkLabelControlAffectedItems.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.hyperlinkLabelControlAffectedItems.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.hyperlinkLabelControlAffectedItems.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.hyperlinkLabelControlAffectedItems.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.hyperlinkLabelControlAffectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hyperlinkLabelControlAffectedItems.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.hyperlinkLabelControlAffectedItems.Location = new System.Drawing.Point(0, 0);
			this.hyperlinkLabelControlAffectedItems.Margin = new System.Windows.Forms.Padding(48, 49, 48, 49);
			this.hyperlinkLabelControlAffectedItems.Name = "hyperlinkLabelControlAffectedItems";
			this.hyperlinkLabelControlAffectedItems.Padding = new System.Windows.Forms.Padding(6);
			this.hyperlinkLabelControlAffectedItems.Size = new System.Drawing.Size(173, 42);
			this.hyperlinkLabelControlAffectedItems.TabIndex = 0;
			this.hyperlinkLabelControlAffectedItems.Text = "Affected Items";
			this.hyperlinkLabelControlAffectedItems.Click += new System.EventHandler(this.hyperlinkLabelControlAffectedItems_Click);
			// 
			// CustomPropertiesDialog
			// 
			this.AcceptButton = this.simpleButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(760, 413);
			this.Controls.Add(this.splitContainerControl1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.DoubleBuffered = true;
			this.HelpButton = true;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomPropertiesDialog";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CustomPropertiesDialog";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditInfos.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
			this.splitContainerControl1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
			this.splitContainerControl1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanelUsage)).EndInit();
			this.tablePanelUsage.ResumeLayout(false);
			this.tablePanelUsage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUsageForAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseForAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuPersonal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDefault)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.tablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMultiEditUsageForAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditUseForAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMultiEditUsage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditSetUsage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditRemoveDefaultProps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditMultiEditRemovePersonalProps.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelExHeader)).EndInit();
			this.panelExHeader.ResumeLayout(false);
			this.panelMultiEditItems.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
