namespace PlugInRDP.Controls
{
    partial class LocalResourcesControl
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraTreeList.TreeList tvResources;

        private DevExpress.XtraTreeList.Nodes.TreeListNode treeNode3 = new DevExpress.XtraTreeList.Nodes.TreeListNode();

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
            this.tvResources = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this.tvResources)).BeginInit();
            this.SuspendLayout();
            // 
            // tvResources
            // 
            this.tvResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvResources.Location = new System.Drawing.Point(0, 0);
            this.tvResources.Name = "tvResources";
            this.tvResources.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.tvResources.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.tvResources.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.tvResources.OptionsView.RootCheckBoxStyle = DevExpress.XtraTreeList.NodeCheckBoxStyle.Check;
            this.tvResources.Size = new System.Drawing.Size(366, 208);
            this.tvResources.TabIndex = 0;
            // 
            // LocalResourcesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvResources);
            this.Name = "LocalResourcesControl";
            this.Size = new System.Drawing.Size(366, 208);
            ((System.ComponentModel.ISupportInitialize)(this.tvResources)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
