namespace PlugInPleasant.Dialogs
{
  partial class BrowsePleasantSyncFolders
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label labelInfo;
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
    private DevExpress.XtraTreeList.TreeList treeList1;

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
      this.labelInfo = new System.Windows.Forms.Label();
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
      this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
      this.treeList1 = new DevExpress.XtraTreeList.TreeList();
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
      this.SuspendLayout();
      // 
      // labelInfo
      // 
      this.labelInfo.AutoSize = true;
      this.labelInfo.Location = new System.Drawing.Point(12, 12);
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Size = new System.Drawing.Size(223, 13);
      this.labelInfo.TabIndex = 0;
      this.labelInfo.Text = "Check all folders that should be synchronized";
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.WorkerReportsProgress = true;
      this.backgroundWorker1.WorkerSupportsCancellation = true;
      // 
      // simpleButtonCancel
      // 
      this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.simpleButtonCancel.Location = new System.Drawing.Point(440, 257);
      this.simpleButtonCancel.Name = "simpleButtonCancel";
      this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
      this.simpleButtonCancel.TabIndex = 3;
      this.simpleButtonCancel.Text = "Cancel";
      this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
      // 
      // simpleButtonOK
      // 
      this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.simpleButtonOK.Location = new System.Drawing.Point(360, 257);
      this.simpleButtonOK.Name = "simpleButtonOK";
      this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
      this.simpleButtonOK.TabIndex = 2;
      this.simpleButtonOK.Text = "OK";
      this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
      // 
      // treeList1
      // 
      this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeList1.Location = new System.Drawing.Point(15, 37);
      this.treeList1.Name = "treeList1";
      this.treeList1.Size = new System.Drawing.Size(500, 214);
      this.treeList1.TabIndex = 1;
      // 
      // BrowsePleasantSyncFolders
      // 
      this.AcceptButton = this.simpleButtonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.simpleButtonCancel;
      this.ClientSize = new System.Drawing.Size(527, 289);
      this.Controls.Add(this.treeList1);
      this.Controls.Add(this.simpleButtonOK);
      this.Controls.Add(this.simpleButtonCancel);
      this.Controls.Add(this.labelInfo);
      this.DoubleBuffered = true;
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BrowsePleasantSyncFolders";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "BrowseStartFolder";
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
