namespace PlugInVNC.Controls;

partial class ConnectionPropertiesControl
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
        this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
        this.textEditProxyPort = new DevExpress.XtraEditors.TextEdit();
        this.textEditProxyIp = new DevExpress.XtraEditors.TextEdit();
        this.labelCredentials = new DevExpress.XtraEditors.LabelControl();
        this.labelProxyPort = new DevExpress.XtraEditors.LabelControl();
        this.labelProxyIp = new DevExpress.XtraEditors.LabelControl();
        this.labelProxyType = new DevExpress.XtraEditors.LabelControl();
        this.checkEdit13 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit12 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
        this.labelProxy = new DevExpress.XtraEditors.LabelControl();
        this.comboBoxEditProxyType = new DevExpress.XtraEditors.ComboBoxEdit();
        this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
        this.comboBoxEditAuthMode = new DevExpress.XtraEditors.ComboBoxEdit();
        this.textEditPort = new DevExpress.XtraEditors.TextEdit();
        this.checkEditEnableAutoReconnect = new DevExpress.XtraEditors.CheckEdit();
        this.checkEditSharedConnection = new DevExpress.XtraEditors.CheckEdit();
        this.checkEditCopyRect = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
        this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
        this.labelEncoding = new DevExpress.XtraEditors.LabelControl();
        this.labelAuthMode = new DevExpress.XtraEditors.LabelControl();
        this.labelPort = new DevExpress.XtraEditors.LabelControl();
        this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
        this.tablePanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditProxyPort.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditProxyIp.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProxyType.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthMode.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableAutoReconnect.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditSharedConnection.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditCopyRect.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // tablePanel1
        // 
        this.tablePanel1.AutoScroll = true;
        this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30.4F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 74.6F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
        this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
        this.tablePanel1.Controls.Add(this.textEditProxyPort);
        this.tablePanel1.Controls.Add(this.textEditProxyIp);
        this.tablePanel1.Controls.Add(this.labelCredentials);
        this.tablePanel1.Controls.Add(this.labelProxyPort);
        this.tablePanel1.Controls.Add(this.labelProxyIp);
        this.tablePanel1.Controls.Add(this.labelProxyType);
        this.tablePanel1.Controls.Add(this.checkEdit13);
        this.tablePanel1.Controls.Add(this.checkEdit12);
        this.tablePanel1.Controls.Add(this.checkEdit11);
        this.tablePanel1.Controls.Add(this.checkEdit10);
        this.tablePanel1.Controls.Add(this.labelProxy);
        this.tablePanel1.Controls.Add(this.comboBoxEditProxyType);
        this.tablePanel1.Controls.Add(this.comboBoxEditEncoding);
        this.tablePanel1.Controls.Add(this.comboBoxEditAuthMode);
        this.tablePanel1.Controls.Add(this.textEditPort);
        this.tablePanel1.Controls.Add(this.checkEditEnableAutoReconnect);
        this.tablePanel1.Controls.Add(this.checkEditSharedConnection);
        this.tablePanel1.Controls.Add(this.checkEditCopyRect);
        this.tablePanel1.Controls.Add(this.checkEdit6);
        this.tablePanel1.Controls.Add(this.checkEdit5);
        this.tablePanel1.Controls.Add(this.checkEdit4);
        this.tablePanel1.Controls.Add(this.checkEdit3);
        this.tablePanel1.Controls.Add(this.checkEdit2);
        this.tablePanel1.Controls.Add(this.checkEdit1);
        this.tablePanel1.Controls.Add(this.labelEncoding);
        this.tablePanel1.Controls.Add(this.labelAuthMode);
        this.tablePanel1.Controls.Add(this.labelPort);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
        this.tablePanel1.Size = new System.Drawing.Size(738, 442);
        this.tablePanel1.TabIndex = 0;
        // 
        // popupContainerEditCreds
        // 
        this.tablePanel1.SetColumn(this.popupContainerEditCreds, 2);
        this.popupContainerEditCreds.Location = new System.Drawing.Point(227, 303);
        this.popupContainerEditCreds.Name = "popupContainerEditCreds";
        this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.tablePanel1.SetRow(this.popupContainerEditCreds, 11);
        this.popupContainerEditCreds.Size = new System.Drawing.Size(484, 20);
        this.popupContainerEditCreds.TabIndex = 27;
        // 
        // textEditProxyPort
        // 
        this.tablePanel1.SetColumn(this.textEditProxyPort, 2);
        this.textEditProxyPort.Location = new System.Drawing.Point(227, 277);
        this.textEditProxyPort.Name = "textEditProxyPort";
        this.textEditProxyPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.textEditProxyPort.Properties.MaskSettings.Set("mask", "#####");
        this.textEditProxyPort.Properties.MaskSettings.Set("hideInsignificantZeros", false);
        this.textEditProxyPort.Properties.MaskSettings.Set("valueAfterDelete", DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete.ZeroThenNull);
        this.tablePanel1.SetRow(this.textEditProxyPort, 10);
        this.textEditProxyPort.Size = new System.Drawing.Size(484, 20);
        this.textEditProxyPort.TabIndex = 24;
        // 
        // textEditProxyIp
        // 
        this.tablePanel1.SetColumn(this.textEditProxyIp, 2);
        this.textEditProxyIp.Location = new System.Drawing.Point(227, 251);
        this.textEditProxyIp.Name = "textEditProxyIp";
        this.tablePanel1.SetRow(this.textEditProxyIp, 9);
        this.textEditProxyIp.Size = new System.Drawing.Size(484, 20);
        this.textEditProxyIp.TabIndex = 21;
        // 
        // labelCredentials
        // 
        this.tablePanel1.SetColumn(this.labelCredentials, 1);
        this.labelCredentials.Location = new System.Drawing.Point(27, 306);
        this.labelCredentials.Name = "labelCredentials";
        this.tablePanel1.SetRow(this.labelCredentials, 11);
        this.labelCredentials.Size = new System.Drawing.Size(54, 13);
        this.labelCredentials.TabIndex = 26;
        this.labelCredentials.Text = "Credentials";
        // 
        // labelProxyPort
        // 
        this.tablePanel1.SetColumn(this.labelProxyPort, 1);
        this.labelProxyPort.Location = new System.Drawing.Point(27, 280);
        this.labelProxyPort.Name = "labelProxyPort";
        this.tablePanel1.SetRow(this.labelProxyPort, 10);
        this.labelProxyPort.Size = new System.Drawing.Size(20, 13);
        this.labelProxyPort.TabIndex = 23;
        this.labelProxyPort.Text = "Port";
        // 
        // labelProxyIp
        // 
        this.tablePanel1.SetColumn(this.labelProxyIp, 1);
        this.labelProxyIp.Location = new System.Drawing.Point(27, 254);
        this.labelProxyIp.Name = "labelProxyIp";
        this.tablePanel1.SetRow(this.labelProxyIp, 9);
        this.labelProxyIp.Size = new System.Drawing.Size(10, 13);
        this.labelProxyIp.TabIndex = 20;
        this.labelProxyIp.Text = "IP";
        // 
        // labelProxyType
        // 
        this.tablePanel1.SetColumn(this.labelProxyType, 1);
        this.labelProxyType.Location = new System.Drawing.Point(27, 228);
        this.labelProxyType.Name = "labelProxyType";
        this.tablePanel1.SetRow(this.labelProxyType, 8);
        this.labelProxyType.Size = new System.Drawing.Size(24, 13);
        this.labelProxyType.TabIndex = 18;
        this.labelProxyType.Text = "Type";
        // 
        // checkEdit13
        // 
        this.tablePanel1.SetColumn(this.checkEdit13, 0);
        this.checkEdit13.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit13.Location = new System.Drawing.Point(3, 303);
        this.checkEdit13.Name = "checkEdit13";
        this.checkEdit13.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit13.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit13.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit13, 11);
        this.checkEdit13.Size = new System.Drawing.Size(18, 20);
        this.checkEdit13.TabIndex = 25;
        this.checkEdit13.Tag = "MultiEdit:VncProxyCredentials";
        this.checkEdit13.Visible = false;
        // 
        // checkEdit12
        // 
        this.tablePanel1.SetColumn(this.checkEdit12, 0);
        this.checkEdit12.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit12.Location = new System.Drawing.Point(3, 277);
        this.checkEdit12.Name = "checkEdit12";
        this.checkEdit12.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit12.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit12.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit12, 10);
        this.checkEdit12.Size = new System.Drawing.Size(18, 20);
        this.checkEdit12.TabIndex = 22;
        this.checkEdit12.Tag = "MultiEdit:VncProxyPort";
        this.checkEdit12.Visible = false;
        // 
        // checkEdit11
        // 
        this.tablePanel1.SetColumn(this.checkEdit11, 0);
        this.checkEdit11.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit11.Location = new System.Drawing.Point(3, 251);
        this.checkEdit11.Name = "checkEdit11";
        this.checkEdit11.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit11.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit11.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit11, 9);
        this.checkEdit11.Size = new System.Drawing.Size(18, 20);
        this.checkEdit11.TabIndex = 19;
        this.checkEdit11.Tag = "MultiEdit:VncProxyIpAddress";
        this.checkEdit11.Visible = false;
        // 
        // checkEdit10
        // 
        this.tablePanel1.SetColumn(this.checkEdit10, 0);
        this.checkEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit10.Location = new System.Drawing.Point(3, 225);
        this.checkEdit10.Name = "checkEdit10";
        this.checkEdit10.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit10.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit10.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit10, 8);
        this.checkEdit10.Size = new System.Drawing.Size(18, 20);
        this.checkEdit10.TabIndex = 17;
        this.checkEdit10.Tag = "MultiEdit:VncProxyType";
        this.checkEdit10.Visible = false;
        // 
        // labelProxy
        // 
        this.labelProxy.Appearance.FontSizeDelta = 1;
        this.labelProxy.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.labelProxy.Appearance.Options.UseFont = true;
        this.labelProxy.Appearance.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.labelProxy, 0);
        this.tablePanel1.SetColumnSpan(this.labelProxy, 3);
        this.labelProxy.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelProxy.Location = new System.Drawing.Point(3, 192);
        this.labelProxy.Name = "labelProxy";
        this.tablePanel1.SetRow(this.labelProxy, 7);
        this.labelProxy.Size = new System.Drawing.Size(708, 27);
        this.labelProxy.TabIndex = 16;
        this.labelProxy.Text = "Proxy";
        // 
        // comboBoxEditProxyType
        // 
        this.tablePanel1.SetColumn(this.comboBoxEditProxyType, 2);
        this.comboBoxEditProxyType.Location = new System.Drawing.Point(227, 225);
        this.comboBoxEditProxyType.Name = "comboBoxEditProxyType";
        this.comboBoxEditProxyType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBoxEditProxyType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.tablePanel1.SetRow(this.comboBoxEditProxyType, 8);
        this.comboBoxEditProxyType.Size = new System.Drawing.Size(484, 20);
        this.comboBoxEditProxyType.TabIndex = 19;
        this.comboBoxEditProxyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditProxyType_SelectedIndexChanged);
        // 
        // comboBoxEditEncoding
        // 
        this.tablePanel1.SetColumn(this.comboBoxEditEncoding, 2);
        this.comboBoxEditEncoding.Location = new System.Drawing.Point(227, 88);
        this.comboBoxEditEncoding.Name = "comboBoxEditEncoding";
        this.comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.tablePanel1.SetRow(this.comboBoxEditEncoding, 3);
        this.comboBoxEditEncoding.Size = new System.Drawing.Size(484, 20);
        this.comboBoxEditEncoding.TabIndex = 9;
        // 
        // comboBoxEditAuthMode
        // 
        this.tablePanel1.SetColumn(this.comboBoxEditAuthMode, 2);
        this.comboBoxEditAuthMode.Location = new System.Drawing.Point(227, 62);
        this.comboBoxEditAuthMode.Name = "comboBoxEditAuthMode";
        this.comboBoxEditAuthMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBoxEditAuthMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.tablePanel1.SetRow(this.comboBoxEditAuthMode, 2);
        this.comboBoxEditAuthMode.Size = new System.Drawing.Size(484, 20);
        this.comboBoxEditAuthMode.TabIndex = 6;
        // 
        // textEditPort
        // 
        this.tablePanel1.SetColumn(this.textEditPort, 2);
        this.textEditPort.Location = new System.Drawing.Point(227, 36);
        this.textEditPort.Name = "textEditPort";
        this.textEditPort.Properties.BeepOnError = false;
        this.textEditPort.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
        this.textEditPort.Properties.MaskSettings.Set("mask", "#####");
        this.textEditPort.Properties.MaskSettings.Set("hideInsignificantZeros", false);
        this.textEditPort.Properties.MaskSettings.Set("valueAfterDelete", DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete.ZeroThenNull);
        this.tablePanel1.SetRow(this.textEditPort, 1);
        this.textEditPort.Size = new System.Drawing.Size(484, 20);
        this.textEditPort.TabIndex = 3;
        // 
        // checkEditEnableAutoReconnect
        // 
        this.tablePanel1.SetColumn(this.checkEditEnableAutoReconnect, 1);
        this.tablePanel1.SetColumnSpan(this.checkEditEnableAutoReconnect, 2);
        this.checkEditEnableAutoReconnect.Location = new System.Drawing.Point(27, 166);
        this.checkEditEnableAutoReconnect.Name = "checkEditEnableAutoReconnect";
        this.checkEditEnableAutoReconnect.Properties.Caption = "Enable auto reconnect";
        this.tablePanel1.SetRow(this.checkEditEnableAutoReconnect, 6);
        this.checkEditEnableAutoReconnect.Size = new System.Drawing.Size(684, 20);
        this.checkEditEnableAutoReconnect.TabIndex = 15;
        // 
        // checkEditSharedConnection
        // 
        this.tablePanel1.SetColumn(this.checkEditSharedConnection, 1);
        this.tablePanel1.SetColumnSpan(this.checkEditSharedConnection, 2);
        this.checkEditSharedConnection.Location = new System.Drawing.Point(27, 140);
        this.checkEditSharedConnection.Name = "checkEditSharedConnection";
        this.checkEditSharedConnection.Properties.Caption = "Shared Connection";
        this.tablePanel1.SetRow(this.checkEditSharedConnection, 5);
        this.checkEditSharedConnection.Size = new System.Drawing.Size(684, 20);
        this.checkEditSharedConnection.TabIndex = 13;
        // 
        // checkEditCopyRect
        // 
        this.tablePanel1.SetColumn(this.checkEditCopyRect, 1);
        this.tablePanel1.SetColumnSpan(this.checkEditCopyRect, 2);
        this.checkEditCopyRect.Location = new System.Drawing.Point(27, 114);
        this.checkEditCopyRect.Name = "checkEditCopyRect";
        this.checkEditCopyRect.Properties.Caption = "Use CopyRect encoding";
        this.tablePanel1.SetRow(this.checkEditCopyRect, 4);
        this.checkEditCopyRect.Size = new System.Drawing.Size(684, 20);
        this.checkEditCopyRect.TabIndex = 11;
        // 
        // checkEdit6
        // 
        this.tablePanel1.SetColumn(this.checkEdit6, 0);
        this.checkEdit6.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit6.Location = new System.Drawing.Point(3, 166);
        this.checkEdit6.Name = "checkEdit6";
        this.checkEdit6.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit6.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit6.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit6, 6);
        this.checkEdit6.Size = new System.Drawing.Size(18, 20);
        this.checkEdit6.TabIndex = 14;
        this.checkEdit6.Tag = "MultiEdit:VncEnableAutoReconnect";
        this.checkEdit6.Visible = false;
        // 
        // checkEdit5
        // 
        this.tablePanel1.SetColumn(this.checkEdit5, 0);
        this.checkEdit5.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit5.Location = new System.Drawing.Point(3, 140);
        this.checkEdit5.Name = "checkEdit5";
        this.checkEdit5.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit5.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit5.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit5, 5);
        this.checkEdit5.Size = new System.Drawing.Size(18, 20);
        this.checkEdit5.TabIndex = 12;
        this.checkEdit5.Tag = "MultiEdit:VncSharedConnection";
        this.checkEdit5.Visible = false;
        // 
        // checkEdit4
        // 
        this.tablePanel1.SetColumn(this.checkEdit4, 0);
        this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit4.Location = new System.Drawing.Point(3, 114);
        this.checkEdit4.Name = "checkEdit4";
        this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit4.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit4, 4);
        this.checkEdit4.Size = new System.Drawing.Size(18, 20);
        this.checkEdit4.TabIndex = 10;
        this.checkEdit4.Tag = "MultiEdit:VncCopyRect";
        this.checkEdit4.Visible = false;
        // 
        // checkEdit3
        // 
        this.tablePanel1.SetColumn(this.checkEdit3, 0);
        this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit3.Location = new System.Drawing.Point(3, 88);
        this.checkEdit3.Name = "checkEdit3";
        this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit3.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit3, 3);
        this.checkEdit3.Size = new System.Drawing.Size(18, 20);
        this.checkEdit3.TabIndex = 7;
        this.checkEdit3.Tag = "MultiEdit:VncEncoding";
        this.checkEdit3.Visible = false;
        // 
        // checkEdit2
        // 
        this.tablePanel1.SetColumn(this.checkEdit2, 0);
        this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit2.Location = new System.Drawing.Point(3, 62);
        this.checkEdit2.Name = "checkEdit2";
        this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit2.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit2, 2);
        this.checkEdit2.Size = new System.Drawing.Size(18, 20);
        this.checkEdit2.TabIndex = 4;
        this.checkEdit2.Tag = "MultiEdit:VncAuthentication";
        this.checkEdit2.Visible = false;
        // 
        // checkEdit1
        // 
        this.tablePanel1.SetColumn(this.checkEdit1, 0);
        this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.checkEdit1.Location = new System.Drawing.Point(3, 36);
        this.checkEdit1.Name = "checkEdit1";
        this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
        this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
        this.checkEdit1.Properties.Caption = "";
        this.tablePanel1.SetRow(this.checkEdit1, 1);
        this.checkEdit1.Size = new System.Drawing.Size(18, 20);
        this.checkEdit1.TabIndex = 1;
        this.checkEdit1.Tag = "MultiEdit:VncPort";
        this.checkEdit1.Visible = false;
        // 
        // labelEncoding
        // 
        this.tablePanel1.SetColumn(this.labelEncoding, 1);
        this.labelEncoding.Location = new System.Drawing.Point(27, 91);
        this.labelEncoding.Name = "labelEncoding";
        this.tablePanel1.SetRow(this.labelEncoding, 3);
        this.labelEncoding.Size = new System.Drawing.Size(43, 13);
        this.labelEncoding.TabIndex = 8;
        this.labelEncoding.Text = "Encoding";
        // 
        // labelAuthMode
        // 
        this.tablePanel1.SetColumn(this.labelAuthMode, 1);
        this.labelAuthMode.Location = new System.Drawing.Point(27, 65);
        this.labelAuthMode.Name = "labelAuthMode";
        this.tablePanel1.SetRow(this.labelAuthMode, 2);
        this.labelAuthMode.Size = new System.Drawing.Size(70, 13);
        this.labelAuthMode.TabIndex = 5;
        this.labelAuthMode.Text = "Authentication";
        // 
        // labelPort
        // 
        this.tablePanel1.SetColumn(this.labelPort, 1);
        this.labelPort.Location = new System.Drawing.Point(27, 39);
        this.labelPort.Name = "labelPort";
        this.tablePanel1.SetRow(this.labelPort, 1);
        this.labelPort.Size = new System.Drawing.Size(20, 13);
        this.labelPort.TabIndex = 2;
        this.labelPort.Text = "Port";
        // 
        // labelGeneral
        // 
        this.labelGeneral.Appearance.FontSizeDelta = 1;
        this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.labelGeneral.Appearance.Options.UseFont = true;
        this.labelGeneral.Appearance.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.labelGeneral, 0);
        this.tablePanel1.SetColumnSpan(this.labelGeneral, 3);
        this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelGeneral.Location = new System.Drawing.Point(3, 3);
        this.labelGeneral.Name = "labelGeneral";
        this.tablePanel1.SetRow(this.labelGeneral, 0);
        this.labelGeneral.Size = new System.Drawing.Size(708, 27);
        this.labelGeneral.TabIndex = 0;
        this.labelGeneral.Text = "General";
        // 
        // ConnectionPropertiesControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tablePanel1);
        this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.Name = "ConnectionPropertiesControl";
        this.Size = new System.Drawing.Size(738, 442);
        ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
        this.tablePanel1.ResumeLayout(false);
        this.tablePanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditProxyPort.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditProxyIp.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProxyType.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthMode.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableAutoReconnect.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditSharedConnection.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditCopyRect.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
        this.ResumeLayout(false);
    }

    private DevExpress.Utils.Layout.TablePanel tablePanel1;
    private DevExpress.XtraEditors.TextEdit textEditProxyPort;
    private DevExpress.XtraEditors.TextEdit textEditProxyIp;
    private DevExpress.XtraEditors.LabelControl labelCredentials;
    private DevExpress.XtraEditors.LabelControl labelProxyPort;
    private DevExpress.XtraEditors.LabelControl labelProxyIp;
    private DevExpress.XtraEditors.LabelControl labelProxyType;
    private DevExpress.XtraEditors.CheckEdit checkEdit13;
    private DevExpress.XtraEditors.CheckEdit checkEdit12;
    private DevExpress.XtraEditors.CheckEdit checkEdit11;
    private DevExpress.XtraEditors.CheckEdit checkEdit10;
    private DevExpress.XtraEditors.LabelControl labelProxy;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProxyType;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthMode;
    private DevExpress.XtraEditors.TextEdit textEditPort;
    private DevExpress.XtraEditors.CheckEdit checkEditEnableAutoReconnect;
    private DevExpress.XtraEditors.CheckEdit checkEditSharedConnection;
    private DevExpress.XtraEditors.CheckEdit checkEditCopyRect;
    private DevExpress.XtraEditors.CheckEdit checkEdit6;
    private DevExpress.XtraEditors.CheckEdit checkEdit5;
    private DevExpress.XtraEditors.CheckEdit checkEdit4;
    private DevExpress.XtraEditors.CheckEdit checkEdit3;
    private DevExpress.XtraEditors.CheckEdit checkEdit2;
    private DevExpress.XtraEditors.CheckEdit checkEdit1;
    private DevExpress.XtraEditors.LabelControl labelEncoding;
    private DevExpress.XtraEditors.LabelControl labelAuthMode;
    private DevExpress.XtraEditors.LabelControl labelPort;
    private DevExpress.XtraEditors.LabelControl labelGeneral;
    private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
}
