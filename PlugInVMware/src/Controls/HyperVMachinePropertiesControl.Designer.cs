namespace PlugInVMware.Controls
{
    partial class HyperVMachinePropertiesControl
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
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.textEditConsoleIdentifier = new DevExpress.XtraEditors.TextEdit();
            this.textEditIdentifier = new DevExpress.XtraEditors.TextEdit();
            this.textEditHost = new DevExpress.XtraEditors.TextEdit();
            this.labelConsoleIdentifier = new DevExpress.XtraEditors.LabelControl();
            this.labelIdentifier = new DevExpress.XtraEditors.LabelControl();
            this.labelEnvironment = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConsoleIdentifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdentifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHost.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 27.88F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 77.12F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.textEditConsoleIdentifier);
            this.tablePanel1.Controls.Add(this.textEditIdentifier);
            this.tablePanel1.Controls.Add(this.textEditHost);
            this.tablePanel1.Controls.Add(this.labelConsoleIdentifier);
            this.tablePanel1.Controls.Add(this.labelIdentifier);
            this.tablePanel1.Controls.Add(this.labelEnvironment);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(690, 340);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditConsoleIdentifier
            // 
            this.tablePanel1.SetColumn(this.textEditConsoleIdentifier, 2);
            this.textEditConsoleIdentifier.Location = new System.Drawing.Point(197, 88);
            this.textEditConsoleIdentifier.Name = "textEditConsoleIdentifier";
            this.textEditConsoleIdentifier.Properties.ReadOnly = true;
            this.tablePanel1.SetRow(this.textEditConsoleIdentifier, 3);
            this.textEditConsoleIdentifier.Size = new System.Drawing.Size(466, 20);
            this.textEditConsoleIdentifier.TabIndex = 6;
            // 
            // textEditIdentifier
            // 
            this.tablePanel1.SetColumn(this.textEditIdentifier, 2);
            this.textEditIdentifier.Location = new System.Drawing.Point(197, 62);
            this.textEditIdentifier.Name = "textEditIdentifier";
            this.textEditIdentifier.Properties.ReadOnly = true;
            this.tablePanel1.SetRow(this.textEditIdentifier, 2);
            this.textEditIdentifier.Size = new System.Drawing.Size(466, 20);
            this.textEditIdentifier.TabIndex = 4;
            // 
            // textEditHost
            // 
            this.tablePanel1.SetColumn(this.textEditHost, 2);
            this.textEditHost.Location = new System.Drawing.Point(197, 36);
            this.textEditHost.Name = "textEditHost";
            this.textEditHost.Properties.ReadOnly = true;
            this.tablePanel1.SetRow(this.textEditHost, 1);
            this.textEditHost.Size = new System.Drawing.Size(466, 20);
            this.textEditHost.TabIndex = 2;
            // 
            // labelConsoleIdentifier
            // 
            this.labelConsoleIdentifier.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelConsoleIdentifier, 1);
            this.labelConsoleIdentifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConsoleIdentifier.Location = new System.Drawing.Point(27, 88);
            this.labelConsoleIdentifier.Name = "labelConsoleIdentifier";
            this.tablePanel1.SetRow(this.labelConsoleIdentifier, 3);
            this.labelConsoleIdentifier.Size = new System.Drawing.Size(164, 20);
            this.labelConsoleIdentifier.TabIndex = 5;
            this.labelConsoleIdentifier.Text = "Console-Identifier";
            // 
            // labelIdentifier
            // 
            this.labelIdentifier.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelIdentifier, 1);
            this.labelIdentifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelIdentifier.Location = new System.Drawing.Point(27, 62);
            this.labelIdentifier.Name = "labelIdentifier";
            this.tablePanel1.SetRow(this.labelIdentifier, 2);
            this.labelIdentifier.Size = new System.Drawing.Size(164, 20);
            this.labelIdentifier.TabIndex = 3;
            this.labelIdentifier.Text = "Identifier";
            // 
            // labelEnvironment
            // 
            this.labelEnvironment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tablePanel1.SetColumn(this.labelEnvironment, 1);
            this.labelEnvironment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEnvironment.Location = new System.Drawing.Point(27, 36);
            this.labelEnvironment.Name = "labelEnvironment";
            this.tablePanel1.SetRow(this.labelEnvironment, 1);
            this.labelEnvironment.Size = new System.Drawing.Size(164, 20);
            this.labelEnvironment.TabIndex = 1;
            this.labelEnvironment.Text = "HyperV-Host";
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
            this.labelGeneral.Size = new System.Drawing.Size(660, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // HyperVMachinePropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "HyperVMachinePropertiesControl";
            this.Size = new System.Drawing.Size(690, 340);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConsoleIdentifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdentifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHost.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.TextEdit textEditHost;
        private DevExpress.XtraEditors.LabelControl labelConsoleIdentifier;
        private DevExpress.XtraEditors.LabelControl labelIdentifier;
        private DevExpress.XtraEditors.LabelControl labelEnvironment;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.TextEdit textEditConsoleIdentifier;
        private DevExpress.XtraEditors.TextEdit textEditIdentifier;
    }
}
