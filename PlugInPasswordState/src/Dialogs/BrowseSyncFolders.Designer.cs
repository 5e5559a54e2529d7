namespace PlugInPasswordstate.Dialogs
{
	partial class BrowseSyncFolders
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
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
			this.labelInfo = new DevExpress.XtraEditors.LabelControl();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Location = new System.Drawing.Point(660, 377);
			this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Size = new System.Drawing.Size(112, 34);
			this.simpleButtonCancel.TabIndex = 3;
			this.simpleButtonCancel.Text = "Cancel";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// simpleButtonOK
			// 
			this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButtonOK.Location = new System.Drawing.Point(540, 377);
			this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.simpleButtonOK.Name = "simpleButtonOK";
			this.simpleButtonOK.Size = new System.Drawing.Size(112, 34);
			this.simpleButtonOK.TabIndex = 2;
			this.simpleButtonOK.Text = "OK";
			this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(18, 13);
			this.labelInfo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(319, 19);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "Check all folders that should be synchronized";
			// 
			// treeList1
			// 
			this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeList1.FixedLineWidth = 3;
			this.treeList1.HorzScrollStep = 4;
			this.treeList1.Location = new System.Drawing.Point(18, 41);
			this.treeList1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.treeList1.MinWidth = 30;
			this.treeList1.Name = "treeList1";
			this.treeList1.Size = new System.Drawing.Size(754, 327);
			this.treeList1.TabIndex = 1;
			this.treeList1.TreeLevelWidth = 27;
			// 
			// BrowseSyncFolders
			// 
			this.AcceptButton = this.simpleButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(790, 422);
			this.Controls.Add(this.treeList1);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.simpleButtonOK);
			this.Controls.Add(this.simpleButtonCancel);
			this.DoubleBuffered = true;
			this.IconOptions.ShowIcon = false;
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BrowseSyncFolders";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BrowseStartFolder";
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
		private DevExpress.XtraEditors.LabelControl labelInfo;
		private DevExpress.XtraTreeList.TreeList treeList1;
	}
}
