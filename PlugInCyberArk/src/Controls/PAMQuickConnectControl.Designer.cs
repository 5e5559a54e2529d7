namespace PlugInCyberArk.Controls
{
    partial class PAMQuickConnectControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PAMQuickConnectControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.lookUpEditComponents = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlConnectionComponent = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditPuttyCmdLine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpEditAccounts = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlPuttyCmdLine = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditServername = new DevExpress.XtraEditors.LookUpEdit();
            this.imageComboBoxEditProtocol = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.simpleButtonFullConnProps = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonConnect = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCloseAfterConnect = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDisplay = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProtocol = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAccounts = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDestination = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCredentials = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerEditCreds = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditComponents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPuttyCmdLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.AutoSize = true;
            this.tablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 32.55F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 14.01F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 63.44F)});
            this.tablePanel1.Controls.Add(this.popupContainerEditCreds);
            this.tablePanel1.Controls.Add(this.labelControlCredentials);
            this.tablePanel1.Controls.Add(this.lookUpEditComponents);
            this.tablePanel1.Controls.Add(this.labelControlConnectionComponent);
            this.tablePanel1.Controls.Add(this.comboBoxEditPuttyCmdLine);
            this.tablePanel1.Controls.Add(this.lookUpEditAccounts);
            this.tablePanel1.Controls.Add(this.labelControlPuttyCmdLine);
            this.tablePanel1.Controls.Add(this.lookUpEditServername);
            this.tablePanel1.Controls.Add(this.imageComboBoxEditProtocol);
            this.tablePanel1.Controls.Add(this.simpleButtonFullConnProps);
            this.tablePanel1.Controls.Add(this.simpleButtonConnect);
            this.tablePanel1.Controls.Add(this.checkEditCloseAfterConnect);
            this.tablePanel1.Controls.Add(this.comboBoxEditDisplay);
            this.tablePanel1.Controls.Add(this.labelDisplay);
            this.tablePanel1.Controls.Add(this.labelControlProtocol);
            this.tablePanel1.Controls.Add(this.labelControlAccounts);
            this.tablePanel1.Controls.Add(this.labelControlDestination);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(575, 250);
            this.tablePanel1.TabIndex = 1;
            // 
            // lookUpEditComponents
            // 
            this.tablePanel1.SetColumn(this.lookUpEditComponents, 1);
            this.tablePanel1.SetColumnSpan(this.lookUpEditComponents, 2);
            this.lookUpEditComponents.Location = new System.Drawing.Point(173, 107);
            this.lookUpEditComponents.Name = "lookUpEditComponents";
            this.lookUpEditComponents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditComponents.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ID", "ID"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Display Name")});
            this.lookUpEditComponents.Properties.DisplayMember = "CustomFullname";
            this.lookUpEditComponents.Properties.KeyMember = "ID";
            this.lookUpEditComponents.Properties.NullText = "";
            this.lookUpEditComponents.Properties.ValueMember = "ID";
            this.tablePanel1.SetRow(this.lookUpEditComponents, 4);
            this.lookUpEditComponents.Size = new System.Drawing.Size(399, 20);
            this.lookUpEditComponents.TabIndex = 34;
            // 
            // labelControlConnectionComponent
            // 
            this.tablePanel1.SetColumn(this.labelControlConnectionComponent, 0);
            this.labelControlConnectionComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlConnectionComponent.Location = new System.Drawing.Point(3, 107);
            this.labelControlConnectionComponent.Name = "labelControlConnectionComponent";
            this.tablePanel1.SetRow(this.labelControlConnectionComponent, 4);
            this.labelControlConnectionComponent.Size = new System.Drawing.Size(164, 20);
            this.labelControlConnectionComponent.TabIndex = 33;
            this.labelControlConnectionComponent.Text = "Connection Component";
            // 
            // comboBoxEditPuttyCmdLine
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditPuttyCmdLine, 1);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditPuttyCmdLine, 2);
            this.comboBoxEditPuttyCmdLine.Location = new System.Drawing.Point(173, 133);
            this.comboBoxEditPuttyCmdLine.Name = "comboBoxEditPuttyCmdLine";
            this.comboBoxEditPuttyCmdLine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.comboBoxEditPuttyCmdLine, 5);
            this.comboBoxEditPuttyCmdLine.Size = new System.Drawing.Size(399, 20);
            this.comboBoxEditPuttyCmdLine.TabIndex = 32;
            // 
            // lookUpEditAccounts
            // 
            this.tablePanel1.SetColumn(this.lookUpEditAccounts, 1);
            this.tablePanel1.SetColumnSpan(this.lookUpEditAccounts, 2);
            this.lookUpEditAccounts.Location = new System.Drawing.Point(173, 81);
            this.lookUpEditAccounts.Name = "lookUpEditAccounts";
            editorButtonImageOptions1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            editorButtonImageOptions1.SvgImageSize = new System.Drawing.Size(12, 12);
            this.lookUpEditAccounts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.lookUpEditAccounts.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("userName", "Account"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("address", "Address"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("platformId", "Platform"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("safeName", "Safe")});
            this.lookUpEditAccounts.Properties.DisplayMember = "CustomAccountName";
            this.lookUpEditAccounts.Properties.DropDownRows = 10;
            this.lookUpEditAccounts.Properties.KeyMember = "id";
            this.lookUpEditAccounts.Properties.NullText = "";
            this.lookUpEditAccounts.Properties.PopupWidth = 600;
            this.lookUpEditAccounts.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSearch;
            this.lookUpEditAccounts.Properties.ValueMember = "id";
            this.tablePanel1.SetRow(this.lookUpEditAccounts, 3);
            this.lookUpEditAccounts.Size = new System.Drawing.Size(399, 20);
            this.lookUpEditAccounts.TabIndex = 31;
            // 
            // labelControlPuttyCmdLine
            // 
            this.tablePanel1.SetColumn(this.labelControlPuttyCmdLine, 0);
            this.labelControlPuttyCmdLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPuttyCmdLine.Location = new System.Drawing.Point(3, 133);
            this.labelControlPuttyCmdLine.Name = "labelControlPuttyCmdLine";
            this.tablePanel1.SetRow(this.labelControlPuttyCmdLine, 5);
            this.labelControlPuttyCmdLine.Size = new System.Drawing.Size(164, 20);
            this.labelControlPuttyCmdLine.TabIndex = 30;
            this.labelControlPuttyCmdLine.Text = "Account/Target-CmdLine";
            // 
            // lookUpEditServername
            // 
            this.tablePanel1.SetColumn(this.lookUpEditServername, 1);
            this.tablePanel1.SetColumnSpan(this.lookUpEditServername, 2);
            this.lookUpEditServername.Location = new System.Drawing.Point(173, 3);
            this.lookUpEditServername.Name = "lookUpEditServername";
            this.lookUpEditServername.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditServername.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditServername.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Server", "Server"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CredText", "Credentials"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Protocol", "Protocol", 10, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditServername.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lookUpEditServername.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tablePanel1.SetRow(this.lookUpEditServername, 0);
            this.lookUpEditServername.Size = new System.Drawing.Size(399, 20);
            this.lookUpEditServername.TabIndex = 17;
            // 
            // imageComboBoxEditProtocol
            // 
            this.tablePanel1.SetColumn(this.imageComboBoxEditProtocol, 1);
            this.tablePanel1.SetColumnSpan(this.imageComboBoxEditProtocol, 2);
            this.imageComboBoxEditProtocol.Location = new System.Drawing.Point(173, 29);
            this.imageComboBoxEditProtocol.Name = "imageComboBoxEditProtocol";
            this.imageComboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.imageComboBoxEditProtocol, 1);
            this.imageComboBoxEditProtocol.Size = new System.Drawing.Size(399, 20);
            this.imageComboBoxEditProtocol.TabIndex = 16;
            // 
            // simpleButtonFullConnProps
            // 
            this.tablePanel1.SetColumn(this.simpleButtonFullConnProps, 0);
            this.tablePanel1.SetColumnSpan(this.simpleButtonFullConnProps, 3);
            this.simpleButtonFullConnProps.Location = new System.Drawing.Point(3, 185);
            this.simpleButtonFullConnProps.Name = "simpleButtonFullConnProps";
            this.tablePanel1.SetRow(this.simpleButtonFullConnProps, 7);
            this.simpleButtonFullConnProps.Size = new System.Drawing.Size(569, 20);
            this.simpleButtonFullConnProps.TabIndex = 15;
            this.simpleButtonFullConnProps.Text = "Full connection properties";
            this.simpleButtonFullConnProps.Visible = false;
            this.simpleButtonFullConnProps.Click += new System.EventHandler(this.simpleButtonFullConnProps_Click);
            // 
            // simpleButtonConnect
            // 
            this.tablePanel1.SetColumn(this.simpleButtonConnect, 1);
            this.tablePanel1.SetColumnSpan(this.simpleButtonConnect, 2);
            this.simpleButtonConnect.Location = new System.Drawing.Point(173, 211);
            this.simpleButtonConnect.Name = "simpleButtonConnect";
            this.tablePanel1.SetRow(this.simpleButtonConnect, 8);
            this.simpleButtonConnect.Size = new System.Drawing.Size(399, 20);
            this.simpleButtonConnect.TabIndex = 14;
            this.simpleButtonConnect.Text = "Connect";
            this.simpleButtonConnect.Click += new System.EventHandler(this.simpleButtonConnect_Click);
            // 
            // checkEditCloseAfterConnect
            // 
            this.tablePanel1.SetColumn(this.checkEditCloseAfterConnect, 0);
            this.checkEditCloseAfterConnect.Location = new System.Drawing.Point(3, 211);
            this.checkEditCloseAfterConnect.Name = "checkEditCloseAfterConnect";
            this.checkEditCloseAfterConnect.Properties.Caption = "Close after connect";
            this.tablePanel1.SetRow(this.checkEditCloseAfterConnect, 8);
            this.checkEditCloseAfterConnect.Size = new System.Drawing.Size(164, 20);
            this.checkEditCloseAfterConnect.TabIndex = 13;
            this.checkEditCloseAfterConnect.CheckedChanged += new System.EventHandler(this.checkEditCloseAfterConnect_CheckedChanged);
            // 
            // comboBoxEditDisplay
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDisplay, 1);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDisplay, 2);
            this.comboBoxEditDisplay.Location = new System.Drawing.Point(173, 159);
            this.comboBoxEditDisplay.Name = "comboBoxEditDisplay";
            this.comboBoxEditDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDisplay, 6);
            this.comboBoxEditDisplay.Size = new System.Drawing.Size(399, 20);
            this.comboBoxEditDisplay.TabIndex = 12;
            // 
            // labelDisplay
            // 
            this.tablePanel1.SetColumn(this.labelDisplay, 0);
            this.labelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDisplay.Location = new System.Drawing.Point(3, 159);
            this.labelDisplay.Name = "labelDisplay";
            this.tablePanel1.SetRow(this.labelDisplay, 6);
            this.labelDisplay.Size = new System.Drawing.Size(164, 20);
            this.labelDisplay.TabIndex = 6;
            this.labelDisplay.Text = "Display";
            // 
            // labelControlProtocol
            // 
            this.tablePanel1.SetColumn(this.labelControlProtocol, 0);
            this.labelControlProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlProtocol.Location = new System.Drawing.Point(3, 29);
            this.labelControlProtocol.Name = "labelControlProtocol";
            this.tablePanel1.SetRow(this.labelControlProtocol, 1);
            this.labelControlProtocol.Size = new System.Drawing.Size(164, 20);
            this.labelControlProtocol.TabIndex = 5;
            this.labelControlProtocol.Text = "Protocol";
            // 
            // labelControlAccounts
            // 
            this.tablePanel1.SetColumn(this.labelControlAccounts, 0);
            this.labelControlAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlAccounts.Location = new System.Drawing.Point(3, 81);
            this.labelControlAccounts.Name = "labelControlAccounts";
            this.tablePanel1.SetRow(this.labelControlAccounts, 3);
            this.labelControlAccounts.Size = new System.Drawing.Size(164, 20);
            this.labelControlAccounts.TabIndex = 1;
            this.labelControlAccounts.Text = "Accounts";
            // 
            // labelControlDestination
            // 
            this.tablePanel1.SetColumn(this.labelControlDestination, 0);
            this.labelControlDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlDestination.Location = new System.Drawing.Point(3, 3);
            this.labelControlDestination.Name = "labelControlDestination";
            this.tablePanel1.SetRow(this.labelControlDestination, 0);
            this.labelControlDestination.Size = new System.Drawing.Size(164, 20);
            this.labelControlDestination.TabIndex = 0;
            this.labelControlDestination.Text = "Destination";
            // 
            // labelControlCredentials
            // 
            this.tablePanel1.SetColumn(this.labelControlCredentials, 0);
            this.labelControlCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlCredentials.Location = new System.Drawing.Point(3, 55);
            this.labelControlCredentials.Name = "labelControlCredentials";
            this.tablePanel1.SetRow(this.labelControlCredentials, 2);
            this.labelControlCredentials.Size = new System.Drawing.Size(164, 20);
            this.labelControlCredentials.TabIndex = 35;
            this.labelControlCredentials.Text = "Credential";
            // 
            // popupContainerEditCreds
            // 
            this.tablePanel1.SetColumn(this.popupContainerEditCreds, 1);
            this.tablePanel1.SetColumnSpan(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Location = new System.Drawing.Point(173, 55);
            this.popupContainerEditCreds.Name = "popupContainerEditCreds";
            this.popupContainerEditCreds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetRow(this.popupContainerEditCreds, 2);
            this.popupContainerEditCreds.Size = new System.Drawing.Size(399, 20);
            this.popupContainerEditCreds.TabIndex = 36;
            // 
            // PAMQuickConnectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tablePanel1);
            this.Name = "CyberArkQuickConnectControl";
            this.Size = new System.Drawing.Size(575, 250);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditComponents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPuttyCmdLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEditCreds.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFullConnProps;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConnect;
        private DevExpress.XtraEditors.CheckEdit checkEditCloseAfterConnect;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDisplay;
        private DevExpress.XtraEditors.LabelControl labelDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlProtocol;
        private DevExpress.XtraEditors.LabelControl labelControlAccounts;
        private DevExpress.XtraEditors.LabelControl labelControlDestination;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditProtocol;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditServername;
        private DevExpress.XtraEditors.LabelControl labelControlPuttyCmdLine;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccounts;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPuttyCmdLine;
        private DevExpress.XtraEditors.LabelControl labelControlConnectionComponent;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditComponents;
        private DevExpress.XtraEditors.LabelControl labelControlCredentials;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditCreds;
    }
}
