namespace PlugInCyberArk.Controls
{
    partial class CyberArkEnvSettingsControl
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
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.labelHost = new DevExpress.XtraEditors.LabelControl();
            this.labelLogonMethod = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditLogonMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditUrl = new DevExpress.XtraEditors.TextEdit();
            this.checkEditCloudBased = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlTenantId = new DevExpress.XtraEditors.LabelControl();
            this.textEditTenantId = new DevExpress.XtraEditors.TextEdit();
            this.labelControlSSHOptions = new DevExpress.XtraEditors.LabelControl();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.memoEditSSHCommandLines = new DevExpress.XtraEditors.MemoExEdit();
            this.checkEditUseIPInsteadOfDnsName = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlSSHCommandLines = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonRefreshComponents = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControlConnectionComponents = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassphrase = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPassphrase = new DevExpress.XtraEditors.LabelControl();
            this.checkEditUseSSHCacheKey = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseUndocumentedAPIConnComp = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlConnectionOptions = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogonMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloudBased.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTenantId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditSSHCommandLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseIPInsteadOfDnsName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassphrase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSSHCacheKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseUndocumentedAPIConnComp.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.labelGeneral.Size = new System.Drawing.Size(782, 27);
            this.labelGeneral.TabIndex = 1;
            this.labelGeneral.Text = "General";
            // 
            // labelHost
            // 
            this.tablePanel1.SetColumn(this.labelHost, 1);
            this.labelHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHost.Location = new System.Drawing.Point(27, 88);
            this.labelHost.Name = "labelHost";
            this.tablePanel1.SetRow(this.labelHost, 3);
            this.labelHost.Size = new System.Drawing.Size(203, 20);
            this.labelHost.TabIndex = 3;
            this.labelHost.Text = "Host:";
            // 
            // labelLogonMethod
            // 
            this.tablePanel1.SetColumn(this.labelLogonMethod, 1);
            this.labelLogonMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLogonMethod.Location = new System.Drawing.Point(27, 114);
            this.labelLogonMethod.Name = "labelLogonMethod";
            this.tablePanel1.SetRow(this.labelLogonMethod, 4);
            this.labelLogonMethod.Size = new System.Drawing.Size(203, 20);
            this.labelLogonMethod.TabIndex = 9;
            this.labelLogonMethod.Text = "Logon Method";
            // 
            // comboBoxEditLogonMethod
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditLogonMethod, 2);
            this.comboBoxEditLogonMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditLogonMethod.Location = new System.Drawing.Point(236, 114);
            this.comboBoxEditLogonMethod.Name = "comboBoxEditLogonMethod";
            this.comboBoxEditLogonMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLogonMethod.Properties.DropDownRows = 9;
            this.comboBoxEditLogonMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditLogonMethod, 4);
            this.comboBoxEditLogonMethod.Size = new System.Drawing.Size(525, 20);
            this.comboBoxEditLogonMethod.TabIndex = 23;
            // 
            // textEditUrl
            // 
            this.tablePanel1.SetColumn(this.textEditUrl, 2);
            this.textEditUrl.Location = new System.Drawing.Point(236, 88);
            this.textEditUrl.Name = "textEditUrl";
            this.tablePanel1.SetRow(this.textEditUrl, 3);
            this.textEditUrl.Size = new System.Drawing.Size(525, 20);
            this.textEditUrl.TabIndex = 24;
            // 
            // checkEditCloudBased
            // 
            this.tablePanel1.SetColumn(this.checkEditCloudBased, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditCloudBased, 2);
            this.checkEditCloudBased.Location = new System.Drawing.Point(27, 36);
            this.checkEditCloudBased.Name = "checkEditCloudBased";
            this.checkEditCloudBased.Properties.Caption = "Use Cloud-based environment";
            this.tablePanel1.SetRow(this.checkEditCloudBased, 1);
            this.checkEditCloudBased.Size = new System.Drawing.Size(734, 20);
            this.checkEditCloudBased.TabIndex = 26;
            this.checkEditCloudBased.CheckedChanged += new System.EventHandler(this.checkEditCloudBased_CheckedChanged);
            // 
            // labelControlTenantId
            // 
            this.tablePanel1.SetColumn(this.labelControlTenantId, 1);
            this.labelControlTenantId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlTenantId.Location = new System.Drawing.Point(27, 62);
            this.labelControlTenantId.Name = "labelControlTenantId";
            this.tablePanel1.SetRow(this.labelControlTenantId, 2);
            this.labelControlTenantId.Size = new System.Drawing.Size(203, 20);
            this.labelControlTenantId.TabIndex = 27;
            this.labelControlTenantId.Text = "Tenant-ID:";
            // 
            // textEditTenantId
            // 
            this.tablePanel1.SetColumn(this.textEditTenantId, 2);
            this.textEditTenantId.Location = new System.Drawing.Point(236, 62);
            this.textEditTenantId.Name = "textEditTenantId";
            this.tablePanel1.SetRow(this.textEditTenantId, 2);
            this.textEditTenantId.Size = new System.Drawing.Size(525, 20);
            this.textEditTenantId.TabIndex = 28;
            // 
            // labelControlSSHOptions
            // 
            this.labelControlSSHOptions.Appearance.FontSizeDelta = 1;
            this.labelControlSSHOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlSSHOptions.Appearance.Options.UseFont = true;
            this.labelControlSSHOptions.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelControlSSHOptions, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlSSHOptions, 4);
            this.labelControlSSHOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlSSHOptions.Location = new System.Drawing.Point(3, 355);
            this.labelControlSSHOptions.Name = "labelControlSSHOptions";
            this.tablePanel1.SetRow(this.labelControlSSHOptions, 9);
            this.labelControlSSHOptions.Size = new System.Drawing.Size(782, 27);
            this.labelControlSSHOptions.TabIndex = 29;
            this.labelControlSSHOptions.Text = "SSH Options";
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 28.24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 71.76F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.memoEditSSHCommandLines);
            this.tablePanel1.Controls.Add(this.checkEditUseIPInsteadOfDnsName);
            this.tablePanel1.Controls.Add(this.labelControlSSHCommandLines);
            this.tablePanel1.Controls.Add(this.simpleButtonRefreshComponents);
            this.tablePanel1.Controls.Add(this.checkedListBoxControl1);
            this.tablePanel1.Controls.Add(this.labelControlConnectionComponents);
            this.tablePanel1.Controls.Add(this.textEditPassphrase);
            this.tablePanel1.Controls.Add(this.labelControlPassphrase);
            this.tablePanel1.Controls.Add(this.checkEditUseSSHCacheKey);
            this.tablePanel1.Controls.Add(this.checkEditUseUndocumentedAPIConnComp);
            this.tablePanel1.Controls.Add(this.labelControlConnectionOptions);
            this.tablePanel1.Controls.Add(this.labelControlSSHOptions);
            this.tablePanel1.Controls.Add(this.textEditTenantId);
            this.tablePanel1.Controls.Add(this.labelControlTenantId);
            this.tablePanel1.Controls.Add(this.checkEditCloudBased);
            this.tablePanel1.Controls.Add(this.textEditUrl);
            this.tablePanel1.Controls.Add(this.comboBoxEditLogonMethod);
            this.tablePanel1.Controls.Add(this.labelLogonMethod);
            this.tablePanel1.Controls.Add(this.labelHost);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 130F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(788, 752);
            this.tablePanel1.TabIndex = 0;
            // 
            // memoEditSSHCommandLines
            // 
            this.tablePanel1.SetColumn(this.memoEditSSHCommandLines, 2);
            this.memoEditSSHCommandLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditSSHCommandLines.EditValue = "";
            this.memoEditSSHCommandLines.Location = new System.Drawing.Point(236, 388);
            this.memoEditSSHCommandLines.Name = "memoEditSSHCommandLines";
            this.memoEditSSHCommandLines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoEditSSHCommandLines.Properties.ShowIcon = false;
            this.tablePanel1.SetRow(this.memoEditSSHCommandLines, 10);
            this.memoEditSSHCommandLines.Size = new System.Drawing.Size(525, 20);
            this.memoEditSSHCommandLines.TabIndex = 47;
            // 
            // checkEditUseIPInsteadOfDnsName
            // 
            this.tablePanel1.SetColumn(this.checkEditUseIPInsteadOfDnsName, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseIPInsteadOfDnsName, 2);
            this.checkEditUseIPInsteadOfDnsName.Location = new System.Drawing.Point(27, 466);
            this.checkEditUseIPInsteadOfDnsName.Name = "checkEditUseIPInsteadOfDnsName";
            this.checkEditUseIPInsteadOfDnsName.Properties.Caption = "Resolve IP-Address from Hostname in PSMPAddress parameter";
            this.tablePanel1.SetRow(this.checkEditUseIPInsteadOfDnsName, 13);
            this.checkEditUseIPInsteadOfDnsName.Size = new System.Drawing.Size(734, 20);
            this.checkEditUseIPInsteadOfDnsName.TabIndex = 46;
            // 
            // labelControlSSHCommandLines
            // 
            this.labelControlSSHCommandLines.Appearance.Options.UseTextOptions = true;
            this.labelControlSSHCommandLines.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tablePanel1.SetColumn(this.labelControlSSHCommandLines, 1);
            this.labelControlSSHCommandLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlSSHCommandLines.Location = new System.Drawing.Point(27, 388);
            this.labelControlSSHCommandLines.Name = "labelControlSSHCommandLines";
            this.tablePanel1.SetRow(this.labelControlSSHCommandLines, 10);
            this.labelControlSSHCommandLines.Size = new System.Drawing.Size(203, 20);
            this.labelControlSSHCommandLines.TabIndex = 44;
            this.labelControlSSHCommandLines.Text = "PuTTY Command Lines";
            // 
            // simpleButtonRefreshComponents
            // 
            this.tablePanel1.SetColumn(this.simpleButtonRefreshComponents, 2);
            this.simpleButtonRefreshComponents.Location = new System.Drawing.Point(236, 329);
            this.simpleButtonRefreshComponents.Name = "simpleButtonRefreshComponents";
            this.tablePanel1.SetRow(this.simpleButtonRefreshComponents, 8);
            this.simpleButtonRefreshComponents.Size = new System.Drawing.Size(525, 20);
            this.simpleButtonRefreshComponents.TabIndex = 43;
            this.simpleButtonRefreshComponents.Text = "Refresh Component List";
            this.simpleButtonRefreshComponents.Click += new System.EventHandler(this.simpleButtonRefreshComponents_Click);
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.CheckOnClick = true;
            this.tablePanel1.SetColumn(this.checkedListBoxControl1, 2);
            this.checkedListBoxControl1.DisplayMember = "CustomFullname";
            this.checkedListBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(236, 199);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.tablePanel1.SetRow(this.checkedListBoxControl1, 7);
            this.checkedListBoxControl1.Size = new System.Drawing.Size(525, 124);
            this.checkedListBoxControl1.TabIndex = 42;
            this.checkedListBoxControl1.ValueMember = "ID";
            // 
            // labelControlConnectionComponents
            // 
            this.labelControlConnectionComponents.Appearance.Options.UseTextOptions = true;
            this.labelControlConnectionComponents.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tablePanel1.SetColumn(this.labelControlConnectionComponents, 1);
            this.labelControlConnectionComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlConnectionComponents.Location = new System.Drawing.Point(27, 199);
            this.labelControlConnectionComponents.Name = "labelControlConnectionComponents";
            this.tablePanel1.SetRow(this.labelControlConnectionComponents, 7);
            this.labelControlConnectionComponents.Size = new System.Drawing.Size(203, 124);
            this.labelControlConnectionComponents.TabIndex = 41;
            this.labelControlConnectionComponents.Text = "Connection Components";
            // 
            // textEditPassphrase
            // 
            this.tablePanel1.SetColumn(this.textEditPassphrase, 2);
            this.textEditPassphrase.Location = new System.Drawing.Point(236, 440);
            this.textEditPassphrase.Name = "textEditPassphrase";
            this.tablePanel1.SetRow(this.textEditPassphrase, 12);
            this.textEditPassphrase.Size = new System.Drawing.Size(525, 20);
            this.textEditPassphrase.TabIndex = 40;
            // 
            // labelControlPassphrase
            // 
            this.tablePanel1.SetColumn(this.labelControlPassphrase, 1);
            this.labelControlPassphrase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPassphrase.Location = new System.Drawing.Point(27, 440);
            this.labelControlPassphrase.Name = "labelControlPassphrase";
            this.tablePanel1.SetRow(this.labelControlPassphrase, 12);
            this.labelControlPassphrase.Size = new System.Drawing.Size(203, 20);
            this.labelControlPassphrase.TabIndex = 39;
            this.labelControlPassphrase.Text = "Passphrase";
            // 
            // checkEditUseSSHCacheKey
            // 
            this.tablePanel1.SetColumn(this.checkEditUseSSHCacheKey, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseSSHCacheKey, 2);
            this.checkEditUseSSHCacheKey.Location = new System.Drawing.Point(27, 414);
            this.checkEditUseSSHCacheKey.Name = "checkEditUseSSHCacheKey";
            this.checkEditUseSSHCacheKey.Properties.Caption = "Use SSH Cache Keys";
            this.tablePanel1.SetRow(this.checkEditUseSSHCacheKey, 11);
            this.checkEditUseSSHCacheKey.Size = new System.Drawing.Size(734, 20);
            this.checkEditUseSSHCacheKey.TabIndex = 38;
            this.checkEditUseSSHCacheKey.CheckedChanged += new System.EventHandler(this.checkEditUseSSHCacheKey_CheckedChanged);
            // 
            // checkEditUseUndocumentedAPIConnComp
            // 
            this.tablePanel1.SetColumn(this.checkEditUseUndocumentedAPIConnComp, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseUndocumentedAPIConnComp, 2);
            this.checkEditUseUndocumentedAPIConnComp.Location = new System.Drawing.Point(27, 173);
            this.checkEditUseUndocumentedAPIConnComp.Name = "checkEditUseUndocumentedAPIConnComp";
            this.checkEditUseUndocumentedAPIConnComp.Properties.Caption = "Use undocumented API for connection components";
            this.tablePanel1.SetRow(this.checkEditUseUndocumentedAPIConnComp, 6);
            this.checkEditUseUndocumentedAPIConnComp.Size = new System.Drawing.Size(734, 20);
            this.checkEditUseUndocumentedAPIConnComp.TabIndex = 37;
            this.checkEditUseUndocumentedAPIConnComp.CheckedChanged += new System.EventHandler(this.checkEditUseUndocumentedAPIConnComp_CheckedChanged);
            // 
            // labelControlConnectionOptions
            // 
            this.labelControlConnectionOptions.Appearance.FontSizeDelta = 1;
            this.labelControlConnectionOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlConnectionOptions.Appearance.Options.UseFont = true;
            this.labelControlConnectionOptions.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelControlConnectionOptions, 0);
            this.tablePanel1.SetColumnSpan(this.labelControlConnectionOptions, 4);
            this.labelControlConnectionOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlConnectionOptions.Location = new System.Drawing.Point(3, 140);
            this.labelControlConnectionOptions.Name = "labelControlConnectionOptions";
            this.tablePanel1.SetRow(this.labelControlConnectionOptions, 5);
            this.labelControlConnectionOptions.Size = new System.Drawing.Size(782, 27);
            this.labelControlConnectionOptions.TabIndex = 36;
            this.labelControlConnectionOptions.Text = "Connection Options";
            // 
            // CyberArkEnvSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CyberArkEnvSettingsControl";
            this.Size = new System.Drawing.Size(788, 752);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogonMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloudBased.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTenantId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditSSHCommandLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseIPInsteadOfDnsName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassphrase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSSHCacheKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseUndocumentedAPIConnComp.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelGeneral;


        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelControlSSHOptions;
        private DevExpress.XtraEditors.TextEdit textEditTenantId;
        private DevExpress.XtraEditors.LabelControl labelControlTenantId;
        private DevExpress.XtraEditors.CheckEdit checkEditCloudBased;
        private DevExpress.XtraEditors.TextEdit textEditUrl;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLogonMethod;
        private DevExpress.XtraEditors.LabelControl labelLogonMethod;
        private DevExpress.XtraEditors.LabelControl labelHost;
        private DevExpress.XtraEditors.LabelControl labelControlConnectionOptions;
        private DevExpress.XtraEditors.CheckEdit checkEditUseUndocumentedAPIConnComp;
        private DevExpress.XtraEditors.CheckEdit checkEditUseSSHCacheKey;
        private DevExpress.XtraEditors.TextEdit textEditPassphrase;
        private DevExpress.XtraEditors.LabelControl labelControlPassphrase;
        private DevExpress.XtraEditors.LabelControl labelControlConnectionComponents;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefreshComponents;
        private DevExpress.XtraEditors.LabelControl labelControlSSHCommandLines;
        private DevExpress.XtraEditors.CheckEdit checkEditUseIPInsteadOfDnsName;
        private DevExpress.XtraEditors.MemoExEdit memoEditSSHCommandLines;
    }
}
