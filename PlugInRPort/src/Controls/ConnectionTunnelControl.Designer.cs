namespace PlugInRPort.Controls
{
    partial class ConnectionTunnelControl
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
            this.textEditClientId = new DevExpress.XtraEditors.TextEdit();
            this.labelControlClientId = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelSource = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseClientIdFromFolder = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClientId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseClientIdFromFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 37.83F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 57.14F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 60.03F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEditUseClientIdFromFolder);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.textEditClientId);
            this.tablePanel1.Controls.Add(this.labelControlClientId);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.labelControl1);
            this.tablePanel1.Controls.Add(this.labelSource);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(893, 503);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditClientId
            // 
            this.tablePanel1.SetColumn(this.textEditClientId, 2);
            this.tablePanel1.SetColumnSpan(this.textEditClientId, 2);
            this.textEditClientId.Location = new System.Drawing.Point(233, 36);
            this.textEditClientId.Name = "textEditClientId";
            this.tablePanel1.SetRow(this.textEditClientId, 1);
            this.textEditClientId.Size = new System.Drawing.Size(633, 20);
            this.textEditClientId.TabIndex = 67;
            // 
            // labelControlClientId
            // 
            this.tablePanel1.SetColumn(this.labelControlClientId, 1);
            this.labelControlClientId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlClientId.Location = new System.Drawing.Point(28, 38);
            this.labelControlClientId.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelControlClientId.Name = "labelControlClientId";
            this.tablePanel1.SetRow(this.labelControlClientId, 1);
            this.labelControlClientId.Size = new System.Drawing.Size(198, 16);
            this.labelControlClientId.TabIndex = 66;
            this.labelControlClientId.Text = "Client-ID";
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(4, 38);
            this.checkEdit2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 1);
            this.checkEdit2.Size = new System.Drawing.Size(16, 16);
            this.checkEdit2.TabIndex = 65;
            this.checkEdit2.Tag = "MultiEdit:";
            this.checkEdit2.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(239, 234);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(9, 12, 9, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(0, 13);
            this.labelControl1.TabIndex = 61;
            // 
            // labelSource
            // 
            this.labelSource.Appearance.FontSizeDelta = 1;
            this.labelSource.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelSource.Appearance.Options.UseFont = true;
            this.labelSource.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelSource, 0);
            this.tablePanel1.SetColumnSpan(this.labelSource, 4);
            this.labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSource.Location = new System.Drawing.Point(4, 5);
            this.labelSource.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.labelSource.Name = "labelSource";
            this.tablePanel1.SetRow(this.labelSource, 0);
            this.labelSource.Size = new System.Drawing.Size(861, 23);
            this.labelSource.TabIndex = 0;
            this.labelSource.Text = "Source";
            // 
            // checkEdit1
            // 
            this.tablePanel1.SetColumn(this.checkEdit1, 0);
            this.checkEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit1.Location = new System.Drawing.Point(4, 64);
            this.checkEdit1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit1.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit1, 2);
            this.checkEdit1.Size = new System.Drawing.Size(16, 16);
            this.checkEdit1.TabIndex = 68;
            this.checkEdit1.Tag = "MultiEdit:";
            this.checkEdit1.Visible = false;
            // 
            // checkEditUseClientIdFromFolder
            // 
            this.tablePanel1.SetColumn(this.checkEditUseClientIdFromFolder, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditUseClientIdFromFolder, 3);
            this.checkEditUseClientIdFromFolder.Location = new System.Drawing.Point(27, 62);
            this.checkEditUseClientIdFromFolder.Name = "checkEditUseClientIdFromFolder";
            this.checkEditUseClientIdFromFolder.Properties.Caption = "Use Client-ID from sync folder";
            this.tablePanel1.SetRow(this.checkEditUseClientIdFromFolder, 2);
            this.checkEditUseClientIdFromFolder.Size = new System.Drawing.Size(839, 20);
            this.checkEditUseClientIdFromFolder.TabIndex = 69;
            // 
            // ConnectionTunnelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ConnectionTunnelControl";
            this.Size = new System.Drawing.Size(893, 503);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClientId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseClientIdFromFolder.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelSource;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditClientId;
        private DevExpress.XtraEditors.LabelControl labelControlClientId;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEditUseClientIdFromFolder;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
    }
}
