namespace PlugInCyberArk.Controls
{
    partial class SIAQuickConnectControl
    {
        // Required designer variable.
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

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Designer requires this method. Do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        //-----------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.lookUpEditTargetUser = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditNetwork = new DevExpress.XtraEditors.TextEdit();
            this.labelControlNetwork = new DevExpress.XtraEditors.LabelControl();
            this.textEditDomain = new DevExpress.XtraEditors.TextEdit();
            this.labelControlDomain = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTargetType = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAccessTargetBy = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupTargetType = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupAccessTargetBy = new DevExpress.XtraEditors.RadioGroup();
            this.labelControlTargetUser = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditServername = new DevExpress.XtraEditors.LookUpEdit();
            this.imageComboBoxEditProtocol = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.simpleButtonConnect = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCloseAfterConnect = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditDisplay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDisplay = new DevExpress.XtraEditors.LabelControl();
            this.labelControlProtocol = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDestination = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTargetUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNetwork.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTargetType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAccessTargetBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplay.Properties)).BeginInit();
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
            this.tablePanel1.Controls.Add(this.lookUpEditTargetUser);
            this.tablePanel1.Controls.Add(this.textEditNetwork);
            this.tablePanel1.Controls.Add(this.labelControlNetwork);
            this.tablePanel1.Controls.Add(this.textEditDomain);
            this.tablePanel1.Controls.Add(this.labelControlDomain);
            this.tablePanel1.Controls.Add(this.labelControlTargetType);
            this.tablePanel1.Controls.Add(this.labelControlAccessTargetBy);
            this.tablePanel1.Controls.Add(this.radioGroupTargetType);
            this.tablePanel1.Controls.Add(this.radioGroupAccessTargetBy);
            this.tablePanel1.Controls.Add(this.labelControlTargetUser);
            this.tablePanel1.Controls.Add(this.lookUpEditServername);
            this.tablePanel1.Controls.Add(this.imageComboBoxEditProtocol);
            this.tablePanel1.Controls.Add(this.simpleButtonConnect);
            this.tablePanel1.Controls.Add(this.checkEditCloseAfterConnect);
            this.tablePanel1.Controls.Add(this.comboBoxEditDisplay);
            this.tablePanel1.Controls.Add(this.labelDisplay);
            this.tablePanel1.Controls.Add(this.labelControlProtocol);
            this.tablePanel1.Controls.Add(this.labelControlDestination);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 32F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 32F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(575, 252);
            this.tablePanel1.TabIndex = 1;
            // 
            // lookUpEditTargetUser
            // 
            this.lookUpEditTargetUser.Location = new System.Drawing.Point(173, 93);
            this.lookUpEditTargetUser.Name = "lookUpEditTargetUser";
            this.lookUpEditTargetUser.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditTargetUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTargetUser.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Server", "Server"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CredText", "Credentials"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Protocol", "Protocol", 10, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditTargetUser.Properties.NullText = "";
            this.lookUpEditTargetUser.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lookUpEditTargetUser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tablePanel1.SetColumn(this.lookUpEditTargetUser, 1);
            this.tablePanel1.SetColumnSpan(this.lookUpEditTargetUser, 2);
            this.tablePanel1.SetRow(this.lookUpEditTargetUser, 3);
            this.lookUpEditTargetUser.Size = new System.Drawing.Size(399, 20);
            this.lookUpEditTargetUser.TabIndex = 45;
            // 
            // textEditNetwork
            // 
            this.textEditNetwork.Location = new System.Drawing.Point(173, 171);
            this.textEditNetwork.Name = "textEditNetwork";
            this.tablePanel1.SetColumn(this.textEditNetwork, 1);
            this.tablePanel1.SetColumnSpan(this.textEditNetwork, 2);
            this.tablePanel1.SetRow(this.textEditNetwork, 6);
            this.textEditNetwork.Size = new System.Drawing.Size(399, 20);
            this.textEditNetwork.TabIndex = 44;
            // 
            // labelControlNetwork
            // 
            this.labelControlNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlNetwork, 0);
            this.labelControlNetwork.Location = new System.Drawing.Point(3, 171);
            this.labelControlNetwork.Name = "labelControlNetwork";
            this.tablePanel1.SetRow(this.labelControlNetwork, 6);
            this.labelControlNetwork.Size = new System.Drawing.Size(164, 20);
            this.labelControlNetwork.TabIndex = 43;
            this.labelControlNetwork.Text = "Network";
            // 
            // textEditDomain
            // 
            this.textEditDomain.Location = new System.Drawing.Point(173, 145);
            this.textEditDomain.Name = "textEditDomain";
            this.tablePanel1.SetColumn(this.textEditDomain, 1);
            this.tablePanel1.SetColumnSpan(this.textEditDomain, 2);
            this.tablePanel1.SetRow(this.textEditDomain, 5);
            this.textEditDomain.Size = new System.Drawing.Size(399, 20);
            this.textEditDomain.TabIndex = 42;
            // 
            // labelControlDomain
            // 
            this.labelControlDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlDomain, 0);
            this.labelControlDomain.Location = new System.Drawing.Point(3, 145);
            this.labelControlDomain.Name = "labelControlDomain";
            this.tablePanel1.SetRow(this.labelControlDomain, 5);
            this.labelControlDomain.Size = new System.Drawing.Size(164, 20);
            this.labelControlDomain.TabIndex = 41;
            this.labelControlDomain.Text = "Domain";
            // 
            // labelControlTargetType
            // 
            this.labelControlTargetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlTargetType, 0);
            this.labelControlTargetType.Location = new System.Drawing.Point(3, 61);
            this.labelControlTargetType.Name = "labelControlTargetType";
            this.tablePanel1.SetRow(this.labelControlTargetType, 2);
            this.labelControlTargetType.Size = new System.Drawing.Size(164, 26);
            this.labelControlTargetType.TabIndex = 40;
            this.labelControlTargetType.Text = "Target Type";
            // 
            // labelControlAccessTargetBy
            // 
            this.labelControlAccessTargetBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlAccessTargetBy, 0);
            this.labelControlAccessTargetBy.Location = new System.Drawing.Point(3, 29);
            this.labelControlAccessTargetBy.Name = "labelControlAccessTargetBy";
            this.tablePanel1.SetRow(this.labelControlAccessTargetBy, 1);
            this.labelControlAccessTargetBy.Size = new System.Drawing.Size(164, 26);
            this.labelControlAccessTargetBy.TabIndex = 39;
            this.labelControlAccessTargetBy.Text = "Access target by";
            // 
            // radioGroupTargetType
            // 
            this.radioGroupTargetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupTargetType.Location = new System.Drawing.Point(173, 61);
            this.radioGroupTargetType.Name = "radioGroupTargetType";
            this.radioGroupTargetType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("O", "On-premises"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("C", "Cloud")});
            this.tablePanel1.SetColumn(this.radioGroupTargetType, 1);
            this.tablePanel1.SetColumnSpan(this.radioGroupTargetType, 2);
            this.tablePanel1.SetRow(this.radioGroupTargetType, 2);
            this.radioGroupTargetType.Size = new System.Drawing.Size(399, 26);
            this.radioGroupTargetType.TabIndex = 38;
            this.radioGroupTargetType.SelectedIndexChanged += new System.EventHandler(this.radioGroupTargetType_SelectedIndexChanged);
            // 
            // radioGroupAccessTargetBy
            // 
            this.radioGroupAccessTargetBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupAccessTargetBy.Location = new System.Drawing.Point(173, 29);
            this.radioGroupAccessTargetBy.Name = "radioGroupAccessTargetBy";
            this.radioGroupAccessTargetBy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Z", "Zero Standing Privileges"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("V", "Vaulted Credentials")});
            this.tablePanel1.SetColumn(this.radioGroupAccessTargetBy, 1);
            this.tablePanel1.SetColumnSpan(this.radioGroupAccessTargetBy, 2);
            this.tablePanel1.SetRow(this.radioGroupAccessTargetBy, 1);
            this.radioGroupAccessTargetBy.Size = new System.Drawing.Size(399, 26);
            this.radioGroupAccessTargetBy.TabIndex = 37;
            this.radioGroupAccessTargetBy.SelectedIndexChanged += new System.EventHandler(this.radioGroupAccessTargetBy_SelectedIndexChanged);
            // 
            // labelControlTargetUser
            // 
            this.labelControlTargetUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlTargetUser, 0);
            this.labelControlTargetUser.Location = new System.Drawing.Point(3, 93);
            this.labelControlTargetUser.Name = "labelControlTargetUser";
            this.tablePanel1.SetRow(this.labelControlTargetUser, 3);
            this.labelControlTargetUser.Size = new System.Drawing.Size(164, 20);
            this.labelControlTargetUser.TabIndex = 35;
            this.labelControlTargetUser.Text = "Target User";
            // 
            // lookUpEditServername
            // 
            this.lookUpEditServername.Location = new System.Drawing.Point(173, 119);
            this.lookUpEditServername.Name = "lookUpEditServername";
            this.lookUpEditServername.Properties.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditServername.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditServername.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Server", "Server"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CredText", "Credentials"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Protocol", "Protocol", 10, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditServername.Properties.NullText = "";
            this.lookUpEditServername.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lookUpEditServername.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tablePanel1.SetColumn(this.lookUpEditServername, 1);
            this.tablePanel1.SetColumnSpan(this.lookUpEditServername, 2);
            this.tablePanel1.SetRow(this.lookUpEditServername, 4);
            this.lookUpEditServername.Size = new System.Drawing.Size(399, 20);
            this.lookUpEditServername.TabIndex = 17;
            // 
            // imageComboBoxEditProtocol
            // 
            this.imageComboBoxEditProtocol.Location = new System.Drawing.Point(173, 3);
            this.imageComboBoxEditProtocol.Name = "imageComboBoxEditProtocol";
            this.imageComboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tablePanel1.SetColumn(this.imageComboBoxEditProtocol, 1);
            this.tablePanel1.SetColumnSpan(this.imageComboBoxEditProtocol, 2);
            this.tablePanel1.SetRow(this.imageComboBoxEditProtocol, 0);
            this.imageComboBoxEditProtocol.Size = new System.Drawing.Size(399, 20);
            this.imageComboBoxEditProtocol.TabIndex = 16;
            // 
            // simpleButtonConnect
            // 
            this.simpleButtonConnect.Location = new System.Drawing.Point(173, 223);
            this.simpleButtonConnect.Name = "simpleButtonConnect";
            this.tablePanel1.SetColumn(this.simpleButtonConnect, 1);
            this.tablePanel1.SetColumnSpan(this.simpleButtonConnect, 2);
            this.tablePanel1.SetRow(this.simpleButtonConnect, 8);
            this.simpleButtonConnect.Size = new System.Drawing.Size(399, 20);
            this.simpleButtonConnect.TabIndex = 14;
            this.simpleButtonConnect.Text = "Connect";
            this.simpleButtonConnect.Click += new System.EventHandler(this.simpleButtonConnect_Click);
            // 
            // checkEditCloseAfterConnect
            // 
            this.tablePanel1.SetColumn(this.checkEditCloseAfterConnect, 0);
            this.checkEditCloseAfterConnect.Location = new System.Drawing.Point(3, 223);
            this.checkEditCloseAfterConnect.Name = "checkEditCloseAfterConnect";
            this.checkEditCloseAfterConnect.Properties.Caption = "Close after connect";
            this.tablePanel1.SetRow(this.checkEditCloseAfterConnect, 8);
            this.checkEditCloseAfterConnect.Size = new System.Drawing.Size(164, 20);
            this.checkEditCloseAfterConnect.TabIndex = 13;
            this.checkEditCloseAfterConnect.CheckedChanged += new System.EventHandler(this.checkEditCloseAfterConnect_CheckedChanged);
            // 
            // comboBoxEditDisplay
            // 
            this.comboBoxEditDisplay.Location = new System.Drawing.Point(173, 197);
            this.comboBoxEditDisplay.Name = "comboBoxEditDisplay";
            this.comboBoxEditDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDisplay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.tablePanel1.SetColumn(this.comboBoxEditDisplay, 1);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDisplay, 2);
            this.tablePanel1.SetRow(this.comboBoxEditDisplay, 7);
            this.comboBoxEditDisplay.Size = new System.Drawing.Size(399, 20);
            this.comboBoxEditDisplay.TabIndex = 12;
            // 
            // labelDisplay
            // 
            this.labelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelDisplay, 0);
            this.labelDisplay.Location = new System.Drawing.Point(3, 197);
            this.labelDisplay.Name = "labelDisplay";
            this.tablePanel1.SetRow(this.labelDisplay, 7);
            this.labelDisplay.Size = new System.Drawing.Size(164, 20);
            this.labelDisplay.TabIndex = 6;
            this.labelDisplay.Text = "Display";
            // 
            // labelControlProtocol
            // 
            this.labelControlProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlProtocol, 0);
            this.labelControlProtocol.Location = new System.Drawing.Point(3, 3);
            this.labelControlProtocol.Name = "labelControlProtocol";
            this.tablePanel1.SetRow(this.labelControlProtocol, 0);
            this.labelControlProtocol.Size = new System.Drawing.Size(164, 20);
            this.labelControlProtocol.TabIndex = 5;
            this.labelControlProtocol.Text = "Protocol";
            // 
            // labelControlDestination
            // 
            this.labelControlDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.SetColumn(this.labelControlDestination, 0);
            this.labelControlDestination.Location = new System.Drawing.Point(3, 119);
            this.labelControlDestination.Name = "labelControlDestination";
            this.tablePanel1.SetRow(this.labelControlDestination, 4);
            this.labelControlDestination.Size = new System.Drawing.Size(164, 20);
            this.labelControlDestination.TabIndex = 0;
            this.labelControlDestination.Text = "Destination";
            // 
            // SIAQuickConnectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tablePanel1);
            this.Name = "SIAQuickConnectControl";
            this.Size = new System.Drawing.Size(575, 252);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTargetUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNetwork.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTargetType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAccessTargetBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCloseAfterConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDisplay.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConnect;
        private DevExpress.XtraEditors.CheckEdit checkEditCloseAfterConnect;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDisplay;
        private DevExpress.XtraEditors.LabelControl labelDisplay;
        private DevExpress.XtraEditors.LabelControl labelControlProtocol;
        private DevExpress.XtraEditors.LabelControl labelControlDestination;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditProtocol;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditServername;
        private DevExpress.XtraEditors.LabelControl labelControlTargetUser;
        private DevExpress.XtraEditors.RadioGroup radioGroupTargetType;
        private DevExpress.XtraEditors.RadioGroup radioGroupAccessTargetBy;
        private DevExpress.XtraEditors.LabelControl labelControlTargetType;
        private DevExpress.XtraEditors.LabelControl labelControlAccessTargetBy;
        private DevExpress.XtraEditors.TextEdit textEditDomain;
        private DevExpress.XtraEditors.LabelControl labelControlDomain;
        private DevExpress.XtraEditors.TextEdit textEditNetwork;
        private DevExpress.XtraEditors.LabelControl labelControlNetwork;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTargetUser;
    }
}
