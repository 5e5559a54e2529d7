namespace CloudAdminUI.Dialogs
{
    partial class SplashScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.labelLeftTime = new DevExpress.XtraEditors.LabelControl();
            this.labelInfo = new DevExpress.XtraEditors.LabelControl();
            this.hyperlinkLabelControlMoreInfo = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.simpleButtonContinue = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBuy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImportLicense = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRegisterFreeware = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlProductName = new DevExpress.XtraEditors.LabelControl();
            this.hyperlinkLabelControlVendor = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.labelControlVersionInfo = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tablePanel2 = new DevExpress.Utils.Layout.TablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // labelLeftTime
            // 
            this.labelLeftTime.AllowHtmlString = true;
            this.labelLeftTime.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelLeftTime.Appearance.FontSizeDelta")));
            this.labelLeftTime.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelLeftTime.Appearance.Options.UseFont = true;
            this.labelLeftTime.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelLeftTime, "labelLeftTime");
            this.tablePanel2.SetColumn(this.labelLeftTime, 0);
            this.tablePanel2.SetColumnSpan(this.labelLeftTime, 4);
            this.labelLeftTime.Name = "labelLeftTime";
            this.tablePanel2.SetRow(this.labelLeftTime, 0);
            // 
            // labelInfo
            // 
            this.labelInfo.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelInfo.Appearance.FontSizeDelta")));
            this.labelInfo.Appearance.Options.UseFont = true;
            this.labelInfo.Appearance.Options.UseTextOptions = true;
            this.labelInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.tablePanel2.SetColumn(this.labelInfo, 0);
            this.tablePanel2.SetColumnSpan(this.labelInfo, 3);
            this.labelInfo.Name = "labelInfo";
            this.tablePanel2.SetRow(this.labelInfo, 2);
            this.tablePanel2.SetRowSpan(this.labelInfo, 5);
            // 
            // hyperlinkLabelControlMoreInfo
            // 
            this.tablePanel2.SetColumn(this.hyperlinkLabelControlMoreInfo, 0);
            this.tablePanel2.SetColumnSpan(this.hyperlinkLabelControlMoreInfo, 3);
            resources.ApplyResources(this.hyperlinkLabelControlMoreInfo, "hyperlinkLabelControlMoreInfo");
            this.hyperlinkLabelControlMoreInfo.Name = "hyperlinkLabelControlMoreInfo";
            this.tablePanel2.SetRow(this.hyperlinkLabelControlMoreInfo, 7);
            this.hyperlinkLabelControlMoreInfo.Click += new System.EventHandler(this.hyperlinkLabelControlMoreInfo_Click);
            // 
            // simpleButtonContinue
            // 
            this.simpleButtonContinue.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButtonContinue.Appearance.FontSizeDelta")));
            this.simpleButtonContinue.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("simpleButtonContinue.Appearance.FontStyleDelta")));
            this.simpleButtonContinue.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.simpleButtonContinue, 3);
            resources.ApplyResources(this.simpleButtonContinue, "simpleButtonContinue");
            this.simpleButtonContinue.Name = "simpleButtonContinue";
            this.tablePanel2.SetRow(this.simpleButtonContinue, 3);
            this.simpleButtonContinue.Click += new System.EventHandler(this.simpleButtonContinue_Click);
            // 
            // simpleButtonBuy
            // 
            this.simpleButtonBuy.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButtonBuy.Appearance.FontSizeDelta")));
            this.simpleButtonBuy.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.simpleButtonBuy, 3);
            resources.ApplyResources(this.simpleButtonBuy, "simpleButtonBuy");
            this.simpleButtonBuy.Name = "simpleButtonBuy";
            this.tablePanel2.SetRow(this.simpleButtonBuy, 7);
            this.simpleButtonBuy.Click += new System.EventHandler(this.simpleButtonBuy_Click);
            // 
            // simpleButtonImportLicense
            // 
            this.simpleButtonImportLicense.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButtonImportLicense.Appearance.FontSizeDelta")));
            this.simpleButtonImportLicense.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.simpleButtonImportLicense, 3);
            resources.ApplyResources(this.simpleButtonImportLicense, "simpleButtonImportLicense");
            this.simpleButtonImportLicense.Name = "simpleButtonImportLicense";
            this.tablePanel2.SetRow(this.simpleButtonImportLicense, 6);
            this.simpleButtonImportLicense.Click += new System.EventHandler(this.simpleButtonImportLicense_Click);
            // 
            // simpleButtonRegisterFreeware
            // 
            this.simpleButtonRegisterFreeware.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButtonRegisterFreeware.Appearance.FontSizeDelta")));
            this.simpleButtonRegisterFreeware.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.simpleButtonRegisterFreeware, 3);
            resources.ApplyResources(this.simpleButtonRegisterFreeware, "simpleButtonRegisterFreeware");
            this.simpleButtonRegisterFreeware.Name = "simpleButtonRegisterFreeware";
            this.tablePanel2.SetRow(this.simpleButtonRegisterFreeware, 5);
            this.simpleButtonRegisterFreeware.Click += new System.EventHandler(this.simpleButtonRegisterFreeware_Click);
            // 
            // labelControlProductName
            // 
            this.labelControlProductName.AllowHtmlString = true;
            this.labelControlProductName.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControlProductName.Appearance.FontSizeDelta")));
            this.labelControlProductName.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControlProductName.Appearance.FontStyleDelta")));
            this.labelControlProductName.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlProductName.Appearance.Options.UseFont = true;
            this.labelControlProductName.Appearance.Options.UseForeColor = true;
            this.labelControlProductName.Appearance.Options.UseTextOptions = true;
            this.labelControlProductName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControlProductName.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tablePanel1.SetColumn(this.labelControlProductName, 1);
            this.tablePanel1.SetColumnSpan(this.labelControlProductName, 2);
            resources.ApplyResources(this.labelControlProductName, "labelControlProductName");
            this.labelControlProductName.Name = "labelControlProductName";
            this.tablePanel1.SetRow(this.labelControlProductName, 0);
            // 
            // hyperlinkLabelControlVendor
            // 
            this.hyperlinkLabelControlVendor.Appearance.FontSizeDelta = ((int)(resources.GetObject("hyperlinkLabelControlVendor.Appearance.FontSizeDelta")));
            this.hyperlinkLabelControlVendor.Appearance.ForeColor = System.Drawing.Color.White;
            this.hyperlinkLabelControlVendor.Appearance.LinkColor = ((System.Drawing.Color)(resources.GetObject("hyperlinkLabelControlVendor.Appearance.LinkColor")));
            this.hyperlinkLabelControlVendor.Appearance.Options.UseFont = true;
            this.hyperlinkLabelControlVendor.Appearance.Options.UseForeColor = true;
            this.hyperlinkLabelControlVendor.Appearance.Options.UseLinkColor = true;
            this.hyperlinkLabelControlVendor.Appearance.Options.UsePressedColor = true;
            this.hyperlinkLabelControlVendor.Appearance.Options.UseTextOptions = true;
            this.hyperlinkLabelControlVendor.Appearance.Options.UseVisitedColor = true;
            this.hyperlinkLabelControlVendor.Appearance.PressedColor = ((System.Drawing.Color)(resources.GetObject("hyperlinkLabelControlVendor.Appearance.PressedColor")));
            this.hyperlinkLabelControlVendor.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.hyperlinkLabelControlVendor.Appearance.VisitedColor = ((System.Drawing.Color)(resources.GetObject("hyperlinkLabelControlVendor.Appearance.VisitedColor")));
            this.tablePanel1.SetColumn(this.hyperlinkLabelControlVendor, 2);
            resources.ApplyResources(this.hyperlinkLabelControlVendor, "hyperlinkLabelControlVendor");
            this.hyperlinkLabelControlVendor.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.hyperlinkLabelControlVendor.Name = "hyperlinkLabelControlVendor";
            this.tablePanel1.SetRow(this.hyperlinkLabelControlVendor, 3);
            this.hyperlinkLabelControlVendor.Click += new System.EventHandler(this.hyperlinkLabelControlVendor_Click);
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 42.76F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 313F)});
            this.tablePanel1.ContentImage = ((System.Drawing.Image)(resources.GetObject("tablePanel1.ContentImage")));
            this.tablePanel1.Controls.Add(this.labelControlVersionInfo);
            this.tablePanel1.Controls.Add(this.hyperlinkLabelControlVendor);
            this.tablePanel1.Controls.Add(this.labelControlProductName);
            resources.ApplyResources(this.tablePanel1, "tablePanel1");
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 35F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 28F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 28F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 55F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 35F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 15F)});
            this.tablePanel1.UseSkinIndents = true;
            // 
            // labelControlVersionInfo
            // 
            this.labelControlVersionInfo.AllowHtmlString = true;
            this.labelControlVersionInfo.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControlVersionInfo.Appearance.FontSizeDelta")));
            this.labelControlVersionInfo.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlVersionInfo.Appearance.Options.UseFont = true;
            this.labelControlVersionInfo.Appearance.Options.UseForeColor = true;
            this.labelControlVersionInfo.Appearance.Options.UseTextOptions = true;
            this.labelControlVersionInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControlVersionInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelControlVersionInfo, "labelControlVersionInfo");
            this.tablePanel1.SetColumn(this.labelControlVersionInfo, 1);
            this.tablePanel1.SetColumnSpan(this.labelControlVersionInfo, 2);
            this.labelControlVersionInfo.Name = "labelControlVersionInfo";
            this.tablePanel1.SetRow(this.labelControlVersionInfo, 1);
            this.tablePanel1.SetRowSpan(this.labelControlVersionInfo, 2);
            // 
            // simpleButtonCancel
            // 
            this.tablePanel2.SetColumn(this.simpleButtonCancel, 0);
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.tablePanel2.SetRow(this.simpleButtonCancel, 1);
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // tablePanel2
            // 
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 42.5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 9.1F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 63.5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 44.9F)});
            this.tablePanel2.Controls.Add(this.simpleButtonCancel);
            this.tablePanel2.Controls.Add(this.labelLeftTime);
            this.tablePanel2.Controls.Add(this.labelInfo);
            this.tablePanel2.Controls.Add(this.simpleButtonRegisterFreeware);
            this.tablePanel2.Controls.Add(this.simpleButtonBuy);
            this.tablePanel2.Controls.Add(this.simpleButtonImportLicense);
            this.tablePanel2.Controls.Add(this.hyperlinkLabelControlMoreInfo);
            this.tablePanel2.Controls.Add(this.simpleButtonContinue);
            resources.ApplyResources(this.tablePanel2, "tablePanel2");
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 43F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F)});
            this.tablePanel2.UseSkinIndents = true;
            // 
            // SplashScreen
            // 
            this.AcceptButton = this.simpleButtonContinue;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.simpleButtonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tablePanel2);
            this.Controls.Add(this.tablePanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.tablePanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.LabelControl labelLeftTime;
        private DevExpress.XtraEditors.LabelControl labelInfo;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControlMoreInfo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonContinue;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBuy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportLicense;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRegisterFreeware;
        private DevExpress.XtraEditors.LabelControl labelControlProductName;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControlVendor;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.Utils.Layout.TablePanel tablePanel2;
        private DevExpress.XtraEditors.LabelControl labelControlVersionInfo;
    }
}
