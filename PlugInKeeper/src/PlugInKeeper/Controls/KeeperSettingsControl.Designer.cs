namespace PlugInKeeper.Controls
{
    partial class KeeperSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelPath;
        private DevExpress.XtraEditors.LabelControl labelGeneral;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditPathConfigFile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInitConfigStore;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.simpleButtonInitConfigStore = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditPathConfigFile = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelPath = new DevExpress.XtraEditors.LabelControl();
            this.labelGeneral = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPathConfigFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 38.95F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 66.05F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.simpleButtonInitConfigStore);
            this.tablePanel1.Controls.Add(this.buttonEditPathConfigFile);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.labelPath);
            this.tablePanel1.Controls.Add(this.labelGeneral);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(671, 310);
            this.tablePanel1.TabIndex = 0;
            // 
            // simpleButtonInitConfigStore
            // 
            this.tablePanel1.SetColumn(this.simpleButtonInitConfigStore, 2);
            this.simpleButtonInitConfigStore.Location = new System.Drawing.Point(258, 62);
            this.simpleButtonInitConfigStore.Name = "simpleButtonInitConfigStore";
            this.tablePanel1.SetRow(this.simpleButtonInitConfigStore, 2);
            this.simpleButtonInitConfigStore.Size = new System.Drawing.Size(386, 20);
            this.simpleButtonInitConfigStore.TabIndex = 8;
            this.simpleButtonInitConfigStore.Text = "Initialize local config store";
            this.simpleButtonInitConfigStore.Click += new System.EventHandler(this.simpleButtonInitConfigStore_Click);
            // 
            // buttonEditPathConfigFile
            // 
            this.tablePanel1.SetColumn(this.buttonEditPathConfigFile, 2);
            this.buttonEditPathConfigFile.Location = new System.Drawing.Point(258, 36);
            this.buttonEditPathConfigFile.Name = "buttonEditPathConfigFile";
            this.buttonEditPathConfigFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditPathConfigFile, 1);
            this.buttonEditPathConfigFile.Size = new System.Drawing.Size(386, 20);
            this.buttonEditPathConfigFile.TabIndex = 7;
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
            this.checkEdit1.Tag = "MultiEdit:CyberArkHost";
            this.checkEdit1.Visible = false;
            // 
            // labelPath
            // 
            this.tablePanel1.SetColumn(this.labelPath, 1);
            this.labelPath.Location = new System.Drawing.Point(27, 39);
            this.labelPath.Name = "labelPath";
            this.tablePanel1.SetRow(this.labelPath, 1);
            this.labelPath.Size = new System.Drawing.Size(88, 13);
            this.labelPath.TabIndex = 2;
            this.labelPath.Tag = "MultiEdit:KeeperPath";
            this.labelPath.Text = "Path to config file:";
            // 
            // labelGeneral
            // 
            this.labelGeneral.Appearance.FontSizeDelta = 1;
            this.labelGeneral.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelGeneral.Appearance.Options.UseFont = true;
            this.labelGeneral.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelGeneral, 0);
            this.tablePanel1.SetColumnSpan(this.labelGeneral, 2);
            this.labelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGeneral.Location = new System.Drawing.Point(3, 3);
            this.labelGeneral.Name = "labelGeneral";
            this.tablePanel1.SetRow(this.labelGeneral, 0);
            this.labelGeneral.Size = new System.Drawing.Size(249, 27);
            this.labelGeneral.TabIndex = 0;
            this.labelGeneral.Text = "General";
            // 
            // KeeperSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "KeeperSettingsControl";
            this.Size = new System.Drawing.Size(671, 310);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPathConfigFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
