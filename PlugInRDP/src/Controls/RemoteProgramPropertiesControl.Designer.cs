namespace PlugInRDP.Controls
{
    partial class RemoteProgramPropertiesControl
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
            this.buttonEditExecutablePath = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditStartFolder = new DevExpress.XtraEditors.TextEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditStartProgram = new DevExpress.XtraEditors.CheckEdit();
            this.labelStartFolder = new DevExpress.XtraEditors.LabelControl();
            this.labelExecutablePath = new DevExpress.XtraEditors.LabelControl();
            this.labelRemoteProgram = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditExecutablePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartProgram.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.AutoScroll = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 36.63F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 68.37F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 24F)});
            this.tablePanel1.Controls.Add(this.buttonEditExecutablePath);
            this.tablePanel1.Controls.Add(this.textEditStartFolder);
            this.tablePanel1.Controls.Add(this.checkEdit4);
            this.tablePanel1.Controls.Add(this.checkEdit3);
            this.tablePanel1.Controls.Add(this.checkEdit2);
            this.tablePanel1.Controls.Add(this.checkEditStartProgram);
            this.tablePanel1.Controls.Add(this.labelStartFolder);
            this.tablePanel1.Controls.Add(this.labelExecutablePath);
            this.tablePanel1.Controls.Add(this.labelRemoteProgram);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.tablePanel1.Size = new System.Drawing.Size(621, 305);
            this.tablePanel1.TabIndex = 1;
            // 
            // buttonEditExecutablePath
            // 
            this.tablePanel1.SetColumn(this.buttonEditExecutablePath, 2);
            this.buttonEditExecutablePath.Location = new System.Drawing.Point(227, 62);
            this.buttonEditExecutablePath.Name = "buttonEditExecutablePath";
            this.buttonEditExecutablePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tablePanel1.SetRow(this.buttonEditExecutablePath, 2);
            this.buttonEditExecutablePath.Size = new System.Drawing.Size(367, 20);
            this.buttonEditExecutablePath.TabIndex = 8;
            // 
            // textEditStartFolder
            // 
            this.tablePanel1.SetColumn(this.textEditStartFolder, 2);
            this.textEditStartFolder.Location = new System.Drawing.Point(227, 88);
            this.textEditStartFolder.Name = "textEditStartFolder";
            this.tablePanel1.SetRow(this.textEditStartFolder, 3);
            this.textEditStartFolder.Size = new System.Drawing.Size(367, 20);
            this.textEditStartFolder.TabIndex = 7;
            // 
            // checkEdit4
            // 
            this.tablePanel1.SetColumn(this.checkEdit4, 0);
            this.checkEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit4.Location = new System.Drawing.Point(3, 88);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit4.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit4, 3);
            this.checkEdit4.Size = new System.Drawing.Size(18, 20);
            this.checkEdit4.TabIndex = 6;
            this.checkEdit4.Tag = "MultiEdit:RdpStartFolder";
            this.checkEdit4.Visible = false;
            // 
            // checkEdit3
            // 
            this.tablePanel1.SetColumn(this.checkEdit3, 0);
            this.checkEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit3.Location = new System.Drawing.Point(3, 62);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit3.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit3, 2);
            this.checkEdit3.Size = new System.Drawing.Size(18, 20);
            this.checkEdit3.TabIndex = 5;
            this.checkEdit3.Tag = "MultiEdit:RdpStartFilePath";
            this.checkEdit3.Visible = false;
            // 
            // checkEdit2
            // 
            this.tablePanel1.SetColumn(this.checkEdit2, 0);
            this.checkEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEdit2.Location = new System.Drawing.Point(3, 36);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.checkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit2.Properties.Caption = "";
            this.tablePanel1.SetRow(this.checkEdit2, 1);
            this.checkEdit2.Size = new System.Drawing.Size(18, 20);
            this.checkEdit2.TabIndex = 4;
            this.checkEdit2.Tag = "MultiEdit:RdpStartProgram";
            this.checkEdit2.Visible = false;
            // 
            // checkEditStartProgram
            // 
            this.tablePanel1.SetColumn(this.checkEditStartProgram, 1);
            this.tablePanel1.SetColumnSpan(this.checkEditStartProgram, 2);
            this.checkEditStartProgram.Location = new System.Drawing.Point(27, 36);
            this.checkEditStartProgram.Name = "checkEditStartProgram";
            this.checkEditStartProgram.Properties.Caption = "Start the following program on connection:";
            this.tablePanel1.SetRow(this.checkEditStartProgram, 1);
            this.checkEditStartProgram.Size = new System.Drawing.Size(567, 20);
            this.checkEditStartProgram.TabIndex = 3;
            this.checkEditStartProgram.CheckedChanged += new System.EventHandler(this.checkEditStartProgram_CheckedChanged);
            // 
            // labelStartFolder
            // 
            this.tablePanel1.SetColumn(this.labelStartFolder, 1);
            this.labelStartFolder.Location = new System.Drawing.Point(27, 91);
            this.labelStartFolder.Name = "labelStartFolder";
            this.tablePanel1.SetRow(this.labelStartFolder, 3);
            this.labelStartFolder.Size = new System.Drawing.Size(59, 13);
            this.labelStartFolder.TabIndex = 2;
            this.labelStartFolder.Text = "Start folder:";
            // 
            // labelExecutablePath
            // 
            this.tablePanel1.SetColumn(this.labelExecutablePath, 1);
            this.labelExecutablePath.Location = new System.Drawing.Point(27, 65);
            this.labelExecutablePath.Name = "labelExecutablePath";
            this.tablePanel1.SetRow(this.labelExecutablePath, 2);
            this.labelExecutablePath.Size = new System.Drawing.Size(99, 13);
            this.labelExecutablePath.TabIndex = 1;
            this.labelExecutablePath.Text = "Executable file path:";
            // 
            // labelRemoteProgram
            // 
            this.labelRemoteProgram.Appearance.FontSizeDelta = 1;
            this.labelRemoteProgram.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelRemoteProgram.Appearance.Options.UseFont = true;
            this.labelRemoteProgram.Appearance.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.labelRemoteProgram, 0);
            this.tablePanel1.SetColumnSpan(this.labelRemoteProgram, 3);
            this.labelRemoteProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemoteProgram.Location = new System.Drawing.Point(3, 3);
            this.labelRemoteProgram.Name = "labelRemoteProgram";
            this.tablePanel1.SetRow(this.labelRemoteProgram, 0);
            this.labelRemoteProgram.Size = new System.Drawing.Size(591, 27);
            this.labelRemoteProgram.TabIndex = 0;
            this.labelRemoteProgram.Text = "Start a remote program";
            // 
            // RemoteProgramPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "RemoteProgramPropertiesControl";
            this.Size = new System.Drawing.Size(621, 305);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditExecutablePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartProgram.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditStartProgram;
        private DevExpress.XtraEditors.LabelControl labelStartFolder;
        private DevExpress.XtraEditors.LabelControl labelExecutablePath;
        private DevExpress.XtraEditors.LabelControl labelRemoteProgram;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditExecutablePath;
        private DevExpress.XtraEditors.TextEdit textEditStartFolder;

    }
}
