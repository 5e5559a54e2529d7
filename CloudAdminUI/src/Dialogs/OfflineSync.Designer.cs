namespace CloudAdminUI.Dialogs
{
	partial class OfflineSync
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
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSelectNone = new System.Windows.Forms.ToolStripMenuItem();
			this.labelInfo = new System.Windows.Forms.Label();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
			this.labelLegend1 = new DevExpress.XtraEditors.LabelControl();
			this.labelLegend2 = new DevExpress.XtraEditors.LabelControl();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnCheck = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnTimestamp = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnActionType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnDestination = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnDetails = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemSelectAll,
			this.toolStripMenuItemSelectNone});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(138, 48);
			// 
			// toolStripMenuItemSelectAll
			// 
			this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
			this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(137, 22);
			this.toolStripMenuItemSelectAll.Text = "Select All";
			this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
			// 
			// toolStripMenuItemSelectNone
			// 
			this.toolStripMenuItemSelectNone.Name = "toolStripMenuItemSelectNone";
			this.toolStripMenuItemSelectNone.Size = new System.Drawing.Size(137, 22);
			this.toolStripMenuItemSelectNone.Text = "Select None";
			this.toolStripMenuItemSelectNone.Click += new System.EventHandler(this.toolStripMenuItemSelectNone_Click);
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelInfo.Location = new System.Drawing.Point(13, 13);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(725, 35);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "label1";
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Location = new System.Drawing.Point(663, 417);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonCancel.TabIndex = 5;
			this.simpleButtonCancel.Text = "Cancel";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// simpleButtonSync
			// 
			this.simpleButtonSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonSync.Location = new System.Drawing.Point(12, 417);
			this.simpleButtonSync.Name = "simpleButtonSync";
			this.simpleButtonSync.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonSync.TabIndex = 4;
			this.simpleButtonSync.Text = "Sync";
			this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
			// 
			// labelLegend1
			// 
			this.labelLegend1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelLegend1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.labelLegend1.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelLegend1.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			this.labelLegend1.Location = new System.Drawing.Point(16, 366);
			this.labelLegend1.Name = "labelLegend1";
			this.labelLegend1.Size = new System.Drawing.Size(41, 13);
			this.labelLegend1.TabIndex = 2;
			this.labelLegend1.Text = "Legend1";
			// 
			// labelLegend2
			// 
			this.labelLegend2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelLegend2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.labelLegend2.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelLegend2.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			this.labelLegend2.Location = new System.Drawing.Point(16, 389);
			this.labelLegend2.Name = "labelLegend2";
			this.labelLegend2.Size = new System.Drawing.Size(41, 13);
			this.labelLegend2.TabIndex = 3;
			this.labelLegend2.Text = "Legend2";
			// 
			// treeList1
			// 
			this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeList1.Appearance.FixedLine.BackColor = System.Drawing.SystemColors.ControlDark;
			this.treeList1.Appearance.FixedLine.Options.UseBackColor = true;
			this.treeList1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.treeList1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
			this.treeList1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
			this.treeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.treeList1.Appearance.HeaderPanel.Options.UseFont = true;
			this.treeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumnCheck,
			this.treeListColumnTimestamp,
			this.treeListColumnActionType,
			this.treeListColumnDestination,
			this.treeListColumnDetails});
			this.treeList1.ContextMenuStrip = this.contextMenuStrip1;
			this.treeList1.Location = new System.Drawing.Point(16, 39);
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsSelection.MultiSelect = true;
			this.treeList1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
			this.treeList1.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
			this.treeList1.OptionsView.ShowIndicator = false;
			this.treeList1.SelectImageList = this.svgImageCollection1;
			this.treeList1.Size = new System.Drawing.Size(722, 316);
			this.treeList1.TabIndex = 1;
			// 
			// treeListColumnCheck
			// 
			this.treeListColumnCheck.Name = "treeListColumnCheck";
			this.treeListColumnCheck.OptionsColumn.AllowEdit = false;
			this.treeListColumnCheck.Visible = true;
			this.treeListColumnCheck.VisibleIndex = 0;
			this.treeListColumnCheck.Width = 56;
			// 
			// treeListColumnTimestamp
			// 
			this.treeListColumnTimestamp.Caption = "Timestamp";
			this.treeListColumnTimestamp.FieldName = "Timestamp";
			this.treeListColumnTimestamp.Name = "treeListColumnTimestamp";
			this.treeListColumnTimestamp.OptionsColumn.AllowEdit = false;
			this.treeListColumnTimestamp.Visible = true;
			this.treeListColumnTimestamp.VisibleIndex = 1;
			this.treeListColumnTimestamp.Width = 143;
			// 
			// treeListColumnActionType
			// 
			this.treeListColumnActionType.Caption = "ActionType";
			this.treeListColumnActionType.FieldName = "ActionType";
			this.treeListColumnActionType.Name = "treeListColumnActionType";
			this.treeListColumnActionType.OptionsColumn.AllowEdit = false;
			this.treeListColumnActionType.Visible = true;
			this.treeListColumnActionType.VisibleIndex = 2;
			this.treeListColumnActionType.Width = 109;
			// 
			// treeListColumnDestination
			// 
			this.treeListColumnDestination.Caption = "Destination";
			this.treeListColumnDestination.FieldName = "Destination";
			this.treeListColumnDestination.Name = "treeListColumnDestination";
			this.treeListColumnDestination.OptionsColumn.AllowEdit = false;
			this.treeListColumnDestination.Visible = true;
			this.treeListColumnDestination.VisibleIndex = 3;
			this.treeListColumnDestination.Width = 179;
			// 
			// treeListColumnDetails
			// 
			this.treeListColumnDetails.Caption = "Details";
			this.treeListColumnDetails.FieldName = "Details";
			this.treeListColumnDetails.Name = "treeListColumnDetails";
			this.treeListColumnDetails.OptionsColumn.AllowEdit = false;
			this.treeListColumnDetails.Visible = true;
			this.treeListColumnDetails.VisibleIndex = 4;
			this.treeListColumnDetails.Width = 233;
			// 
			// OfflineSync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(750, 452);
			this.Controls.Add(this.treeList1);
			this.Controls.Add(this.labelLegend2);
			this.Controls.Add(this.labelLegend1);
			this.Controls.Add(this.simpleButtonSync);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.labelInfo);
			this.DoubleBuffered = true;
			this.HelpButton = true;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OfflineSync";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OfflineSync";
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectNone;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
		private DevExpress.XtraEditors.LabelControl labelLegend1;
		private DevExpress.XtraEditors.LabelControl labelLegend2;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTimestamp;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnActionType;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDestination;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDetails;
		private DevExpress.Utils.SvgImageCollection svgImageCollection1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnCheck;
	}
}
