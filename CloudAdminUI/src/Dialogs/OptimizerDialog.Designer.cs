namespace CloudAdminUI.Dialogs
{
    partial class OptimizerDialog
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
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.warningBox1 = new DevComponents.DotNetBar.Controls.WarningBox();
            this.backgroundWorkerLostItems = new System.ComponentModel.BackgroundWorker();
            this.panelAll = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonXEqualParentChildFix = new DevComponents.DotNetBar.ButtonX();
            this.buttonXEqualParentChildAnalyse = new DevComponents.DotNetBar.ButtonX();
            this.labelXEqualParentChildResult = new DevComponents.DotNetBar.LabelX();
            this.labelXEqualParentChildInfo = new DevComponents.DotNetBar.LabelX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonXLostPropertiesFix = new DevComponents.DotNetBar.ButtonX();
            this.buttonXLostPropertiesAnalyse = new DevComponents.DotNetBar.ButtonX();
            this.labelXLostPropertiesResult = new DevComponents.DotNetBar.LabelX();
            this.labelXLostPropertiesInfo = new DevComponents.DotNetBar.LabelX();
            this.panelLostItems = new System.Windows.Forms.Panel();
            this.buttonXLostItemsFix = new DevComponents.DotNetBar.ButtonX();
            this.buttonXLostItemsAnalyse = new DevComponents.DotNetBar.ButtonX();
            this.labelXLostItemsResult = new DevComponents.DotNetBar.LabelX();
            this.labelXLostItemsInfo = new DevComponents.DotNetBar.LabelX();
            this.backgroundWorkerLostProperties = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerEqualParentChild = new System.ComponentModel.BackgroundWorker();
            this.panelAll.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelLostItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonXClose
            // 
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXClose.Location = new System.Drawing.Point(553, 383);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(75, 23);
            this.buttonXClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXClose.TabIndex = 0;
            this.buttonXClose.Text = "Close";
            this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
            // 
            // warningBox1
            // 
            this.warningBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.warningBox1.BackColor = System.Drawing.Color.FromArgb(196, 219, 249);
            this.warningBox1.CloseButtonVisible = false;
            this.warningBox1.Location = new System.Drawing.Point(12, 12);
            this.warningBox1.Name = "warningBox1";
            this.warningBox1.OptionsButtonVisible = false;
            this.warningBox1.Size = new System.Drawing.Size(616, 63);
            this.warningBox1.TabIndex = 1;
            this.warningBox1.Text = "<b>Warning Box</b> control with <i>text-markup</i> support.";
            // 
            // backgroundWorkerLostItems
            // 
            this.backgroundWorkerLostItems.WorkerReportsProgress = true;
            this.backgroundWorkerLostItems.WorkerSupportsCancellation = true;
            // 
            // panelAll
            // 
            this.panelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAll.AutoScroll = true;
            this.panelAll.Controls.Add(this.panel2);
            this.panelAll.Controls.Add(this.panel1);
            this.panelAll.Controls.Add(this.panelLostItems);
            this.panelAll.Location = new System.Drawing.Point(12, 90);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(616, 281);
            this.panelAll.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.buttonXEqualParentChildFix);
            this.panel2.Controls.Add(this.buttonXEqualParentChildAnalyse);
            this.panel2.Controls.Add(this.labelXEqualParentChildResult);
            this.panel2.Controls.Add(this.labelXEqualParentChildInfo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 200);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(599, 100);
            this.panel2.TabIndex = 2;
            // 
            // buttonXEqualParentChildFix
            // 
            this.buttonXEqualParentChildFix.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXEqualParentChildFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXEqualParentChildFix.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXEqualParentChildFix.Enabled = false;
            this.buttonXEqualParentChildFix.Location = new System.Drawing.Point(513, 53);
            this.buttonXEqualParentChildFix.Name = "buttonXEqualParentChildFix";
            this.buttonXEqualParentChildFix.Size = new System.Drawing.Size(75, 23);
            this.buttonXEqualParentChildFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXEqualParentChildFix.TabIndex = 3;
            this.buttonXEqualParentChildFix.Text = "Fix";
            this.buttonXEqualParentChildFix.Click += new System.EventHandler(this.buttonXEqualParentChildFix_Click);
            // 
            // buttonXEqualParentChildAnalyse
            // 
            this.buttonXEqualParentChildAnalyse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXEqualParentChildAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXEqualParentChildAnalyse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXEqualParentChildAnalyse.Location = new System.Drawing.Point(513, 14);
            this.buttonXEqualParentChildAnalyse.Name = "buttonXEqualParentChildAnalyse";
            this.buttonXEqualParentChildAnalyse.Size = new System.Drawing.Size(75, 23);
            this.buttonXEqualParentChildAnalyse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXEqualParentChildAnalyse.TabIndex = 2;
            this.buttonXEqualParentChildAnalyse.Text = "Analyse";
            this.buttonXEqualParentChildAnalyse.Click += new System.EventHandler(this.buttonXEqualParentChildAnalyse_Click);
            // 
            // labelXEqualParentChildResult
            // 
            this.labelXEqualParentChildResult.BackgroundStyle.Class = "";
            this.labelXEqualParentChildResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXEqualParentChildResult.Location = new System.Drawing.Point(3, 47);
            this.labelXEqualParentChildResult.Name = "labelXEqualParentChildResult";
            this.labelXEqualParentChildResult.Size = new System.Drawing.Size(485, 33);
            this.labelXEqualParentChildResult.TabIndex = 1;
            this.labelXEqualParentChildResult.Text = "Result of equal pareant child properties";
            this.labelXEqualParentChildResult.WordWrap = true;
            // 
            // labelXEqualParentChildInfo
            // 
            this.labelXEqualParentChildInfo.BackgroundStyle.Class = "";
            this.labelXEqualParentChildInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXEqualParentChildInfo.Location = new System.Drawing.Point(3, 8);
            this.labelXEqualParentChildInfo.Name = "labelXEqualParentChildInfo";
            this.labelXEqualParentChildInfo.Size = new System.Drawing.Size(485, 33);
            this.labelXEqualParentChildInfo.TabIndex = 0;
            this.labelXEqualParentChildInfo.Text = "Check equal parent child properties";
            this.labelXEqualParentChildInfo.WordWrap = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonXLostPropertiesFix);
            this.panel1.Controls.Add(this.buttonXLostPropertiesAnalyse);
            this.panel1.Controls.Add(this.labelXLostPropertiesResult);
            this.panel1.Controls.Add(this.labelXLostPropertiesInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 100);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(599, 100);
            this.panel1.TabIndex = 1;
            // 
            // buttonXLostPropertiesFix
            // 
            this.buttonXLostPropertiesFix.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLostPropertiesFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXLostPropertiesFix.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXLostPropertiesFix.Enabled = false;
            this.buttonXLostPropertiesFix.Location = new System.Drawing.Point(513, 53);
            this.buttonXLostPropertiesFix.Name = "buttonXLostPropertiesFix";
            this.buttonXLostPropertiesFix.Size = new System.Drawing.Size(75, 23);
            this.buttonXLostPropertiesFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLostPropertiesFix.TabIndex = 3;
            this.buttonXLostPropertiesFix.Text = "Fix";
            this.buttonXLostPropertiesFix.Click += new System.EventHandler(this.buttonXLostPropertiesFix_Click);
            // 
            // buttonXLostPropertiesAnalyse
            // 
            this.buttonXLostPropertiesAnalyse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLostPropertiesAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXLostPropertiesAnalyse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXLostPropertiesAnalyse.Location = new System.Drawing.Point(513, 14);
            this.buttonXLostPropertiesAnalyse.Name = "buttonXLostPropertiesAnalyse";
            this.buttonXLostPropertiesAnalyse.Size = new System.Drawing.Size(75, 23);
            this.buttonXLostPropertiesAnalyse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLostPropertiesAnalyse.TabIndex = 2;
            this.buttonXLostPropertiesAnalyse.Text = "Analyse";
            this.buttonXLostPropertiesAnalyse.Click += new System.EventHandler(this.buttonXLostPropertiesAnalyse_Click);
            // 
            // labelXLostPropertiesResult
            // 
            this.labelXLostPropertiesResult.BackgroundStyle.Class = "";
            this.labelXLostPropertiesResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLostPropertiesResult.Location = new System.Drawing.Point(3, 47);
            this.labelXLostPropertiesResult.Name = "labelXLostPropertiesResult";
            this.labelXLostPropertiesResult.Size = new System.Drawing.Size(485, 33);
            this.labelXLostPropertiesResult.TabIndex = 1;
            this.labelXLostPropertiesResult.Text = "Result of lost properties";
            this.labelXLostPropertiesResult.WordWrap = true;
            // 
            // labelXLostPropertiesInfo
            // 
            this.labelXLostPropertiesInfo.BackgroundStyle.Class = "";
            this.labelXLostPropertiesInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLostPropertiesInfo.Location = new System.Drawing.Point(3, 8);
            this.labelXLostPropertiesInfo.Name = "labelXLostPropertiesInfo";
            this.labelXLostPropertiesInfo.Size = new System.Drawing.Size(485, 33);
            this.labelXLostPropertiesInfo.TabIndex = 0;
            this.labelXLostPropertiesInfo.Text = "Check lost properties";
            this.labelXLostPropertiesInfo.WordWrap = true;
            // 
            // panelLostItems
            // 
            this.panelLostItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLostItems.Controls.Add(this.buttonXLostItemsFix);
            this.panelLostItems.Controls.Add(this.buttonXLostItemsAnalyse);
            this.panelLostItems.Controls.Add(this.labelXLostItemsResult);
            this.panelLostItems.Controls.Add(this.labelXLostItemsInfo);
            this.panelLostItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLostItems.Location = new System.Drawing.Point(0, 0);
            this.panelLostItems.Name = "panelLostItems";
            this.panelLostItems.Size = new System.Drawing.Size(599, 100);
            this.panelLostItems.TabIndex = 0;
            // 
            // buttonXLostItemsFix
            // 
            this.buttonXLostItemsFix.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLostItemsFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXLostItemsFix.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXLostItemsFix.Enabled = false;
            this.buttonXLostItemsFix.Location = new System.Drawing.Point(513, 53);
            this.buttonXLostItemsFix.Name = "buttonXLostItemsFix";
            this.buttonXLostItemsFix.Size = new System.Drawing.Size(75, 23);
            this.buttonXLostItemsFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLostItemsFix.TabIndex = 3;
            this.buttonXLostItemsFix.Text = "Fix";
            this.buttonXLostItemsFix.Click += new System.EventHandler(this.buttonXLostItemsFix_Click);
            // 
            // buttonXLostItemsAnalyse
            // 
            this.buttonXLostItemsAnalyse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLostItemsAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXLostItemsAnalyse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXLostItemsAnalyse.Location = new System.Drawing.Point(513, 14);
            this.buttonXLostItemsAnalyse.Name = "buttonXLostItemsAnalyse";
            this.buttonXLostItemsAnalyse.Size = new System.Drawing.Size(75, 23);
            this.buttonXLostItemsAnalyse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLostItemsAnalyse.TabIndex = 2;
            this.buttonXLostItemsAnalyse.Text = "Analyse";
            this.buttonXLostItemsAnalyse.Click += new System.EventHandler(this.buttonXLostItemsAnalyse_Click);
            // 
            // labelXLostItemsResult
            // 
            this.labelXLostItemsResult.BackgroundStyle.Class = "";
            this.labelXLostItemsResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLostItemsResult.Location = new System.Drawing.Point(3, 47);
            this.labelXLostItemsResult.Name = "labelXLostItemsResult";
            this.labelXLostItemsResult.Size = new System.Drawing.Size(485, 33);
            this.labelXLostItemsResult.TabIndex = 1;
            this.labelXLostItemsResult.Text = "Result of lost items";
            this.labelXLostItemsResult.WordWrap = true;
            // 
            // labelXLostItemsInfo
            // 
            this.labelXLostItemsInfo.BackgroundStyle.Class = "";
            this.labelXLostItemsInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLostItemsInfo.Location = new System.Drawing.Point(3, 8);
            this.labelXLostItemsInfo.Name = "labelXLostItemsInfo";
            this.labelXLostItemsInfo.Size = new System.Drawing.Size(485, 33);
            this.labelXLostItemsInfo.TabIndex = 0;
            this.labelXLostItemsInfo.Text = "<b>Check lost items</b>";
            this.labelXLostItemsInfo.WordWrap = true;
            // 
            // backgroundWorkerLostProperties
            // 
            this.backgroundWorkerLostProperties.WorkerReportsProgress = true;
            this.backgroundWorkerLostProperties.WorkerSupportsCancellation = true;
            // 
            // backgroundWorkerEqualParentChild
            // 
            this.backgroundWorkerEqualParentChild.WorkerReportsProgress = true;
            this.backgroundWorkerEqualParentChild.WorkerSupportsCancellation = true;
            // 
            // OptimizerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonXClose;
            this.ClientSize = new System.Drawing.Size(640, 412);
            this.Controls.Add(this.panelAll);
            this.Controls.Add(this.warningBox1);
            this.Controls.Add(this.buttonXClose);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptimizerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CheckDuplicatesDialog";
            this.panelAll.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelLostItems.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ButtonX buttonXClose;
        private DevComponents.DotNetBar.Controls.WarningBox warningBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLostItems;
        private System.Windows.Forms.Panel panelAll;
        private System.Windows.Forms.Panel panelLostItems;
        private DevComponents.DotNetBar.ButtonX buttonXLostItemsFix;
        private DevComponents.DotNetBar.ButtonX buttonXLostItemsAnalyse;
        private DevComponents.DotNetBar.LabelX labelXLostItemsResult;
        private DevComponents.DotNetBar.LabelX labelXLostItemsInfo;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX buttonXLostPropertiesFix;
        private DevComponents.DotNetBar.ButtonX buttonXLostPropertiesAnalyse;
        private DevComponents.DotNetBar.LabelX labelXLostPropertiesResult;
        private DevComponents.DotNetBar.LabelX labelXLostPropertiesInfo;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLostProperties;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.ButtonX buttonXEqualParentChildFix;
        private DevComponents.DotNetBar.ButtonX buttonXEqualParentChildAnalyse;
        private DevComponents.DotNetBar.LabelX labelXEqualParentChildResult;
        private DevComponents.DotNetBar.LabelX labelXEqualParentChildInfo;
        private System.ComponentModel.BackgroundWorker backgroundWorkerEqualParentChild;
    }
}
