namespace PlugInBeyond.Controls
{
    partial class BeyondConnectionControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.textEditIdentifier = new DevExpress.XtraEditors.TextEdit();
            this.labelAssignedAccounts = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdentifier.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 27F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 78F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.textEditIdentifier);
            this.tablePanel1.Controls.Add(this.labelAssignedAccounts);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(854, 265);
            this.tablePanel1.TabIndex = 0;
            // 
            // textEditIdentifier
            // 
            this.tablePanel1.SetColumn(this.textEditIdentifier, 2);
            this.textEditIdentifier.Location = new System.Drawing.Point(234, 36);
            this.textEditIdentifier.Name = "textEditIdentifier";
            this.textEditIdentifier.Properties.ReadOnly = true;
            this.tablePanel1.SetRow(this.textEditIdentifier, 1);
            this.textEditIdentifier.Size = new System.Drawing.Size(593, 20);
            this.textEditIdentifier.TabIndex = 2;
            // 
            // labelAssignedAccounts
            // 
            this.tablePanel1.SetColumn(this.labelAssignedAccounts, 1);
            this.labelAssignedAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAssignedAccounts.Location = new System.Drawing.Point(27, 36);
            this.labelAssignedAccounts.Name = "labelAssignedAccounts";
            this.tablePanel1.SetRow(this.labelAssignedAccounts, 1);
            this.labelAssignedAccounts.Size = new System.Drawing.Size(201, 20);
            this.labelAssignedAccounts.TabIndex = 1;
            this.labelAssignedAccounts.Text = "Assigned Accounts";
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
            this.labelGeneral.Size = new System.Drawing.Size(824, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // BeyondConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Name = "BeyondConnectionControl";
            this.Size = new System.Drawing.Size(854, 265);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdentifier.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.TextEdit textEditIdentifier;
        private DevExpress.XtraEditors.LabelControl labelAssignedAccounts;
    }
}
