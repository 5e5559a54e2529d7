namespace CloudAdminUI.DockControls
{
    public partial class ObjectOverviewControl
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditDescription;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHistory;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageChanges;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLogbook;
        private DevExpress.Utils.Layout.TablePanel tablePanelGeneral;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.Utils.Layout.TablePanel tablePanelHistory;
        private DevExpress.Utils.Layout.TablePanel tablePanelChanges;
        private DevExpress.Utils.Layout.TablePanel tablePanelLogbook;
        private DevExpress.XtraEditors.CheckButton checkButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private DevExpress.XtraEditors.LabelControl labelControlProtocol;
        private DevExpress.XtraEditors.LabelControl labelControlDestination;
        private DevExpress.XtraEditors.LabelControl labelControlProt;
        private DevExpress.XtraEditors.LabelControl labelControlDest;
        private DevExpress.XtraEditors.LabelControl labelControlPath;
        private DevExpress.XtraEditors.LabelControl labelControlPath_;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

        /// <summary>
        /// Gibt verwendete Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tablePanelGeneral = new DevExpress.Utils.Layout.TablePanel();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.checkButtonEdit = new DevExpress.XtraEditors.CheckButton();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPath = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPath_ = new DevExpress.XtraEditors.LabelControl();
            this.memoEditDescription = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlProt = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDest = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDestination = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProtocol = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHistory = new DevExpress.XtraTab.XtraTabPage();
            this.tablePanelHistory = new DevExpress.Utils.Layout.TablePanel();
            this.xtraTabPageChanges = new DevExpress.XtraTab.XtraTabPage();
            this.tablePanelChanges = new DevExpress.Utils.Layout.TablePanel();
            this.xtraTabPageLogbook = new DevExpress.XtraTab.XtraTabPage();
            this.tablePanelLogbook = new DevExpress.Utils.Layout.TablePanel();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelGeneral)).BeginInit();
            this.tablePanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelHistory)).BeginInit();
            this.xtraTabPageChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelChanges)).BeginInit();
            this.xtraTabPageLogbook.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelLogbook)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanelGeneral
            // 
            this.tablePanelGeneral.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.tablePanelGeneral.Appearance.Options.UseBackColor = true;
            this.tablePanelGeneral.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 110F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 80F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.tablePanelGeneral.Controls.Add(this.simpleButtonSave);
            this.tablePanelGeneral.Controls.Add(this.checkButtonEdit);
            this.tablePanelGeneral.Controls.Add(this.labelControlDescription);
            this.tablePanelGeneral.Controls.Add(this.labelControlPath);
            this.tablePanelGeneral.Controls.Add(this.labelControlPath_);
            this.tablePanelGeneral.Controls.Add(this.memoEditDescription);
            this.tablePanelGeneral.Controls.Add(this.labelControlProt);
            this.tablePanelGeneral.Controls.Add(this.labelControlDest);
            this.tablePanelGeneral.Controls.Add(this.labelControlDestination);
            this.tablePanelGeneral.Controls.Add(this.labelControlProtocol);
            this.tablePanelGeneral.Controls.Add(this.labelControlName);
            this.tablePanelGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tablePanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.tablePanelGeneral.Name = "tablePanelGeneral";
            this.tablePanelGeneral.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 40F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanelGeneral.Size = new System.Drawing.Size(610, 252);
            this.tablePanelGeneral.TabIndex = 36;
            this.tablePanelGeneral.UseSkinIndents = true;
            // 
            // simpleButtonSave
            // 
            this.tablePanelGeneral.SetColumn(this.simpleButtonSave, 2);
            this.simpleButtonSave.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.simpleButtonSave.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.simpleButtonSave.Location = new System.Drawing.Point(501, 156);
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.tablePanelGeneral.SetRow(this.simpleButtonSave, 5);
            this.simpleButtonSave.Size = new System.Drawing.Size(76, 22);
            this.simpleButtonSave.TabIndex = 21;
            this.simpleButtonSave.Text = "simpleButton2";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // checkButtonEdit
            // 
            this.tablePanelGeneral.SetColumn(this.checkButtonEdit, 2);
            this.checkButtonEdit.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.checkButtonEdit.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.checkButtonEdit.Location = new System.Drawing.Point(501, 130);
            this.checkButtonEdit.Name = "checkButtonEdit";
            this.tablePanelGeneral.SetRow(this.checkButtonEdit, 4);
            this.checkButtonEdit.Size = new System.Drawing.Size(76, 22);
            this.checkButtonEdit.TabIndex = 22;
            this.checkButtonEdit.Text = "checkButton1";
            this.checkButtonEdit.CheckedChanged += new System.EventHandler(this.checkButtonEdit_CheckedChanged);
            // 
            // labelControlDescription
            // 
            this.labelControlDescription.AllowHtmlString = true;
            this.labelControlDescription.Appearance.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.labelControlDescription.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlDescription, 0);
            this.labelControlDescription.Location = new System.Drawing.Point(13, 130);
            this.labelControlDescription.Name = "labelControlDescription";
            this.tablePanelGeneral.SetRow(this.labelControlDescription, 4);
            this.labelControlDescription.Size = new System.Drawing.Size(54, 12);
            this.labelControlDescription.TabIndex = 37;
            this.labelControlDescription.Text = "Description";
            // 
            // labelControlPath
            // 
            this.labelControlPath.AllowHtmlString = true;
            this.labelControlPath.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.labelControlPath.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlPath, 1);
            this.tablePanelGeneral.SetColumnSpan(this.labelControlPath, 2);
            this.labelControlPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPath.Location = new System.Drawing.Point(123, 104);
            this.labelControlPath.Name = "labelControlPath";
            this.tablePanelGeneral.SetRow(this.labelControlPath, 3);
            this.labelControlPath.Size = new System.Drawing.Size(454, 22);
            this.labelControlPath.TabIndex = 36;
            this.labelControlPath.Text = "Path";
            // 
            // labelControlPath_
            // 
            this.labelControlPath_.AllowHtmlString = true;
            this.labelControlPath_.Appearance.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.labelControlPath_.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlPath_, 0);
            this.labelControlPath_.Location = new System.Drawing.Point(13, 108);
            this.labelControlPath_.Name = "labelControlPath_";
            this.tablePanelGeneral.SetRow(this.labelControlPath_, 3);
            this.labelControlPath_.Size = new System.Drawing.Size(23, 13);
            this.labelControlPath_.TabIndex = 34;
            this.labelControlPath_.Text = "Path";
            // 
            // memoEditDescription
            // 
            this.tablePanelGeneral.SetColumn(this.memoEditDescription, 1);
            this.memoEditDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditDescription.Location = new System.Drawing.Point(123, 130);
            this.memoEditDescription.Name = "memoEditDescription";
            this.tablePanelGeneral.SetRow(this.memoEditDescription, 4);
            this.tablePanelGeneral.SetRowSpan(this.memoEditDescription, 3);
            this.memoEditDescription.Size = new System.Drawing.Size(374, 109);
            this.memoEditDescription.TabIndex = 18;
            // 
            // labelControlProt
            // 
            this.labelControlProt.AllowHtmlString = true;
            this.labelControlProt.Appearance.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.labelControlProt.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlProt, 0);
            this.labelControlProt.Location = new System.Drawing.Point(13, 82);
            this.labelControlProt.Name = "labelControlProt";
            this.tablePanelGeneral.SetRow(this.labelControlProt, 2);
            this.labelControlProt.Size = new System.Drawing.Size(41, 13);
            this.labelControlProt.TabIndex = 33;
            this.labelControlProt.Text = "Protocol";
            // 
            // labelControlDest
            // 
            this.labelControlDest.AllowHtmlString = true;
            this.labelControlDest.Appearance.FontStyleDelta = System.Drawing.FontStyle.Italic;
            this.labelControlDest.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlDest, 0);
            this.labelControlDest.Location = new System.Drawing.Point(13, 56);
            this.labelControlDest.Name = "labelControlDest";
            this.tablePanelGeneral.SetRow(this.labelControlDest, 1);
            this.labelControlDest.Size = new System.Drawing.Size(55, 13);
            this.labelControlDest.TabIndex = 32;
            this.labelControlDest.Text = "Destination";
            // 
            // labelControlDestination
            // 
            this.labelControlDestination.AllowHtmlString = true;
            this.labelControlDestination.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.labelControlDestination.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlDestination, 1);
            this.tablePanelGeneral.SetColumnSpan(this.labelControlDestination, 2);
            this.labelControlDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlDestination.Location = new System.Drawing.Point(123, 52);
            this.labelControlDestination.Name = "labelControlDestination";
            this.tablePanelGeneral.SetRow(this.labelControlDestination, 1);
            this.labelControlDestination.Size = new System.Drawing.Size(454, 22);
            this.labelControlDestination.TabIndex = 31;
            this.labelControlDestination.Text = "Destination";
            // 
            // labelControlProtocol
            // 
            this.labelControlProtocol.AllowHtmlString = true;
            this.labelControlProtocol.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.labelControlProtocol.Appearance.Options.UseFont = true;
            this.tablePanelGeneral.SetColumn(this.labelControlProtocol, 1);
            this.tablePanelGeneral.SetColumnSpan(this.labelControlProtocol, 2);
            this.labelControlProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlProtocol.Location = new System.Drawing.Point(123, 78);
            this.labelControlProtocol.Name = "labelControlProtocol";
            this.tablePanelGeneral.SetRow(this.labelControlProtocol, 2);
            this.labelControlProtocol.Size = new System.Drawing.Size(454, 22);
            this.labelControlProtocol.TabIndex = 30;
            this.labelControlProtocol.Text = "Path";
            // 
            // labelControlName
            // 
            this.labelControlName.Appearance.FontSizeDelta = 2;
            this.labelControlName.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlName.Appearance.Options.UseFont = true;
            this.labelControlName.Appearance.Options.UseForeColor = true;
            this.tablePanelGeneral.SetColumn(this.labelControlName, 0);
            this.tablePanelGeneral.SetColumnSpan(this.labelControlName, 2);
            this.labelControlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControlName.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelControlName.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.labelControlName.IndentBetweenImageAndText = 8;
            this.labelControlName.Location = new System.Drawing.Point(13, 12);
            this.labelControlName.Name = "labelControlName";
            this.tablePanelGeneral.SetRow(this.labelControlName, 0);
            this.labelControlName.Size = new System.Drawing.Size(484, 36);
            this.labelControlName.TabIndex = 29;
            this.labelControlName.Text = "Name";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AppearancePage.HeaderActive.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.xtraTabControl1.AppearancePage.HeaderActive.Options.UseFont = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 262);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageHistory;
            this.xtraTabControl1.Size = new System.Drawing.Size(610, 242);
            this.xtraTabControl1.TabIndex = 37;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHistory,
            this.xtraTabPageChanges,
            this.xtraTabPageLogbook});
            // 
            // xtraTabPageHistory
            // 
            this.xtraTabPageHistory.Controls.Add(this.tablePanelHistory);
            this.xtraTabPageHistory.Name = "xtraTabPageHistory";
            this.xtraTabPageHistory.Size = new System.Drawing.Size(608, 217);
            this.xtraTabPageHistory.Text = "History";
            // 
            // tablePanelHistory
            // 
            this.tablePanelHistory.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanelHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelHistory.Location = new System.Drawing.Point(0, 0);
            this.tablePanelHistory.Name = "tablePanelHistory";
            this.tablePanelHistory.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanelHistory.Size = new System.Drawing.Size(608, 217);
            this.tablePanelHistory.TabIndex = 0;
            this.tablePanelHistory.UseSkinIndents = true;
            // 
            // xtraTabPageChanges
            // 
            this.xtraTabPageChanges.Controls.Add(this.tablePanelChanges);
            this.xtraTabPageChanges.Name = "xtraTabPageChanges";
            this.xtraTabPageChanges.Size = new System.Drawing.Size(608, 255);
            this.xtraTabPageChanges.Text = "Changes";
            // 
            // tablePanelChanges
            // 
            this.tablePanelChanges.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanelChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelChanges.Location = new System.Drawing.Point(0, 0);
            this.tablePanelChanges.Name = "tablePanelChanges";
            this.tablePanelChanges.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanelChanges.Size = new System.Drawing.Size(608, 255);
            this.tablePanelChanges.TabIndex = 0;
            this.tablePanelChanges.UseSkinIndents = true;
            // 
            // xtraTabPageLogbook
            // 
            this.xtraTabPageLogbook.Controls.Add(this.tablePanelLogbook);
            this.xtraTabPageLogbook.Name = "xtraTabPageLogbook";
            this.xtraTabPageLogbook.Size = new System.Drawing.Size(608, 255);
            this.xtraTabPageLogbook.Text = "Logbook";
            // 
            // tablePanelLogbook
            // 
            this.tablePanelLogbook.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanelLogbook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelLogbook.Location = new System.Drawing.Point(0, 0);
            this.tablePanelLogbook.Name = "tablePanelLogbook";
            this.tablePanelLogbook.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanelLogbook.Size = new System.Drawing.Size(608, 255);
            this.tablePanelLogbook.TabIndex = 0;
            this.tablePanelLogbook.UseSkinIndents = true;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 252);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(610, 10);
            this.splitterControl1.TabIndex = 38;
            this.splitterControl1.TabStop = false;
            // 
            // ObjectOverviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.tablePanelGeneral);
            this.Name = "ObjectOverviewControl";
            this.Size = new System.Drawing.Size(610, 504);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelGeneral)).EndInit();
            this.tablePanelGeneral.ResumeLayout(false);
            this.tablePanelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelHistory)).EndInit();
            this.xtraTabPageChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelChanges)).EndInit();
            this.xtraTabPageLogbook.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelLogbook)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
