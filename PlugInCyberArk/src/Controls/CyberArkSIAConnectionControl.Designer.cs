namespace PlugInCyberArk.Controls
{
    partial class CyberArkSIAConnectionControl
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
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.textEditNetwork = new DevExpress.XtraEditors.TextEdit();
            this.textEditDomain = new DevExpress.XtraEditors.TextEdit();
            this.radioGroupTargetType = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupAccessTargetBy = new DevExpress.XtraEditors.RadioGroup();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlNetwork = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDomain = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTargetUser = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTargetType = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAccessTargetBy = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.textEditTargetUser = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNetwork.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTargetType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAccessTargetBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTargetUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 25.41F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 74.95F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.textEditTargetUser);
            this.tablePanel1.Controls.Add(this.textEditNetwork);
            this.tablePanel1.Controls.Add(this.textEditDomain);
            this.tablePanel1.Controls.Add(this.radioGroupTargetType);
            this.tablePanel1.Controls.Add(this.radioGroupAccessTargetBy);
            this.tablePanel1.Controls.Add(this.checkEdit6);
            this.tablePanel1.Controls.Add(this.checkEdit5);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.labelControlNetwork);
            this.tablePanel1.Controls.Add(this.labelControlDomain);
            this.tablePanel1.Controls.Add(this.labelControlTargetUser);
            this.tablePanel1.Controls.Add(this.labelControlTargetType);
            this.tablePanel1.Controls.Add(this.labelControlAccessTargetBy);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 32F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 32F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(722, 418);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditNetwork
            // 
            this.tablePanel1.SetColumn(this.textEditNetwork, 2);
            this.textEditNetwork.Location = new System.Drawing.Point(198, 152);
            this.textEditNetwork.Name = "textEditNetwork";
            this.tablePanel1.SetRow(this.textEditNetwork, 5);
            this.textEditNetwork.Size = new System.Drawing.Size(497, 20);
            this.textEditNetwork.TabIndex = 53;
            // 
            // textEditDomain
            // 
            this.tablePanel1.SetColumn(this.textEditDomain, 2);
            this.textEditDomain.Location = new System.Drawing.Point(198, 126);
            this.textEditDomain.Name = "textEditDomain";
            this.tablePanel1.SetRow(this.textEditDomain, 4);
            this.textEditDomain.Size = new System.Drawing.Size(497, 20);
            this.textEditDomain.TabIndex = 52;
            // 
            // radioGroupTargetType
            // 
            this.tablePanel1.SetColumn(this.radioGroupTargetType, 2);
            this.radioGroupTargetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupTargetType.Location = new System.Drawing.Point(198, 68);
            this.radioGroupTargetType.Name = "radioGroupTargetType";
            this.radioGroupTargetType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("O", "On-premises"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("C", "Cloud")});
            this.tablePanel1.SetRow(this.radioGroupTargetType, 2);
            this.radioGroupTargetType.Size = new System.Drawing.Size(497, 26);
            this.radioGroupTargetType.TabIndex = 51;
            this.radioGroupTargetType.SelectedIndexChanged += new System.EventHandler(this.radioGroupTargetType_SelectedIndexChanged);
            // 
            // radioGroupAccessTargetBy
            // 
            this.tablePanel1.SetColumn(this.radioGroupAccessTargetBy, 2);
            this.radioGroupAccessTargetBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupAccessTargetBy.Location = new System.Drawing.Point(198, 36);
            this.radioGroupAccessTargetBy.Name = "radioGroupAccessTargetBy";
            this.radioGroupAccessTargetBy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Z", "Zero Standing Privileges"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("V", "Vaulted Credentials")});
            this.tablePanel1.SetRow(this.radioGroupAccessTargetBy, 1);
            this.radioGroupAccessTargetBy.Size = new System.Drawing.Size(497, 26);
            this.radioGroupAccessTargetBy.TabIndex = 50;
            this.radioGroupAccessTargetBy.SelectedIndexChanged += new System.EventHandler(this.radioGroupAccessTargetBy_SelectedIndexChanged);
            // 
            // checkEdit6
            // 
            this.tablePanel1.SetColumn(this.checkEdit6, 0);
            this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit6.Location = new System.Drawing.Point(3, 151);
            this.checkEdit6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit6.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit6, 5);
            this.checkEdit6.Size = new System.Drawing.Size(18, 22);
            this.checkEdit6.TabIndex = 48;
            this.checkEdit6.Tag = "MultiEdit:CyberConnComponent";
            this.checkEdit6.Visible = false;
            // 
            // checkEdit5
            // 
            this.tablePanel1.SetColumn(this.checkEdit5, 0);
            this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit5.Location = new System.Drawing.Point(3, 125);
            this.checkEdit5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit5.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit5, 4);
            this.checkEdit5.Size = new System.Drawing.Size(18, 22);
            this.checkEdit5.TabIndex = 47;
            this.checkEdit5.Tag = "MultiEdit:CyberConnComponent";
            this.checkEdit5.Visible = false;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 99);
            this.checkEdit4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 3);
            this.checkEdit4.Size = new System.Drawing.Size(18, 22);
            this.checkEdit4.TabIndex = 46;
            this.checkEdit4.Tag = "MultiEdit:CyberConnComponent";
            this.checkEdit4.Visible = false;
            // 
            // labelControlNetwork
            // 
            this.tablePanel1.SetColumn(this.labelControlNetwork, 1);
            this.labelControlNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlNetwork.Location = new System.Drawing.Point(27, 152);
            this.labelControlNetwork.Name = "labelControlNetwork";
            this.tablePanel1.SetRow(this.labelControlNetwork, 5);
            this.labelControlNetwork.Size = new System.Drawing.Size(165, 20);
            this.labelControlNetwork.TabIndex = 45;
            this.labelControlNetwork.Text = "Network";
            // 
            // labelControlDomain
            // 
            this.tablePanel1.SetColumn(this.labelControlDomain, 1);
            this.labelControlDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlDomain.Location = new System.Drawing.Point(27, 126);
            this.labelControlDomain.Name = "labelControlDomain";
            this.tablePanel1.SetRow(this.labelControlDomain, 4);
            this.labelControlDomain.Size = new System.Drawing.Size(165, 20);
            this.labelControlDomain.TabIndex = 44;
            this.labelControlDomain.Text = "Domain";
            // 
            // labelControlTargetUser
            // 
            this.tablePanel1.SetColumn(this.labelControlTargetUser, 1);
            this.labelControlTargetUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlTargetUser.Location = new System.Drawing.Point(27, 100);
            this.labelControlTargetUser.Name = "labelControlTargetUser";
            this.tablePanel1.SetRow(this.labelControlTargetUser, 3);
            this.labelControlTargetUser.Size = new System.Drawing.Size(165, 20);
            this.labelControlTargetUser.TabIndex = 42;
            this.labelControlTargetUser.Text = "Target User";
            // 
            // labelControlTargetType
            // 
            this.tablePanel1.SetColumn(this.labelControlTargetType, 1);
            this.labelControlTargetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlTargetType.Location = new System.Drawing.Point(27, 68);
            this.labelControlTargetType.Name = "labelControlTargetType";
            this.tablePanel1.SetRow(this.labelControlTargetType, 2);
            this.labelControlTargetType.Size = new System.Drawing.Size(165, 26);
            this.labelControlTargetType.TabIndex = 41;
            this.labelControlTargetType.Text = "Target Type";
            // 
            // labelControlAccessTargetBy
            // 
            this.tablePanel1.SetColumn(this.labelControlAccessTargetBy, 1);
            this.labelControlAccessTargetBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlAccessTargetBy.Location = new System.Drawing.Point(27, 36);
            this.labelControlAccessTargetBy.Name = "labelControlAccessTargetBy";
            this.tablePanel1.SetRow(this.labelControlAccessTargetBy, 1);
            this.labelControlAccessTargetBy.Size = new System.Drawing.Size(165, 26);
            this.labelControlAccessTargetBy.TabIndex = 40;
            this.labelControlAccessTargetBy.Text = "Access target by";
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 67);
            this.checkEdit2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 2);
            this.checkEdit2.Size = new System.Drawing.Size(18, 28);
            this.checkEdit2.TabIndex = 32;
            this.checkEdit2.Tag = "MultiEdit:CyberConnComponent";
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
            this.checkEdit1.Size = new System.Drawing.Size(18, 28);
            this.checkEdit1.TabIndex = 31;
            this.checkEdit1.Tag = "MultiEdit:CyberAccount";
            this.checkEdit1.Visible = false;
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 4);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(716, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // textEditTargetUser
            // 
            this.tablePanel1.SetColumn(this.textEditTargetUser, 2);
            this.textEditTargetUser.Location = new System.Drawing.Point(198, 100);
            this.textEditTargetUser.Name = "textEditTargetUser";
            this.tablePanel1.SetRow(this.textEditTargetUser, 3);
            this.textEditTargetUser.Size = new System.Drawing.Size(497, 20);
            this.textEditTargetUser.TabIndex = 54;
            // 
            // CyberArkSIAConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CyberArkSIAConnectionControl";
            this.Size = new System.Drawing.Size(722, 418);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNetwork.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTargetType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAccessTargetBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTargetUser.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControlAccessTargetBy;
        private DevExpress.XtraEditors.LabelControl labelControlTargetType;
        private DevExpress.XtraEditors.LabelControl labelControlTargetUser;
        private DevExpress.XtraEditors.LabelControl labelControlDomain;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.LabelControl labelControlNetwork;
        private DevExpress.XtraEditors.TextEdit textEditNetwork;
        private DevExpress.XtraEditors.TextEdit textEditDomain;
        private DevExpress.XtraEditors.RadioGroup radioGroupTargetType;
        private DevExpress.XtraEditors.RadioGroup radioGroupAccessTargetBy;
        private DevExpress.XtraEditors.TextEdit textEditTargetUser;
    }
}
