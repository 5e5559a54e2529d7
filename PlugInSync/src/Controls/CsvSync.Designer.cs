namespace PlugInSync.Controls
{
    partial class CsvSync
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
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditFilename = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditCompareField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditDeleteObjects = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonCmdLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSync = new DevExpress.XtraEditors.SimpleButton();
            this.labelLastSync = new DevExpress.XtraEditors.LabelControl();
            this.labelDeleteObjects = new DevExpress.XtraEditors.LabelControl();
            this.labelCompareField = new DevExpress.XtraEditors.LabelControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelFilename = new DevExpress.XtraEditors.LabelControl();
            this.labelSource = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompareField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35.43F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.56F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 65.01F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEdit1);
            this.tablePanel1.Controls.Add(this.buttonEditFilename);
            this.tablePanel1.Controls.Add(this.comboBoxEditCompareField);
            this.tablePanel1.Controls.Add(this.comboBoxEditDeleteObjects);
            this.tablePanel1.Controls.Add(this.simpleButtonCmdLine);
            this.tablePanel1.Controls.Add(this.simpleButtonSync);
            this.tablePanel1.Controls.Add(this.labelLastSync);
            this.tablePanel1.Controls.Add(this.labelDeleteObjects);
            this.tablePanel1.Controls.Add(this.labelCompareField);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.labelFilename);
            this.tablePanel1.Controls.Add(this.labelSource);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(641, 279);
            this.tablePanel1.TabIndex = 1;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 114);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 4);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 13;
            this.checkEdit3.Tag = "MultiEdit:CsvSyncDeleteObject";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 88);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 3);
            this.checkEdit2.Size = new System.Drawing.Size(18, 20);
            this.checkEdit2.TabIndex = 12;
            this.checkEdit2.Tag = "MultiEdit:CsvSyncCompareField";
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
            this.checkEdit1.TabIndex = 11;
            this.checkEdit1.Tag = "MultiEdit:CsvSyncFilename";
            this.checkEdit1.Visible = false;
            // 
            // buttonEditFilename
            // 
            this.tablePanel1.SetColumn(this.buttonEditFilename, 2);
            this.tablePanel1.SetColumnSpan(this.buttonEditFilename, 2);
            this.buttonEditFilename.Location = new System.Drawing.Point(163, 36);
            this.buttonEditFilename.Name = "buttonEditFilename";
            this.buttonEditFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditFilename, 1);
            this.buttonEditFilename.Size = new System.Drawing.Size(451, 20);
            this.buttonEditFilename.TabIndex = 10;
            // 
            // comboBoxEditCompareField
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditCompareField, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditCompareField, 2);
            this.comboBoxEditCompareField.Location = new System.Drawing.Point(163, 88);
            this.comboBoxEditCompareField.Name = "comboBoxEditCompareField";
            this.comboBoxEditCompareField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCompareField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditCompareField, 3);
            this.comboBoxEditCompareField.Size = new System.Drawing.Size(451, 20);
            this.comboBoxEditCompareField.TabIndex = 9;
            // 
            // comboBoxEditDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.comboBoxEditDeleteObjects, 2);
            this.tablePanel1.SetColumnSpan(this.comboBoxEditDeleteObjects, 2);
            this.comboBoxEditDeleteObjects.Location = new System.Drawing.Point(163, 114);
            this.comboBoxEditDeleteObjects.Name = "comboBoxEditDeleteObjects";
            this.comboBoxEditDeleteObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeleteObjects.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tablePanel1.SetRow(this.comboBoxEditDeleteObjects, 4);
            this.comboBoxEditDeleteObjects.Size = new System.Drawing.Size(451, 20);
            this.comboBoxEditDeleteObjects.TabIndex = 8;
            // 
            // simpleButtonCmdLine
            // 
            this.tablePanel1.SetColumn(this.simpleButtonCmdLine, 3);
            this.simpleButtonCmdLine.Location = new System.Drawing.Point(371, 140);
            this.simpleButtonCmdLine.Name = "simpleButtonCmdLine";
            this.tablePanel1.SetRow(this.simpleButtonCmdLine, 5);
            this.simpleButtonCmdLine.Size = new System.Drawing.Size(243, 20);
            this.simpleButtonCmdLine.TabIndex = 7;
            this.simpleButtonCmdLine.Text = "Command Line";
            this.simpleButtonCmdLine.Click += new System.EventHandler(this.simpleButtonCmdLine_Click);
            // 
            // simpleButtonSync
            // 
            this.tablePanel1.SetColumn(this.simpleButtonSync, 2);
            this.simpleButtonSync.Location = new System.Drawing.Point(163, 140);
            this.simpleButtonSync.Name = "simpleButtonSync";
            this.tablePanel1.SetRow(this.simpleButtonSync, 5);
            this.simpleButtonSync.Size = new System.Drawing.Size(203, 20);
            this.simpleButtonSync.TabIndex = 6;
            this.simpleButtonSync.Text = "Sync";
            this.simpleButtonSync.Click += new System.EventHandler(this.simpleButtonSync_Click);
            // 
            // labelLastSync
            // 
            this.tablePanel1.SetColumn(this.labelLastSync, 2);
            this.tablePanel1.SetColumnSpan(this.labelLastSync, 2);
            this.labelLastSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLastSync.Location = new System.Drawing.Point(163, 166);
            this.labelLastSync.Name = "labelLastSync";
            this.tablePanel1.SetRow(this.labelLastSync, 6);
            this.labelLastSync.Size = new System.Drawing.Size(451, 20);
            this.labelLastSync.TabIndex = 5;
            this.labelLastSync.Text = "Last sync";
            // 
            // labelDeleteObjects
            // 
            this.tablePanel1.SetColumn(this.labelDeleteObjects, 1);
            this.labelDeleteObjects.Location = new System.Drawing.Point(27, 117);
            this.labelDeleteObjects.Name = "labelDeleteObjects";
            this.tablePanel1.SetRow(this.labelDeleteObjects, 4);
            this.labelDeleteObjects.Size = new System.Drawing.Size(71, 13);
            this.labelDeleteObjects.TabIndex = 4;
            this.labelDeleteObjects.Text = "Delete Objects";
            // 
            // labelCompareField
            // 
            this.tablePanel1.SetColumn(this.labelCompareField, 1);
            this.labelCompareField.Location = new System.Drawing.Point(27, 91);
            this.labelCompareField.Name = "labelCompareField";
            this.tablePanel1.SetRow(this.labelCompareField, 3);
            this.labelCompareField.Size = new System.Drawing.Size(68, 13);
            this.labelCompareField.TabIndex = 3;
            this.labelCompareField.Text = "Compare Field";
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.FontSizeDelta = 1;
            this.labelOptions.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelOptions.Appearance.Options.UseFont = true;
            this.labelOptions.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelOptions, 0);
            this.tablePanel1.SetColumnSpan(this.labelOptions, 4);
            this.labelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOptions.Location = new System.Drawing.Point(3, 62);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 2);
            this.labelOptions.Size = new System.Drawing.Size(611, 20);
            this.labelOptions.TabIndex = 2;
            this.labelOptions.Text = "Options";
            // 
            // labelFilename
            // 
            this.tablePanel1.SetColumn(this.labelFilename, 1);
            this.labelFilename.Location = new System.Drawing.Point(27, 39);
            this.labelFilename.Name = "labelFilename";
            this.tablePanel1.SetRow(this.labelFilename, 1);
            this.labelFilename.Size = new System.Drawing.Size(45, 13);
            this.labelFilename.TabIndex = 1;
            this.labelFilename.Text = "File name";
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
            this.labelSource.Location = new System.Drawing.Point(3, 3);
            this.labelSource.Name = "labelSource";
            this.tablePanel1.SetRow(this.labelSource, 0);
            this.labelSource.Size = new System.Drawing.Size(611, 27);
            this.labelSource.TabIndex = 0;
            this.labelSource.Text = "Source";
            // 
            // CsvSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CsvSync";
            this.Size = new System.Drawing.Size(641, 279);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCompareField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeleteObjects.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditFilename;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCompareField;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeleteObjects;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCmdLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSync;
        private DevExpress.XtraEditors.LabelControl labelLastSync;
        private DevExpress.XtraEditors.LabelControl labelDeleteObjects;
        private DevExpress.XtraEditors.LabelControl labelCompareField;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.LabelControl labelFilename;
        private DevExpress.XtraEditors.LabelControl labelSource;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
    }
}
