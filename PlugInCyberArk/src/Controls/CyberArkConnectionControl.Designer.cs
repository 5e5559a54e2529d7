namespace PlugInCyberArk.Controls
{
    partial class CyberArkConnectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyberArkConnectionControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.lookUpEditAccounts = new DevExpress.XtraEditors.LookUpEdit();
            this.labelConnectionComponent = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditComponents = new DevExpress.XtraEditors.LookUpEdit();
            this.labelAccount = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditPuttyCmdLine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlPuttyCmdLine = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditHTML5Gateway = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditComponents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPuttyCmdLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHTML5Gateway.Properties)).BeginInit();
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
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.56F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 62.8F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.64F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditHTML5Gateway);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.comboBoxEditPuttyCmdLine);
            this.tablePanel1.Controls.Add(this.labelControlPuttyCmdLine);
            this.tablePanel1.Controls.Add(this.labelControl1);
            this.tablePanel1.Controls.Add(this.lookUpEditComponents);
            this.tablePanel1.Controls.Add(this.lookUpEditAccounts);
            this.tablePanel1.Controls.Add(this.labelConnectionComponent);
            this.tablePanel1.Controls.Add(this.labelAccount);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(722, 418);
            this.tablePanel1.TabIndex = 0;
            // 
            // lookUpEditAccounts
            // 
            this.tablePanel1.SetColumn(this.lookUpEditAccounts, 2);
            this.tablePanel1.SetColumnSpan(this.lookUpEditAccounts, 2);
            this.lookUpEditAccounts.Location = new System.Drawing.Point(190, 36);
            this.lookUpEditAccounts.Name = "lookUpEditAccounts";
            editorButtonImageOptions1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            editorButtonImageOptions1.SvgImageSize = new System.Drawing.Size(12, 12);
            this.lookUpEditAccounts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown),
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
            this.tablePanel1.SetRow(this.lookUpEditAccounts, 1);
            this.lookUpEditAccounts.Size = new System.Drawing.Size(505, 20);
            this.lookUpEditAccounts.TabIndex = 26;
            this.lookUpEditAccounts.EditValueChanged += new System.EventHandler(this.lookUpEditAccounts_EditValueChanged);
            // 
            // labelConnectionComponent
            // 
            this.tablePanel1.SetColumn(this.labelConnectionComponent, 1);
            this.labelConnectionComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConnectionComponent.Location = new System.Drawing.Point(27, 62);
            this.labelConnectionComponent.Name = "labelConnectionComponent";
            this.tablePanel1.SetRow(this.labelConnectionComponent, 2);
            this.labelConnectionComponent.Size = new System.Drawing.Size(157, 20);
            this.labelConnectionComponent.TabIndex = 8;
            this.labelConnectionComponent.Text = "Connection Component";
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
            this.labelGeneral.Size = new System.Drawing.Size(692, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // lookUpEditComponents
            // 
            this.tablePanel1.SetColumn(this.lookUpEditComponents, 2);
            this.tablePanel1.SetColumnSpan(this.lookUpEditComponents, 2);
            this.lookUpEditComponents.Location = new System.Drawing.Point(190, 62);
            this.lookUpEditComponents.Name = "lookUpEditComponents";
            this.lookUpEditComponents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.lookUpEditComponents.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ID", "ID"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Display Name")});
            this.lookUpEditComponents.Properties.DisplayMember = "CustomFullname";
            this.lookUpEditComponents.Properties.KeyMember = "ID";
            this.lookUpEditComponents.Properties.NullText = "";
            this.lookUpEditComponents.Properties.ValueMember = "ID";
            this.tablePanel1.SetRow(this.lookUpEditComponents, 2);
            this.lookUpEditComponents.Size = new System.Drawing.Size(505, 20);
            this.lookUpEditComponents.TabIndex = 27;
            // 
            // labelAccount
            // 
            this.tablePanel1.SetColumn(this.labelAccount, 1);
            this.labelAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAccount.Location = new System.Drawing.Point(27, 36);
            this.labelAccount.Name = "labelAccount";
            this.tablePanel1.SetRow(this.labelAccount, 1);
            this.labelAccount.Size = new System.Drawing.Size(157, 20);
            this.labelAccount.TabIndex = 2;
            this.labelAccount.Text = "Account";
            // 
            // comboBoxEditPuttyCmdLine
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditPuttyCmdLine, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditPuttyCmdLine, 2);
            this.comboBoxEditPuttyCmdLine.Location = new System.Drawing.Point(190, 147);
            this.comboBoxEditPuttyCmdLine.Name = "comboBoxEditPuttyCmdLine";
            this.comboBoxEditPuttyCmdLine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.tablePanel1.SetRow(this.comboBoxEditPuttyCmdLine, 5);
            this.comboBoxEditPuttyCmdLine.Size = new System.Drawing.Size(505, 20);
            this.comboBoxEditPuttyCmdLine.TabIndex = 30;
            // 
            // labelControlPuttyCmdLine
            // 
            this.tablePanel1.SetColumn(this.labelControlPuttyCmdLine, 1);
            this.labelControlPuttyCmdLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlPuttyCmdLine.Location = new System.Drawing.Point(27, 147);
            this.labelControlPuttyCmdLine.Name = "labelControlPuttyCmdLine";
            this.tablePanel1.SetRow(this.labelControlPuttyCmdLine, 5);
            this.labelControlPuttyCmdLine.Size = new System.Drawing.Size(157, 20);
            this.labelControlPuttyCmdLine.TabIndex = 29;
            this.labelControlPuttyCmdLine.Text = "Account/Target-CmdLine";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.FontSizeDelta = 1;
            this.labelControl1.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelControl1, 0);
            this.tablePanel1.SetColumnSpan(this.labelControl1, 4);
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 114);
            this.labelControl1.Name = "labelControl1";
            this.tablePanel1.SetRow(this.labelControl1, 4);
            this.labelControl1.Size = new System.Drawing.Size(692, 27);
            this.labelControl1.TabIndex = 28;
            this.labelControl1.Text = "SSH (optional)";
            // 
            // checkEditHTML5Gateway
            // 
            this.tablePanel1.SetColumn(this.checkEditHTML5Gateway, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditHTML5Gateway, 3);
            this.checkEditHTML5Gateway.Location = new System.Drawing.Point(27, 88);
            this.checkEditHTML5Gateway.Name = "checkEditHTML5Gateway";
            this.checkEditHTML5Gateway.Properties.Caption = "Use HTML5 gateway";
            this.tablePanel1.SetRow(this.checkEditHTML5Gateway, 3);
            this.checkEditHTML5Gateway.Size = new System.Drawing.Size(668, 20);
            this.checkEditHTML5Gateway.TabIndex = 35;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 87);
            this.checkEdit4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 3);
            this.checkEdit4.Size = new System.Drawing.Size(18, 22);
            this.checkEdit4.TabIndex = 34;
            this.checkEdit4.Tag = "MultiEdit:CyberHTML5Gateway";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 146);
            this.checkEdit3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 5);
            this.checkEdit3.Size = new System.Drawing.Size(18, 22);
            this.checkEdit3.TabIndex = 33;
            this.checkEdit3.Tag = "MultiEdit:CyberSSHAccount";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 61);
            this.checkEdit2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 2);
            this.checkEdit2.Size = new System.Drawing.Size(18, 22);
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
            this.checkEdit1.Size = new System.Drawing.Size(18, 22);
            this.checkEdit1.TabIndex = 31;
            this.checkEdit1.Tag = "MultiEdit:CyberAccount";
            this.checkEdit1.Visible = false;
            // 
            // CyberArkConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CyberArkConnectionControl";
            this.Size = new System.Drawing.Size(722, 418);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditComponents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPuttyCmdLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHTML5Gateway.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelConnectionComponent;
        private DevExpress.XtraEditors.LabelControl labelAccount;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccounts;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditComponents;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPuttyCmdLine;
        private DevExpress.XtraEditors.LabelControl labelControlPuttyCmdLine;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEditHTML5Gateway;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
    }
}
