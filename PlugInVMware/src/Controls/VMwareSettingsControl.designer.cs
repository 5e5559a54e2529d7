namespace PlugInVMware.Controls
{
    partial class VMwareSettingsControl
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
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.comboBoxEditBrowser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditUseHTML5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIgnoreCertificateWarnings = new DevExpress.XtraEditors.CheckEdit();
            this.labelBrowser = new DevExpress.XtraEditors.LabelControl();
            this.labelConsoleSettings = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBrowser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseHTML5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreCertificateWarnings.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 56.87F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 48.13F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.comboBoxEditBrowser);
            this.tablePanel1.Controls.Add(this.checkEditUseHTML5);
            this.tablePanel1.Controls.Add(this.checkEditIgnoreCertificateWarnings);
            this.tablePanel1.Controls.Add(this.labelBrowser);
            this.tablePanel1.Controls.Add(this.labelConsoleSettings);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(620, 331);
            this.tablePanel1.TabIndex = 0;
            // 
            // comboBoxEditBrowser
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditBrowser, 2);
            this.comboBoxEditBrowser.Location = new System.Drawing.Point(337, 36);
            this.comboBoxEditBrowser.Name = "comboBoxEditBrowser";
            this.comboBoxEditBrowser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditBrowser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditBrowser, 1);
            this.comboBoxEditBrowser.Size = new System.Drawing.Size(256, 20);
            this.comboBoxEditBrowser.TabIndex = 2;
            // 
            // checkEditUseHTML5
            // 
            this.tablePanel1.SetColumn(this.checkEditUseHTML5, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseHTML5, 2);
            this.checkEditUseHTML5.Location = new System.Drawing.Point(27, 88);
            this.checkEditUseHTML5.Name = "checkEditUseHTML5";
            this.checkEditUseHTML5.Properties.Caption = "Use HTML5 console client (insteaf of vSphere client)";
            this.tablePanel1.SetRow(this.checkEditUseHTML5, 3);
            this.checkEditUseHTML5.Size = new System.Drawing.Size(566, 20);
            this.checkEditUseHTML5.TabIndex = 4;
            // 
            // checkEditIgnoreCertificateWarnings
            // 
            this.tablePanel1.SetColumn(this.checkEditIgnoreCertificateWarnings, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditIgnoreCertificateWarnings, 2);
            this.checkEditIgnoreCertificateWarnings.Location = new System.Drawing.Point(27, 62);
            this.checkEditIgnoreCertificateWarnings.Name = "checkEditIgnoreCertificateWarnings";
            this.checkEditIgnoreCertificateWarnings.Properties.Caption = "Ignore certificate warnings";
            this.tablePanel1.SetRow(this.checkEditIgnoreCertificateWarnings, 2);
            this.checkEditIgnoreCertificateWarnings.Size = new System.Drawing.Size(566, 20);
            this.checkEditIgnoreCertificateWarnings.TabIndex = 3;
            // 
            // labelBrowser
            // 
            this.tablePanel1.SetColumn(this.labelBrowser, 1);
            this.labelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBrowser.Location = new System.Drawing.Point(27, 36);
            this.labelBrowser.Name = "labelBrowser";
            this.tablePanel1.SetRow(this.labelBrowser, 1);
            this.labelBrowser.Size = new System.Drawing.Size(304, 20);
            this.labelBrowser.TabIndex = 1;
            this.labelBrowser.Text = "Browser-Control";
            // 
            // labelConsoleSettings
            // 
            this.labelConsoleSettings.Appearance.FontSizeDelta = 1;
            this.labelConsoleSettings.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelConsoleSettings.Appearance.Options.UseFont = true;
            this.labelConsoleSettings.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelConsoleSettings, 0);
            this.tablePanel1.SetColumnSpan(this.labelConsoleSettings, 3);
            this.labelConsoleSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConsoleSettings.Location = new System.Drawing.Point(3, 3);
            this.labelConsoleSettings.Name = "labelConsoleSettings";
            this.tablePanel1.SetRow(this.labelConsoleSettings, 0);
            this.labelConsoleSettings.Size = new System.Drawing.Size(590, 27);
            this.labelConsoleSettings.TabIndex = 0;
            this.labelConsoleSettings.Text = "Console Settings";
            // 
            // VMwareSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "VMwareSettingsControl";
            this.Size = new System.Drawing.Size(620, 331);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBrowser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseHTML5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIgnoreCertificateWarnings.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBrowser;
        private DevExpress.XtraEditors.CheckEdit checkEditUseHTML5;
        private DevExpress.XtraEditors.CheckEdit checkEditIgnoreCertificateWarnings;
        private DevExpress.XtraEditors.LabelControl labelBrowser;
        private DevExpress.XtraEditors.LabelControl labelConsoleSettings;
    }
}
